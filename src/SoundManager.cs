/*
 * Keeps one sound player across scene loads and plays named clips, the button sound and looping
 * music, all gated by soundaktifmi.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's clips by name; kept across scenes, one copy only.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public bool soundaktifmi = true;
    public List<AudioClip> sesler;

    public AudioSource butonKaynak;
    public AudioClip butonSesi;
    public AudioSource muzikKaynak;

    private void Awake()
    {
        // A later copy, such as one from a reloaded menu, destroys its own object and returns
        // before taking Instance.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void Cal(AudioSource kaynak, string ses)
    {
        if (soundaktifmi)
        {
            // An unknown name gives a null clip from List.Find, and it is still played.
            kaynak.clip = sesler.Find(clip => clip.name == ses);
            kaynak.Play();
        }
    }

    public void ButtonSesiCal()
    {
        if (soundaktifmi)
        {
            butonKaynak.clip = butonSesi;
            butonKaynak.Play();
        }
    }

    public void MuzikSesiAyarla(float volume, bool cal)
    {
        muzikKaynak.volume = volume;
        // Volume is set in every case; otherwise the music stops.
        if (cal && soundaktifmi)
        {
            muzikKaynak.loop = true;
            muzikKaynak.Play();
        }
        else
        {
            muzikKaynak.Stop();
        }
    }
}
