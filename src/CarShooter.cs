/*
 * Handles the player car's shooting, recoil, manual reset and front/rear camera. Fire and ResetCar
 * share one cooldown: each sets fired, and Update then counts timer down and hides firerball. When
 * timer reaches zero, Update clears fired, shows firerball again and reloads timer from timed. The
 * camera block swaps to a rear view while Fire2 is held or rearer is on, and back to the forward
 * view otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarShooter : MonoBehaviour
{
    public GameObject ball;
    public Transform baller;
    public float timer;
    public float timed;
    bool fired = false;
    bool rear;
    public Toggle rearer;
    [SerializeField]
    int backForce;
    Rigidbody rb;
    [SerializeField]
    bool canShoot = true;
    public GameObject firerball;
    [SerializeField]
    bool bigCar;
    [SerializeField]
    bool smallCar;
    bool normalView = false;
    [SerializeField]
    bool okCar = true;

   // Start is called before the first frame update
   void Start()
    {
       normalView = false;
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
       
        if (fired)
        {
            timer -= Time.deltaTime;
            // canShoot gates firerball, so cars that cannot shoot never toggle it.
            if (canShoot)
            {
                firerball.SetActive(false);
            }
        }

        if (timer <= 0)
        {
            fired = false;
            if(canShoot)
            {
                firerball.SetActive(true);
            }
            
            timer = timed;
        }

        if (Input.GetButtonDown("Fire1") && canShoot)
        {
            Fire();
        }

        if(Input.GetButtonDown("Submit"))
        {
            ResetCar();
        }

        // normalView makes each camera switch happen once per change rather than every frame; it
        // starts false, so the first normal-view frame sets the forward position.
        if(Input.GetButton("Fire2") || rearer.isOn)
        {
            if (normalView)
            {
                // In the rear view a small car ends at depth 22 whatever the other flags are,
                // since its check runs last and overwrites a 20. A big car that is not small gets
                // 30.
                if (!bigCar && okCar)
                {
                    Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, 20f);
                }
                if (bigCar && !smallCar)
                {
                    Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, 30f);
                }
                if (smallCar)
                {
                    Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, 22f);
                }
                Camera.main.transform.localRotation = new Quaternion(0, 180, 0, Camera.main.transform.rotation.w);
                normalView = false;
            }
        }
        else
        {
            if (!normalView)
            {
                if (smallCar)
                {
                    Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, 0);
                }
                Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, -0.74f);
                Camera.main.transform.localRotation = new Quaternion(0, 0, 0, Camera.main.transform.rotation.w);
                normalView = true;
            }
        }
    }
    

    public void Fire()
    {
        if (!fired && canShoot)
        {
            // The shot spawns at baller with its rotation's x component raised by 0.01, and the
            // car is pushed backward by backForce as recoil.
            Instantiate(ball, baller.transform.position, new Quaternion(baller.transform.rotation.x + 0.01f, baller.transform.rotation.y, baller.transform.rotation.z, baller.transform.rotation.w));
            rb.AddRelativeForce(-Vector3.forward * backForce);
            ball.tag = "ball";
            ball.layer = 8;
        }

        fired = true;
    }

    public void ResetCar()
    {
        // Reset lifts the car 1 unit, keeps only the y and w rotation components and stops its
        // spin, but only while the cooldown is idle. Setting fired afterwards starts the same
        // cooldown as a shot.
        if (!fired)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
            transform.rotation = new Quaternion(0, transform.rotation.y, 0, transform.rotation.w);
            rb.angularVelocity = Vector3.zero;
        }
        fired = true;
    }
}
