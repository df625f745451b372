/*
 * Steps through a row of car objects in a selection menu, showing one at a time. NextCar and
 * PrevCar hide every car and the current car's buy button, then move the index; Update clamps the
 * index to 0..maxCars, hides the arrow at either end and shows the car at that index. Select saves
 * the index as the chosen car.
 */
using UnityEngine;

public class SelectCar : MonoBehaviour
{

    public GameObject[] Cars;
    int carInt;
    [SerializeField]
    private int maxCars;
    [SerializeField]
    private int selectedCar;
    [SerializeField]
    private GameObject sound;
    [SerializeField]
    private GameObject leftbutton;
    [SerializeField]
    private GameObject rightbutton;

    void Start()
    {
        sound.SetActive(true);
    }

    void Update()
    {
        selectedCar = PlayerPrefs.GetInt("Selected");

        if(carInt > maxCars)
        {
            carInt = maxCars;
        }

        if (carInt == maxCars)
        {
            rightbutton.SetActive(false);
        }

        else if(carInt < maxCars)
        {
            rightbutton.SetActive(true);
        }

        if(carInt < 0)
        {
            carInt = 0;
        }

        if(carInt == 0)
        {
            leftbutton.SetActive(false);
        }

        else if(carInt > 0)
        {
            leftbutton.SetActive(true);
        }

        // maxCars must be at most the last index of Cars, or this throws once the index reaches
        // it.
        Cars[carInt].SetActive(true);
        
    }

    public void NextCar()
    {
        if (carInt < maxCars)
        {
            for (int i = 0; i < Cars.Length; i++)
            {
                Cars[i].SetActive(false);
            }

            Cars[carInt].GetComponent<BuyNSelect>().buyButton.SetActive(false);
            carInt++;
        }
    }

    public void PrevCar()
    {
        if (carInt > 0)
        {
            for (int i = 0; i < Cars.Length; i++)
            {
                Cars[i].SetActive(false);
            }
            Cars[carInt].GetComponent<BuyNSelect>().buyButton.SetActive(false);
            carInt--;
        }
    }

    public void Select()
    {
        PlayerPrefs.SetInt("Selected", carInt);
    }

    public void BackToMenu()
    {
        // Keeps the music object alive through the menu load.
        DontDestroyOnLoad(sound);
        Application.LoadLevel("MainMenu");
    }
}
