using Naninovel.Commands;
using Naninovel.UI;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Naninovel;

/// <summary>
/// Picks background music from the story chosen on the "CurrentTellaRio" object; with no such
/// object or an unmatched key, the clip set in the Inspector stays.
/// </summary>
public class AudioController_pp : MonoBehaviour
{
    private AudioSource audio;
    public AudioClip mm66;
    public AudioClip vl;
    public AudioClip bk;
    private string cpp;
    private GameObject go;
    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
        if (GameObject.Find("CurrentTellaRio") != null)
        {
            go = GameObject.Find("CurrentTellaRio");
            cpp = go.GetComponent<CurrentTellaRioController>().cpp;
        }
        
        // cpp stays null when "CurrentTellaRio" is absent, so no case matches and the clip is
        // left as is.
        switch (cpp)
        {
            case "vl":
                audio.clip = vl;
                break;

            case "mm66":
                audio.clip = mm66;
                break;

            case "bk":
                audio.clip = bk;
                break; 
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayMusic(AudioClip music)
    {
       // On the title screen the argument is ignored and the story's own clip is used.
       if (gameObject.name == "AudioControllerTitle")
       {
         // The clip is switched after PlayDelayed is scheduled, within the same frame, so the
         // delayed start plays the newly set clip.
         audio.PlayDelayed(1.7f);
            switch (cpp)
            {
                case "vl":
                    audio.clip = vl;
                    break;

                case "mm66":
                    audio.clip = mm66;
                    break;

                case "bk":
                    audio.clip = bk;
                    break;
            }
        }

       else
       {
         audio.clip = music;
         audio.PlayDelayed(0.6f);
        }
    }

    public void StopMusic()
    {
        audio.Stop();
    }
}
