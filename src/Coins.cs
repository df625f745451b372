/*
 * Shows the PlayerPrefs coin total every frame. If vidAdText is set, it also shows a reward
 * message built from levelCoins, which dying enemies add to, and multiplyAmnt. Start can seed the
 * total with 100000 or zero it; clearCoins runs second, so it wins when both are ticked.
 */
using UnityEngine;
using UnityEngine.UI;


public class Coins : MonoBehaviour
{
    public int coins;
    public int levelCoins;
    [SerializeField]
    bool clearCoins;
    [SerializeField]
    Text coinText;
    [SerializeField]
    bool GetCoins;
    public Text vidAdText;
    public int multiplyAmnt;

    // Start is called before the first frame update
    void Start()
    {
        if (GetCoins)
        {
            PlayerPrefs.SetInt("TotalCoins", 100000);
        }
        if(clearCoins)
        {
            PlayerPrefs.SetInt("TotalCoins", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(vidAdText != null)
        {
            vidAdText.text = "Awesome! You just got 3 stars! You have earned " + levelCoins + " coins this round. Watch an AD and " + multiplyAmnt + "x these coins now!";
        }
        coins = PlayerPrefs.GetInt("TotalCoins");
        coinText.text = "Coins: " + coins;
        PlayerPrefs.SetInt("TotalCoins", coins);
    }
}
