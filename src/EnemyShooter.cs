/*
 * While a collider tagged tagger stays in the trigger, timerFire counts down and a ball spawns at
 * baller, first after 0.62 s and then every 0.6 s. The countdown is kept between contacts and runs
 * once per overlapping matching collider.
 */
using UnityEngine;

public class EnemyShooter : MonoBehaviour
{
    [SerializeField]
    Transform baller;
    [SerializeField]
    GameObject ball;
    [SerializeField]
    string tagger;
    float timerFire = 0.62f;

    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == tagger)
        {
            timerFire -= Time.deltaTime;
           
            if (timerFire <= 0)
            {
                Instantiate(ball, baller.transform.position, new Quaternion(baller.transform.rotation.x + 0.01f, baller.transform.rotation.y, baller.transform.rotation.z, baller.transform.rotation.w));
                ball.tag = "E_ball";
                ball.layer = 0;
                timerFire = 0.6f;
            }
        }
    }
}
