// Plain stand-ins for the engine's vehicle and input scripts that src/ calls but does not hold:
// a car controller that turns and pushes its body while enabled, an AI driver that drives straight
// ahead through it, and input that hands on to the engine's Input.
using System;
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        public float force = 20000f, topSpeed = 50f, turnSpeed = 60f;
        float steering, accel, reverse;

        // Keeps the inputs: accel 0..1, a negative footbrake reverses.
        public void Move(float steering, float accel, float footbrake, float handbrake)
        {
            this.steering = Math.Clamp(steering, -1f, 1f);
            this.accel = Math.Clamp(accel, 0f, 1f);
            reverse = -Math.Clamp(footbrake, -1f, 0f);
        }

        void FixedUpdate()
        {
            var rb = GetComponent<Rigidbody>();
            transform.Rotate(Vector3.up * steering * turnSpeed * Time.deltaTime);
            rb.AddRelativeForce(Vector3.forward * (accel - reverse) * force);
            if (rb.velocity.magnitude > topSpeed) rb.velocity = rb.velocity.normalized * topSpeed;
        }
    }

    public class CarAIControl : MonoBehaviour
    {
        public bool m_Driving = true;
        public float m_AccelSensitivity = 1f;

        void FixedUpdate()
        {
            if (m_Driving) GetComponent<CarController>().Move(0f, m_AccelSensitivity, m_AccelSensitivity, 0f);
        }
    }

    public class CarAudio : MonoBehaviour { }
    public class WheelEffects : MonoBehaviour { }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);
    }
}
