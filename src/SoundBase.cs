/*
 * Holds the game's sound clips; Awake takes the AudioSource already present on the same object.
 */
using UnityEngine;

public class SoundBase : MonoBehaviour
{
    public static SoundBase Instance;

    [HideInInspector]
    public AudioSource SoundBaseAudioSource;
    public AudioClip click;
    public AudioClip[] gameOver;

    void Awake()
    {
        Instance = this;
        SoundBaseAudioSource = GetComponent<AudioSource>();
    }
}
