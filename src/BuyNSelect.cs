/*
 * Drives one car's shop entry. OnEnable caches the coin total, selected index and rated flag from
 * PlayerPrefs. Each frame, Update rereads whether carName is owned and shows either the buy button
 * and lock, or the select button or selected label. Buy spends from the cached coins and stores
 * ownership under carName for the next Update to show. A failed buy sets cantbuy, which Update
 * turns into a 2 s message.
 */
using UnityEngine;

public class BuyNSelect : MonoBehaviour
{
    int carInt;
    [SerializeField]
    int WhichCarInt;
    public GameObject selectButton;
    public GameObject selectedText;
    public GameObject buyButton;
    public GameObject lockSprite;
    [SerializeField]
    bool Bought;
    [SerializeField]
    int price;
    int coins;
    [SerializeField]
    string carName;
    int unlocked;
    [SerializeField]
    bool clearCar;
    [SerializeField]
    bool isAlready;
    [SerializeField]
    int boughtCar;
    [SerializeField]
    GameObject cantBuyText;
    bool cantbuy;
    float timertext = 2f;
    [SerializeField]
    GameObject ratePanel;
    int rated;

    void OnEnable()
    {
        rated = PlayerPrefs.GetInt("rated");
        if (clearCar)
        {
            PlayerPrefs.SetInt(carName, 0);
        }
        coins = PlayerPrefs.GetInt("TotalCoins");
        carInt = PlayerPrefs.GetInt("Selected");
    }

   

    // Update is called once per frame
    void Update()
    {
       // While cantbuy is set, timertext counts down from 2 s. Once it drops below zero the
       // message hides and the timer rearms for the next failure.
       if (cantbuy)
        {
            cantBuyText.SetActive(true);
            timertext -= Time.deltaTime;
            if (timertext < 0)
            {
                cantBuyText.SetActive(false);
                timertext = 2f;
                cantbuy = false;
                
            }
        }

        boughtCar = PlayerPrefs.GetInt(carName);

        // Any nonzero value stored under carName counts as owned. With isAlready set, Bought keeps
        // its serialized or bought value instead.
        if (!isAlready)
        {
            unlocked = PlayerPrefs.GetInt(carName);
            if (unlocked == 0)
            {
                Bought = false;
            }
            else
            {
                Bought = true;
            }
        }

        if(Bought)
        {
            carInt = PlayerPrefs.GetInt("Selected");
            buyButton.SetActive(false);
            lockSprite.SetActive(false);
            // The car is active when the shared "Selected" index equals this entry's WhichCarInt.
            if(carInt == WhichCarInt)
            {
                selectButton.SetActive(false);
                selectedText.SetActive(true);
            }
            else
            {
                selectButton.SetActive(true);
                selectedText.SetActive(false);
            }
        }
        if(!Bought)
        {
            buyButton.SetActive(true);
            lockSprite.SetActive(true);
            selectButton.SetActive(false);
            selectedText.SetActive(false);
        }
    }

    public void Buy()
    {
       // coins is read only on enable and lowered here, so each purchase checks against that
       // cached total.
       if(coins >= price)
        {
            cantBuyText.SetActive(false);
            Bought = true;
            coins = coins - price;
            PlayerPrefs.SetInt("TotalCoins", coins);
            PlayerPrefs.SetInt(carName, 1);
            if (rated == 0)
            {
                ratePanel.SetActive(true);
            }
            
        }
       else if(coins < price)
        {
            print("cannot buy");
            cantbuy = true;
        }
    }
}
