/*
 * Deactivates this object after any scene load unless notdestroy is set.
 */
using UnityEngine;

public class OnLevelLoadDestroy : MonoBehaviour {
	public bool notdestroy;
	void OnLevelWasLoaded() {
		if (notdestroy == false) {
						gameObject.SetActive (false);
				}
	}
	
}
