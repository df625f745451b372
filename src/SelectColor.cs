/*
 * Lets the player pick a paint color for one car model and remembers it under that car's
 * PlayerPrefs key. Start repaints the car from the stored index, and each color handler repaints
 * it and saves its index, which PlayerHealth reads the same way in a level. The handlers act only
 * while the component is enabled, because OnEnable and OnDisable set the flag they check and show
 * or hide the stats panel.
 */
using UnityEngine;

public class SelectColor : MonoBehaviour
{
    public MeshRenderer carMaterial;
    /// <summary>
    /// Gates every color handler; true only between OnEnable and OnDisable.
    /// </summary>
    bool useColor;
    [SerializeField]
    private GameObject stats;
    [SerializeField]
    private int colorInt;
    [SerializeField]
    private int no;
    [SerializeField]
    private string carString;

    void Start()
    {

        // A missing key reads as 0, so an unpainted car starts white; values outside 0 to 9 leave
        // the material unchanged.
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

    void OnEnable()
    {
        useColor = true;
        stats.SetActive(true);

    }

    void OnDisable()
    {
        useColor = false;
        // Skips the panel when it has already been destroyed, since Unity's null check reports
        // destroyed objects as null.
        if (stats != null)
        {
            stats.SetActive(false);
        }
    }


    /// <summary>
    /// Each handler writes the index that Start here and in PlayerHealth maps back to the same
    /// color, so these numbers must stay in step with both mappings.
    /// </summary>
    public void Black()
    {
        if (useColor == true)
        {
            carMaterial.materials[0].color = Color.black;
            colorInt = 1;
            PlayerPrefs.SetInt(carString, colorInt);
        }
    }

    public void Blue()
    {
        if (useColor == true)
        {
            carMaterial.materials[0].color = Color.blue;
            colorInt = 2;
            PlayerPrefs.SetInt(carString, colorInt);
        }
    }

    public void Cyan()
    {
        if (useColor == true)
        {
            carMaterial.materials[0].color = Color.cyan;
            colorInt = 3;
            PlayerPrefs.SetInt(carString, colorInt);
        }
    }

    public void Gray()
    {
        if (useColor == true)
        {
            // Index 4 pairs with this Color32 value in both Start mappings; Color.grey is index 6,
            // set by Grey.
            carMaterial.materials[0].color = new Color32(201, 120, 0, 255);
            colorInt = 4;
            PlayerPrefs.SetInt(carString, colorInt);
        }
    }


    public void Green()
    {
        if (useColor == true)
        {
            carMaterial.materials[0].color = Color.green;
            colorInt = 5;
            PlayerPrefs.SetInt(carString, colorInt);
        }
    }

    public void Grey()
    {
        if (useColor == true)
        {
            carMaterial.materials[0].color = Color.grey;
            colorInt = 6;
            PlayerPrefs.SetInt(carString, colorInt);
        }
    }

    public void Magenta()
    {
        if (useColor == true)
        {
            carMaterial.materials[0].color = Color.magenta;
            colorInt = 7;
            PlayerPrefs.SetInt(carString, colorInt);
        }
    }

    public void Red()
    {
        if (useColor == true)
        {
            carMaterial.materials[0].color = Color.red;
            colorInt = 8;
            PlayerPrefs.SetInt(carString, colorInt);
        }
    }

    public void White()
    {
        if (useColor == true)
        {
            carMaterial.materials[0].color = Color.white;
            // White stores 0, the same value a missing key reads as.
            colorInt = 0;
            PlayerPrefs.SetInt(carString, colorInt);
        }
    }

    public void Yellow()
    {
        if (useColor == true)
        {
            carMaterial.materials[0].color = Color.yellow;
            colorInt = 9;
            PlayerPrefs.SetInt(carString, colorInt);
        }
    }
}
