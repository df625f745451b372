/*
 * Runs a level's start countdown and pause menu: a timer counts down on screen, then enables the
 * car and player health once; Cancel toggles pause through Animator states and Time.timeScale; a
 * toggle mutes all audio; public methods reload, quit or change scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public class PauseMenu : MonoBehaviour {
	Animator anim;
	public bool paused;
	public GameObject controls;
	public float timer;
	public Text time;
	public Toggle on;
	public bool enemyDead;
	public CarController playerController;
	[SerializeField] float timerScale;
	public PlayerHealth playerHealth;
	[SerializeField] string levelName;
	[SerializeField] GameObject loadImage;
	bool timed=true;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
				// The Animator stays off until the first Pause, then remains enabled.
				anim.enabled = false;
				// Time.timeScale carries over scene loads, so a Restart issued while paused would
				// otherwise begin frozen.
				Time.timeScale = 1;
		if(playerController!=null)
		{
		playerController.enabled=false;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		timerScale = Time.timeScale;
		if (timed == true) {
						time.text = timer.ToString ("F0");
						// Uses scaled time, so the countdown halts while paused.
						timer -= Time.deltaTime;
				}
		
		// enemyDead latches here so the controller and starter are set only on the first frame
		// after the countdown.
		if (timed == false && enemyDead==false) {
						playerController.enabled = true;
			playerHealth.starter=true;
			time.gameObject.SetActive(false);
			enemyDead=true;
				}
		if (timer <= 0) {
						timed = false;
				}
		if (!paused && Input.GetButtonDown ("Cancel")) {


			Pause ();
		}
		else if (paused && Input.GetButtonDown ("Cancel")) {


			Resume ();
		}
		if (!on.isOn) {
			AudioListener.volume = 0;
				} else {
			AudioListener.volume=1;
				}
	
	}

	public void Pause()
	{
		controls.SetActive (false);
		anim.enabled = true;
		anim.Play ("Menu");
		paused = true;
		Time.timeScale = 0;
	}
	public void Resume()
	{
		controls.SetActive (true);
		anim.Play ("Menu Go");
		paused = false;
		Time.timeScale = 1;
	}
	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void Exiter()
	{
		Application.Quit ();
	}
	public void NextLevel(){
		// The loading image is shown before the scene load call.
		loadImage.SetActive (true);
		Application.LoadLevel (levelName);
	}
	public void MainMenu()
	{
		Application.LoadLevel ("MainMenu");
	}
}
