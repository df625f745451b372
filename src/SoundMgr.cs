using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays a random music track, briefly shows its title, keeps the mute setting in PlayerPrefs, and
/// can match pitch to slow motion.
/// </summary>
public class SoundMgr : MonoBehaviour
{

    public GameObject[] music;
    public GameObject[] musicText;
    int track;

    [SerializeField]
    private Toggle musicToggle;
    [SerializeField]
    private bool hasToggle;
    [SerializeField]
    private bool changePitch;

    int soundToggle;
    float timer = 5f;
    [SerializeField]
    private bool only1 = true;

    void Awake()
    {

        
        // "music" holds 0 for on and 1 for muted; a missing key reads as 0, so music starts on.
        soundToggle = PlayerPrefs.GetInt("music");

        //Chooses a random track to play from the music array.
        track = Random.Range(0, 3);

        if (only1 == false)
        {
            music[track].SetActive(true);
            musicText[track].SetActive(true);
        }
        else
        {
            // With only1 set the scene's first track plays as it is, so the toggle and pitch act on it.
            track = 0;
            musicText[0].SetActive(true);
        }
        if (musicToggle)
        {

        if (soundToggle == 0)
        {
            musicToggle.isOn = true;
            music[track].GetComponent<AudioSource>().mute = false;
        }

        else if(soundToggle == 1 && musicToggle != null)
        {
            musicToggle.isOn = false;
            music[track].GetComponent<AudioSource>().mute = true;
        }
        }

    }

    void Update()
    {
        // Unscaled time so the title hides after five seconds even while paused.
        timer = timer - Time.unscaledDeltaTime;

        if (timer < 0)
        {
            if (only1 == false)
            {
                musicText[track].SetActive(false);
            }
            else if (musicText[0] != null)
            {
                musicText[0].SetActive(false);
            }
        }

        if (hasToggle == true)
        {
            // Saved every frame so the toggle state carries into other scenes.
            if (musicToggle.isOn == false)
            {
                music[track].GetComponent<AudioSource>().mute = true;
                PlayerPrefs.SetInt("music", 1);
            }
            else
            {
                music[track].GetComponent<AudioSource>().mute = false;
                PlayerPrefs.SetInt("music", 0);
            }
            }

        if (changePitch == true)
        {
            if(music[track].GetComponent<AudioSource>().pitch > 1f)
            {
                music[track].GetComponent<AudioSource>().pitch = 1f;
            }
            // Music slows and drops to half volume with slow motion, but not during a full pause at
            // time scale 0; otherwise both are back to normal.
            if (Time.timeScale != 0 && Time.timeScale < 1f)
             {
                music[track].GetComponent<AudioSource>().pitch = Time.timeScale;
                music[track].GetComponent<AudioSource>().volume = 0.5f;
             }
             else
              {
                music[track].GetComponent<AudioSource>().pitch = 1f;
                music[track].GetComponent<AudioSource>().volume = 1f;
              }
        } 

    }

}
