/*
 * Makes the parent AI car reverse while its trigger touches terrain or otherColliderTag. Contact
 * sets accel sensitivity to -1 and starts a 2 s countdown in Update, after which sensitivity
 * returns to 1. Continued contact sets it back to -1 on the next physics step.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class Enemy_Stuck : MonoBehaviour
{
    [SerializeField]
    string otherColliderTag;

    bool back;
    float backTime = 2f;

    private void Update()
    {
        if (back == true)
        {
            GetComponentInParent<CarAIControl>().m_AccelSensitivity = -1f;
            backTime -= Time.deltaTime;
        }

        if (backTime <= 0)
        {
            back = false;
            GetComponentInParent<CarAIControl>().m_AccelSensitivity = 1f;
            backTime = 2f;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Terrain" || other.tag == otherColliderTag)
        {

            GetComponentInParent<CarAIControl>().m_AccelSensitivity = -1f;
            back = true;

        }
    }

}
