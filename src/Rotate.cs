/*
 * Spins this object 80 degrees per second about the up axis and sets the main camera's field of
 * view from carSize.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    [SerializeField]
    private int carSize;


    void Update()
    {
        transform.Rotate(Vector3.up * Time.deltaTime * 80);
        if (carSize == 1)
        {
            Camera.main.fieldOfView = 62;
        }

        if (carSize == 0)
        {
            Camera.main.fieldOfView = 55;
        }

        if (carSize == 2)
        {
            Camera.main.fieldOfView = 70;
        }
    }
}
