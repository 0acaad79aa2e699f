/*
 * Builds a dictionary from the serialized ID/clip pairs in Start and plays clips on one
 * AudioSource, either as looping music or as one-shot effects.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string ID;
    public AudioClip clip;
}

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    [SerializeField]
    private Sound[] sounds;
    [SerializeField]
    private AudioSource source;
    Dictionary<string, AudioClip> soundDictionary;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        soundDictionary = new Dictionary<string, AudioClip>();
        foreach (Sound sound in sounds)
        {
            // Dictionary.Add throws on a duplicate ID.
            soundDictionary.Add(sound.ID, sound.clip);
        }
    }

    public void PlayBGM(string ID)
    {
        // Restarts only when the clip differs, so repeated requests keep the music playing; an
        // unknown ID throws.
        if (source.clip != soundDictionary[ID])
        {
            source.clip = soundDictionary[ID];
            source.loop = true;
            source.Play();
        }
    }

    public void PlaySFX(string ID)
    {
        // One-shots play over the current music at 0.75 volume.
        source.PlayOneShot(soundDictionary[ID], 0.75f);
    }
}
