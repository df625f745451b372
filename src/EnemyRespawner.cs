/*
 * Runs one enemy car's health, death and slow-motion effect. Collisions lower health, which
 * FixedUpdate mirrors onto the health bar, and terrain contact lasting timed seconds rights the
 * car. At zero health, FixedUpdate pays out getCoins once, hides the bar and counts down
 * timerBlast, countTimer and timeDead. While timerBlast lasts, the body is blasted and disabled
 * through Destroyer; the player's enemy count drops when countTimer runs out, and the object is
 * destroyed when timeDead does. Death may also start SlowTime according to priority.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class EnemyRespawner : MonoBehaviour
{
    public int getCoins;
    public int totalCoins;
    [SerializeField]
    [Range(0, 10)]
    float timer;
    [SerializeField]
    float timed;

    [SerializeField]
    [Range(0, 1000f)]
    float health;
    [SerializeField]
    int minusDecrement;

    [SerializeField]
    int upSpeed;
    [SerializeField]
    int forceMagnitude;
    [SerializeField]
    int forceRadius;
    [SerializeField]
    [Range(0, 10)]
    float timerBlast;

    Rigidbody rb;
    bool dead = false;

    public GameObject wheelHubs;
    bool collided = false;
    public GameObject explosionParticles;
    public Transform healther;
    public GameObject healthBG;
    public GameObject fireMob;
    [Range(0, 10)]
    [SerializeField]
    float timeDead;
    [SerializeField]
    float collisionDecrement;

    public PlayerHealth player;
    [Range(0, 10)]
    int slowRoll;
    bool slowTime = false;
    [SerializeField]
    float slowMagnitude;
    [SerializeField]
    int rangerer;
    [SerializeField]
    PauseMenu pausePanel;


    public enum PrioritySlowMotion
    {
        Low, Medium, High, Always
    }

    public PrioritySlowMotion priority = PrioritySlowMotion.Always;
    bool uncounted = true;

    private float countTimer = 0.5f;
    [SerializeField]
    bool lessDaTime = true;
    bool rollPending = true;
    public Coins coinScript;
    bool getdaCoins = true;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
       
    }

    private void Update()
    {
        // Each frame with timeDead below 6 and the game unpaused sets the time scale to 1,
        // overriding any slow motion set in FixedUpdate. Slowing therefore shows only while
        // timeDead is 6 or more.
        if (timeDead < 6f)
        {
            if (!pausePanel.paused)
            {
                Time.timeScale = 1f;
            }
          
        }
    }

    void FixedUpdate()
    {
       
        // The roll happens once per death because of rollPending. Random.Range with ints excludes the
        // max, so High slows 1 time in 2, Medium 1 in 3, Low 1 in 4, and Always every time.
        if (priority == PrioritySlowMotion.High)
        {
            if (dead)
            {
                if (rollPending)
                {
                    slowRoll = Random.Range(0, 2);
                    slowTime = true;
                    rollPending = false;
                }

                if (slowRoll == 0)
                {
                    SlowTime();
                }

            }

        }

        if (priority == PrioritySlowMotion.Medium)
        {
            if (dead)
            {
                if (rollPending)
                {
                    slowRoll = Random.Range(0, 3);
                    slowTime = true;
                    rollPending = false;
                }
                if (slowRoll == 0)
                {
                    SlowTime();
                }


            }
        }

        if (priority == PrioritySlowMotion.Low)
        {
            if (dead)
            {
                if (rollPending)
                {
                    slowRoll = Random.Range(0, 4);
                    slowTime = true;
                    rollPending = false;
                }

                if (slowRoll == 0)
                {
                    SlowTime();
                }

            }
        }


        if (priority == PrioritySlowMotion.Always)
        {
            if (dead)
            {
                if (rollPending)
                {
                    slowTime = true;
                    rollPending = false;
                }
                SlowTime();
            }
        }
  
        // The bar's x scale is health / 100, so a health of 250 gives a bar 2.5 wide.
        if (!dead)
        {
            Vector3 scaler = healther.transform.localScale;
            scaler.x = health * 0.01f;
            healther.transform.localScale = scaler;
        }
        // The player's enemy count drops 0.5 s after death; uncounted makes it happen once.
        if (countTimer <= 0 && uncounted)
        {
            player.numberOfEnemies--;
            uncounted = false;
        }
        if (timeDead <= 0)
        {
            Destroy(gameObject);
        }
        // Terrain contact starts timer counting down. Only an unbroken contact of timed seconds
        // reaches ResetCar, because leaving the terrain reloads timer in OnTriggerExit.
        if (collided)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
               ResetCar();
                timer = timed;
                collided = false;
            }
        }

        if (health <= 0)
        {
            // This block runs every fixed step after death, and getdaCoins limits the payout to
            // one. getCoins goes into the stored TotalCoins and into the Coins script's
            // levelCoins.
            if(getdaCoins)
            {
                totalCoins = PlayerPrefs.GetInt("TotalCoins");
                PlayerPrefs.SetInt("TotalCoins", totalCoins + getCoins);
                coinScript.levelCoins += getCoins;
                getdaCoins = false;
            }
            Destroy(healthBG);
            healther.gameObject.SetActive(false);
            dead = true;
            explosionParticles.SetActive(true);
            timerBlast -= Time.deltaTime;
            timeDead -= Time.deltaTime;
            countTimer -= Time.deltaTime;
        }
       
        // While timerBlast remains, each fixed step adds an impulse explosion force and a large
        // torque about the forward axis. The torque's sign is picked fresh each step:
        // Random.Range(1, 3) yields 1 or 2, so each direction is equally likely.
        if (timerBlast > 0)
        {
            if (dead)
            {
                rangerer = Random.Range(1, 3);
                rb.AddExplosionForce(forceMagnitude, transform.position, forceRadius, upSpeed, ForceMode.Impulse);
                if (rangerer == 1)
                {
                   
                    rb.AddRelativeTorque(Vector3.forward * 9999999f);
                   
                }
                else 
                {
                    
                    rb.AddRelativeTorque(-Vector3.forward * 9999999f);
                    
                }
                Destroyer();
            }
        }
    }

    void OnTriggerEnter(Collider ground)
    {
        if (ground.gameObject.CompareTag("Terrain"))
        {
            
            collided = true;
        }
        
    }

    void OnTriggerStay(Collider ground)
    {
        if (ground.gameObject.CompareTag("Terrain"))
        {
            collided = true;
        }
      
    }

    void OnTriggerExit(Collider ground)
    {
        if (ground.gameObject.CompareTag("Terrain"))
        {
            collided = false;
            timer = timed;
        }
      
    }

    void OnCollisionEnter(Collision ball)
    {
        if (ball.gameObject.CompareTag("ball"))
        {
            health -= minusDecrement;
        }
        if (ball.gameObject.tag == "Player" || ball.gameObject.tag == "Terrain" || ball.gameObject.tag == "Enemy")
        {
            // A hit from Player, Terrain or Enemy costs collisionDecrement × squared relative
            // speed × 0.1. With collisionDecrement 2 and a relative speed of 5, that is 2 × 25 ×
            // 0.1 = 5 health.
            health -= (collisionDecrement * ball.relativeVelocity.sqrMagnitude) * 0.1f;
           
        }
    }

    public void ResetCar()
    {
        // Lifts the car 1 unit and keeps only the y and w rotation components, zeroing x and z.
        transform.position = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        transform.rotation = new Quaternion(0, transform.localRotation.y, 0, transform.localRotation.w);
        collided = false;
    }

    void Destroyer()
    {
       
        // m_Driving is cleared before the AI component is disabled. The collider, engine audio and
        // wheel hubs go too, leaving the body with fireMob showing.
        GetComponent<CarController>().enabled = false;
        GetComponent<CarAIControl>().m_Driving = false;
        GetComponent<CarAIControl>().enabled = false;
        GetComponent<BoxCollider>().enabled = false;
        GetComponent<CarAudio>().enabled = false;
        collided = false;
        Destroy(wheelHubs);
        if(GetComponent<AudioSource>() != null)
        {
            GetComponent<AudioSource>().enabled = false;
        }
        fireMob.SetActive(true);
    }

    public void SlowTime()
    {
        // The first call with slowTime set drops the scale to 0.6, and lessDaTime stops that from
        // repeating. Each call then lowers the scale by slowMagnitude × step until it reaches 0.2,
        // then raises it at the same rate and clamps at 1. With slowMagnitude 2 and a 0.02 s step,
        // each call moves 0.04, so the dip from 0.6 takes about 10 calls.
        if (!pausePanel.paused)
        {
            if (slowTime)
            {
                if (lessDaTime)
                {
                    Time.timeScale = 0.6f;
                    lessDaTime = false;
                }


                Time.timeScale -= slowMagnitude * Time.deltaTime;

                if (Time.timeScale <= 0.2f)
                {
                    slowTime = false;
                }
            }


            if (!slowTime)
            {
                if (Time.timeScale < 1f)
                {
                    Time.timeScale += slowMagnitude * Time.deltaTime;
                }
                else
                {
                    Time.timeScale = 1f;
                }
            }
        }
        
    }

}
