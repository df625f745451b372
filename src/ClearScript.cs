/*
 * When clear is ticked, Start zeroes the PlayerPrefs integers named by timeofwhichlevel,
 * starsofwhichlevel and levelName.
 */
using UnityEngine;

public class ClearScript : MonoBehaviour
{
    [SerializeField]
    bool clear;
    [SerializeField]
    string timeofwhichlevel;
    [SerializeField]
    string starsofwhichlevel;
    [SerializeField]
    string levelName;

    // Start is called before the first frame update
    void Start()
    {
        if (clear)
        {
            PlayerPrefs.SetInt(timeofwhichlevel, 0);
            PlayerPrefs.SetInt(starsofwhichlevel, 0);
            PlayerPrefs.SetInt(levelName, 0);
        }
    }
}
