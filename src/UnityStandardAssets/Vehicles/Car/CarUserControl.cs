/*
 * Passes steering and throttle input to the CarController each physics step, with an
 * auto-accelerate mode chosen by autoToggle. The mode is saved as "AutoAccel", where 1 means
 * manual and 0 automatic. Awake restores the toggle from it, and FixedUpdate rewrites it every
 * step.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
namespace UnityStandardAssets.Vehicles.Car
{
    [RequireComponent(typeof (CarController))]
    public class CarUserControl : MonoBehaviour
    {
       
        private CarController m_Car; // the car controller we want to use

         public int autoAccel;
        public Toggle autoToggle;
        public Transform notAuto;
        public Transform Auto;

        private void Awake()
        {
            autoAccel = PlayerPrefs.GetInt("AutoAccel");
            if(autoAccel == 1)
            {
                autoToggle.isOn = false;
            }
            else
            {
                autoToggle.isOn = true;
            }
            // get the car controller
            m_Car = GetComponent<CarController>();
        }


        private void FixedUpdate()
        {
            // pass the input to the car!

            float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
            float vertical = CrossPlatformInputManager.GetAxis("Vertical");
            
            // Manual mode passes vertical as both the second and third Move arguments. Auto mode
            // fixes the second at 1 and keeps vertical as the third. The active mode's icon is
            // scaled to one and the other to zero.
            if (!autoToggle.isOn)
            {
                PlayerPrefs.SetInt("AutoAccel", 1);
               

                notAuto.localScale = Vector3.one;
                Auto.localScale = Vector3.zero;

                m_Car.Move(horizontal, vertical, vertical, 0f);

            }
            else
            {

                PlayerPrefs.SetInt("AutoAccel", 0);
                

                notAuto.localScale = Vector3.zero;
                Auto.localScale = Vector3.one;

                m_Car.Move(horizontal, 1f, vertical, 0f);
            }
        }
    }
}
