/*
 * Tracks the player car's health, the enemy count and a per-level best time, and drives the win
 * and death sequences. OnCollisionEnter only records a hit's angle and speed and sets a flag, and
 * the next Update charges the damage, refreshes the health bar and best-time labels, and checks
 * for a win or a death. Start caches the Rigidbody, loads the stored best time and paints the car
 * from its saved color index. Once won is set, Won runs every frame, while Death runs at most
 * once, about two seconds after health first drops below zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public class PlayerHealth : MonoBehaviour
{
    [SerializeField]
    private float health;
    /// <summary>
    /// Scales collision damage; health at or below this value also turns the bar fill red.
    /// </summary>
    [SerializeField]
    private float minusDecrement;

    //names tags and such
    public string tagger;

    //naming our health system
    public Slider healthSlider;
    [SerializeField]
    private GameObject fireMob;
    [SerializeField]
    private GameObject deathParticles;
    public GameObject wheelHubs;
    public GameObject retryPanel;
    public GameObject[] enemies;
    public bool won;
    public int numberOfEnemies;
    public GameObject wonPanel;
    public GameObject[] wheelsHubs;
    public GameObject pausePanel;
    public GameObject pauseButton;

    public bool starter;
    public Text timeAttack;
    public float timeAttacker;

    [SerializeField]
    private float savedTime;
    public Text showTimer;
    public Text showTimer2;
    /// <summary>
    /// PlayerPrefs key holding this level's best time; a stored 0 means there is no best yet.
    /// </summary>
    [SerializeField]
    private string timeofwhichlevel;
    public GameObject timeShower;

    public bool clear;

    public Image fill;
    [SerializeField]
    private Sprite filler;
    [SerializeField]
    private Text enemiesText;

    Rigidbody rb;

    public bool terrainStay;

    Vector3 targetDir;
    Vector3 forward;
    /// <summary>
    /// Degrees from Vector3.Angle, 0 to 180, between the flattened direction to the last contact
    /// and the reverse of the car's velocity.
    /// </summary>
    public float angle;
    bool damage;
    /// <summary>
    /// Squared relative speed of the last building or terrain hit.
    /// </summary>
    float otherVel;

    [SerializeField]
    public bool death;
    public bool hasCircleHubs;
    [SerializeField]
    private int no;
    public MeshRenderer carMaterial;

    [SerializeField]
    private string carString;
    float audioTimer = 0.1f;
    bool deathPending = true;
    /// <summary>
    /// Seconds health must stay below zero before death is set.
    /// </summary>
    float timer = 2f;

    bool terrainDamage;

    private float blastTimer = 1f;

    public float velocitymag;

    void Start()
    {
        rb = GetComponent<Rigidbody>();

        // Read before the optional reset below, so with clear set this run still shows the old
        // best, and the zero shows from the next load.
        savedTime = PlayerPrefs.GetFloat(timeofwhichlevel);

        if (clear == true)
        {
            PlayerPrefs.SetFloat(timeofwhichlevel, 0);

        }

        retryPanel.SetActive(false);
        wonPanel.SetActive(false);
        // PlayerPrefs.GetInt returns 0 for a missing key, so a car with no saved choice is painted
        // white; indices outside 0 to 9 leave the material as it is. The mapping matches the
        // indices SelectColor writes to this key.
        no = PlayerPrefs.GetInt(carString);
        if (no == 0)
        {
            carMaterial.materials[0].color = Color.white;
            
        }

        if (no == 1)
        {
            carMaterial.materials[0].color = Color.black;
            
        }

        if (no == 2)
        {
            carMaterial.materials[0].color = Color.blue;
            
        }

        if (no == 3)
        {
            carMaterial.materials[0].color = Color.cyan;
            
        }

        if (no == 4)
        {
            carMaterial.materials[0].color = new Color32(201, 120, 0, 255);
           
        }

        if (no == 5)
        {
            carMaterial.materials[0].color = Color.green;
          
        }

        if (no == 6)
        {
            carMaterial.materials[0].color = Color.grey;
          
        }

        if (no == 7)
        {
            carMaterial.materials[0].color = Color.magenta;
         
        }

        if (no == 8)
        {
            carMaterial.materials[0].color = Color.red;
          
        }

        if (no == 9)
        {
            carMaterial.materials[0].color = Color.yellow;
           
        }



    }

    void Update()
    {

        velocitymag = rb.velocity.magnitude;

         

        if (damage)
        {
            // Example: minusDecrement 10, otherVel 100 and angle 90 give 10 * (100 * 2 * 729000) *
            // 6e-10, about 0.87 health. The cube makes the angle dominate: a hit at 180 degrees,
            // with the contact straight along the direction of travel, costs eight times one at
            // 90.
            health -= (minusDecrement * (otherVel * 2 * (angle * angle * angle)) * 0.0000000006f);
            // Cleared so a hit is charged once; several hits before the next Update are charged
            // once, with the values of the last.
            damage = false;

        }

        // Terrain hits only hurt when terrainStay is false, and terrainDamage is cleared so each
        // contact is charged once.
        if (terrainDamage == true && terrainStay == false)
        {

            health -= (minusDecrement * (otherVel * 2 * (angle * angle * angle)) * 0.0000000006f);
            terrainDamage = false;

        }

        enemiesText.text = "Enemies Left: " + numberOfEnemies;

        //shows the best all across all scenes which use this script
        if (savedTime == 0)
        {
            showTimer.text = "Best:None";
            showTimer2.text = "Best:None";
        }

        // Low-health look: swaps the fill to the filler sprite and turns it red; nothing here
        // restores it.
        if (health <= minusDecrement)
        {
            fill.sprite = filler;
            fill.color = Color.red;
        }

        // The second label shows the stored best once there is one.
        if (savedTime != 0)
        {
            showTimer2.text = "Best:" + savedTime.ToString("F1");
        }



        //only if we have won the game, and timeAttaker is less than savedTime, otherwise show saved
        if (savedTime != 0)
        {
            // Runs every frame after a win; a time equal to or under the stored best is written,
            // and savedTime follows it.
            if (won == true && timeAttacker <= savedTime)
            {
                PlayerPrefs.SetFloat(timeofwhichlevel, timeAttacker);
                savedTime = PlayerPrefs.GetFloat(timeofwhichlevel);
                showTimer.text = "Best:" + timeAttacker.ToString("F1");
                showTimer2.text = "Best:" + timeAttacker.ToString("F1");
            }
            else if (won == true && timeAttacker > savedTime)
            {
                showTimer.text = "Best:" + savedTime.ToString("F1");
            }
        }
        //only if we have won and savedTime is now 0 (The first time completing a level)
        else if (won == true && savedTime == 0)
        {
            // savedTime is not updated here, so this branch repeats each frame after the win,
            // rewriting the same time.
            PlayerPrefs.SetFloat(timeofwhichlevel, timeAttacker);
            showTimer.text = "Best:" + timeAttacker.ToString("F1");
            showTimer2.text = "Best:" + timeAttacker.ToString("F1");
        }

        // The run timer counts scaled time only after starter is set and stops at a win, freezing
        // the value saved above.
        if (starter == true && won == false)
        {
            timeAttacker = timeAttacker + Time.deltaTime;
            timeAttack.text = timeAttacker.ToString("F1");
        }



        // A win comes only from the enemy count reaching zero; won is never cleared in this class.
        if (numberOfEnemies <= 0)
        {

            won = true;
            if (transform.localRotation.z > 3f)
            {
                transform.localRotation = new Quaternion(0f, transform.localRotation.y, 0f, transform.localRotation.w);
            }

            if (transform.localRotation.z < -3f)
            {
                transform.localRotation = new Quaternion(0f, transform.localRotation.y, 0f, transform.localRotation.w);
            }

            if (transform.localRotation.x > 3f)
            {
                transform.localRotation = new Quaternion(0f, transform.localRotation.y, 0f, transform.localRotation.w);
            }

            if (transform.localRotation.x < -3f)
            {
                transform.localRotation = new Quaternion(0f, transform.localRotation.y, 0f, transform.localRotation.w);
            }


        }

        if (won == true)
        {

            Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, -0.74f);
            Camera.main.transform.localRotation = new Quaternion(0f, 0f, 0f, Camera.main.transform.rotation.w);
            Won();
        }

        // Exactly zero health keeps the bar and never starts the death timer; only a negative
        // value does.
        if (health >= 0)
        {
            healthSlider.value = health;
        }
        else
        {
            // Once health is negative, time runs at normal speed so the two-second timer counts;
            // death stays false until it expires, while the fire effect shows at once.
            Time.timeScale = 1f;
            timer = timer - Time.deltaTime;
            if (timer < 0)
            {
                Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, -0.74f);
                Camera.main.transform.localRotation = new Quaternion(0f, 0f, 0f, Camera.main.transform.rotation.w);
                death = true;
            }
            else
            {
                death = false;
            }
            healthSlider.gameObject.SetActive(false);
            fireMob.SetActive(true);

        }

        // deathPending makes Death run once; Death also clears it itself.
        if (won == false && death == true && deathPending == true)
        {


            Death();
            deathPending = false;
        }

        // Reverse of the current direction of travel, kept for the angle of the next collision.
        forward = -rb.velocity.normalized;
    }

    private void OnCollisionEnter(Collision other)
    {

        if (won == false)
        { 
            //checks if we have hit the building tag
            if (other.gameObject.tag == tagger)
            {
                // Direction from the car to the first contact point, with its height dropped so
                // only the horizontal bearing counts.
                targetDir = other.contacts[0].point - transform.localPosition;
                targetDir = new Vector3(targetDir.x, 0f, targetDir.z);

                if (angle < -360f)
                {
                    angle += 360f;
                }
                if (angle > 360f)
                {
                    angle -= 360f;
                }

                angle = Vector3.Angle(targetDir, forward);

                // Squared magnitude, so doubling the impact speed quadruples the damage.
                otherVel = other.relativeVelocity.sqrMagnitude;
                damage = true;
            }

            // Terrain hits record the same values but set their own flag, which Update ignores
            // while terrainStay is true.
            if (other.gameObject.tag == "Terrain")
            {
                targetDir = other.contacts[0].point - transform.localPosition;
                targetDir = new Vector3(targetDir.x, 0f, targetDir.z);

                if (angle < -360f)
                {
                    angle += 360f;
                }
                if (angle > 360f)
                {
                    angle -= 360f;
                }

                angle = Vector3.Angle(targetDir, forward);

                otherVel = other.relativeVelocity.sqrMagnitude;
                terrainDamage = true;
            }

            // Enemy projectiles cost a flat 7.5 at once, independent of speed or angle.
            if (other.gameObject.tag == "E_ball")
            {
                health -= 7.5f;
            }



        }
     }


    /// <summary>
    /// Called every frame after a win from Update: hides the pause UI, restores the time scale and
    /// switches the wheels to plain colliders.
    /// </summary>
    private void Won()
    {

        if (won == true)
        {
            pauseButton.SetActive(false);
            pausePanel.SetActive(false);
            Time.timeScale = 1f;
            for (int i = 0; i < wheelsHubs.Length; i++)
            {

                wheelsHubs[i].GetComponent<AudioSource>().enabled = false;
                wheelsHubs[i].GetComponent<WheelEffects>().enabled = false;
                // The WheelCollider shrinks to 0.01, and a box or sphere collider, chosen by
                // hasCircleHubs, is enabled on each hub instead.
                wheelsHubs[i].GetComponent<WheelCollider>().radius = 0.01f;
                if (hasCircleHubs == false)
                {
                    wheelsHubs[i].GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    wheelsHubs[i].GetComponent<SphereCollider>().enabled = true;
                }
           
            }
            GetComponent<CarShooter>().enabled = false;
            GetComponent<CarAudio>().enabled = false;

            // Starting at 0.1, the car's AudioSource goes off after about 2.1 seconds of frames
            // here; the reset to 0 only restarts a countdown on a source already off.
            audioTimer = audioTimer - Time.deltaTime;
            if (audioTimer < -2f)
            {
              GetComponent<AudioSource>().enabled = false;
              audioTimer = 0f;
            }

            wonPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Called from Update once death is set; does nothing unless health is still below zero.
    /// </summary>
    private void Death()
    {
        if (health < 0)
        {
            pauseButton.SetActive(false);
            pausePanel.SetActive(false);
            // Unscaled time keeps this working if the time scale is zero; setting blastTimer to -1
            // below stops the blast from firing again.
            blastTimer = blastTimer - Time.unscaledDeltaTime;
            if (blastTimer > 0)
            {
                Instantiate(deathParticles, transform.position, Quaternion.identity);

                rb.AddExplosionForce(999999f, transform.position, 999999999f, 5000f);

                // Integer Random.Range excludes the maximum, so this is 1 or 2, an even chance of
                // rolling either way.
                int rollDirection = Random.Range(1, 3);

                if (rollDirection == 1)
                {
                    rb.AddRelativeTorque(Vector3.forward * 9999999f);
                }

                else
                {
                    rb.AddRelativeTorque(-Vector3.forward * 9999999f);
                }

                blastTimer = -1f;
            }

            GetComponent<CarController>().enabled = false;
            GetComponent<CarUserControl>().enabled = false;
            GetComponent<CarAudio>().enabled = false;
            // Destroys the wheelHubs object outright.
            Destroy(wheelHubs);
            GetComponent<AudioSource>().enabled = false;
            GetComponent<CarShooter>().enabled = false;
            if (won == false)
            {
                retryPanel.SetActive(true);
                timeShower.SetActive(false);
            }
            // Stops every remaining enemy from respawning; empty slots and destroyed enemies
            // compare equal to null and are skipped.
            for (int i = 0; i < enemies.Length; i++)
            {
                if (enemies[i] != null)
                {
                    enemies[i].GetComponent<EnemyRespawner>().enabled = false;
                }
            }
            deathPending = false;
        }
    }
}
