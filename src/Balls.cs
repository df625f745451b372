using UnityEngine;

/// <summary>
/// Fired projectile that is pushed once and then removed after its own lifetime runs out.
/// </summary>
public class Balls : MonoBehaviour
{
    public int ballSpeed;
    public float timer;
    private Rigidbody rb;
    bool fire = false;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        // The force is applied only on the first Update, over one fixed step whatever the frame
        // time; after that the ball moves on its own momentum.
        if (!fire)
        {
            rb.AddRelativeForce(Time.fixedDeltaTime * Vector3.forward * ballSpeed);
            fire = true;
        }
       

        // timer starts at its Inspector value and counts down each frame; at zero the ball is
        // destroyed.
        if (timer <= 0)
        {
            Destroy(gameObject);
        }
    }
}
