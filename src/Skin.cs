/*
 * Holds the object groups shown during the tutorial and after it.
 */
using UnityEngine;

public class Skin : MonoBehaviour
{
    public GameObject inTutorialObjects;
    public GameObject outTutorialObjects;
}
