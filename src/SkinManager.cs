/*
 * Exposes the last awoken SkinManager and its current skin through Instance.
 */
using UnityEngine;

public class SkinManager : MonoBehaviour
{
    public static SkinManager Instance;
    public Skin currentSkin;

    void Awake()
    {
        Instance = this;
    }
}
