using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public enum eSfx { StarRewarded }

    public static SoundManager Instance;
    public AudioSource audioSource;
    // One clip for each eSfx, in the enum's order.
    public AudioClip[] clips;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// oneShot plays the clip over whatever the source plays; otherwise the clip becomes the source's own.
    /// </summary>
    public void Play(eSfx sfx, bool oneShot)
    {
        AudioClip clip = clips[(int)sfx];
        if (oneShot)
        {
            audioSource.PlayOneShot(clip);
        }
        else
        {
            audioSource.clip = clip;
            audioSource.Play();
        }
    }
}
