/*
 * Once the PlayerHealth on this object reports numberOfEnemies equal to newEnemsToSpawn, every
 * frame activates all of newEnemies and shows newEns.
 */
using UnityEngine;

public class LoadNewEnemies : MonoBehaviour {

	public GameObject[] newEnemies;
	PlayerHealth player;
	[SerializeField] int newEnemsToSpawn=1;
	public GameObject newEns;

	public float timer=2;

	// Use this for initialization
	void Start () {
		player = GetComponent<PlayerHealth> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (player.numberOfEnemies == newEnemsToSpawn) {
						// Scaled-time countdown; once it reaches zero, newEns is switched off
						// again each frame and timer stays at zero.
						timer -= Time.deltaTime;
						newEns.SetActive(true);
						if(timer<=0)
						{
							newEns.SetActive(false);
							timer=0;
						}
						for(int i =0; i< newEnemies.Length; i++)
						{
							newEnemies[i].SetActive(true);
						}
				}
	}
}
