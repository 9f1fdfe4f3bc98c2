/*
 * Plays one of three clips by index (0 click, 1 hit, 2 flyby) unless the mute preference is above
 * zero.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {

    public static Sounds Instance { get; private set; }

    AudioSource[] audios;
    public AudioClip nr0click, nr1hit, nr2flyby;

    void Awake()
    {
        Instance = this;
        // Needs at least three AudioSource components on this object.
        audios = GetComponents<AudioSource>();
        audios[0].clip = nr0click;
        audios[1].clip = nr1hit;
        audios[2].clip = nr2flyby;
    }

    public void playSound(int nr)
    {
        if (PlayerPrefs.GetInt("mute") <= 0)
        {
            audios[nr].Play();
        }
    }
}
