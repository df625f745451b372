/*
 * Shows a level's earned stars on this object's Image: at start it reads the count from
 * PlayerPrefs under the key in starsofwhichlevel, or, when clear is set, writes zero to that key
 * and keeps the serialized count.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelStars : MonoBehaviour
{

	[SerializeField] int stars;
	[SerializeField] string starsofwhichlevel;
	
	public Sprite star1Sprite;
	public Sprite star2Sprite;
	public Sprite star3Sprite;
	
	public bool clear;
	void Start()
	{
		if (clear == false) {
						stars = PlayerPrefs.GetInt (starsofwhichlevel);
				} else {
						PlayerPrefs.SetInt (starsofwhichlevel, 0);
				}
	}
	void Update () {
		// A count of zero leaves the Image's scene colour and sprite untouched.
		if (stars != 0) {
						
				
			GetComponent<Image>().color=Color.white;
			Color imgColor = GetComponent<Image>().color;
			imgColor.a = 255;
			GetComponent<Image>().color=imgColor;

				}
		if (stars == 1) {
						GetComponent<Image> ().sprite = star1Sprite;
				}
		if (stars == 2) {
						GetComponent<Image> ().sprite = star2Sprite;
				}
		if (stars == 3) {
						GetComponent<Image> ().sprite = star3Sprite;
				}




				

	}
}
