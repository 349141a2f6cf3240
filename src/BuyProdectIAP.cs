/*
 * Credits in-game cash and medals by staging an amount under a reward key in PlayerPrefs, adding
 * it to the saved total, and then clearing the reward key. For each currency, the id-taking
 * overload picks the amount and the parameterless one credits whatever is already staged. Both
 * overloads read the total into PlayerPref's static members, add to it, save it back and show it
 * in the matching Text label.
 */
using UnityEngine;
using UnityEngine.UI;


public class BuyProdectIAP : MonoBehaviour
{
    public Text TxtDoller;
    public Text TxtMedal;


   public BuyProdectIAP()
    {

    }

   void Awake()
    {
       
    }
    void InitialCall()
    {
      

    }

    // Use this for initialization
    void Start()
    {

        // Zeroing both reward keys at startup means an amount staged earlier is never credited by
        // a later parameterless call.
        PlayerPrefs.SetInt("RewardCash", 0);
        PlayerPrefs.SetInt("RewardMedal", 0);

    }
    void Update()
    {
      
      
    }
    public void BuyItemCash(int cash)
    {



    }
    public void BuyItemMedal(int Medal)
    {

    }



    public void Removeads()
    {
    }

    public void CashADs()
    {
        // The total is reloaded from PlayerPrefs rather than taken from the static value, so the
        // sum starts from what is saved. Resetting RewardCash afterwards makes a repeat call add
        // nothing.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalDoller += PlayerPrefs.GetInt("RewardCash");
        PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
        TxtDoller.text = PlayerPref.TotalDoller.ToString();
        PlayerPrefs.SetInt("RewardCash", 0);
    }

    public void CashADs(string productId)
    {
        // An unmatched id leaves RewardCash untouched, so only what is already staged (0 after
        // Start or a previous credit) is added. For example, "cash450" with 1000 saved stores and
        // shows 1450.
        switch (productId)
        {
            case "cash210":
                PlayerPrefs.SetInt("RewardCash", 210);
                break;

            case "cash450":
                PlayerPrefs.SetInt("RewardCash", 450);
                break;

            case "cash1150":
                PlayerPrefs.SetInt("RewardCash", 1150);
                break;
            case "cash2400":
                PlayerPrefs.SetInt("RewardCash", 2400);
                break;
            case "cash5000":
                PlayerPrefs.SetInt("RewardCash", 5000);
                break;

        }
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalDoller += PlayerPrefs.GetInt("RewardCash");
        PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
        TxtDoller.text = PlayerPref.TotalDoller.ToString();
        PlayerPrefs.SetInt("RewardCash", 0);
    }

    public void MedalAdds()
    {
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        PlayerPref.TotalMedal += PlayerPrefs.GetInt("RewardMedal");
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
        PlayerPrefs.SetInt("RewardMedal", 0);
        TxtMedal.text = PlayerPref.TotalMedal.ToString();
    }

    public void MedalAdds(string productId)
    {
        // Works the same way as the cash overload. For example, "250medals" with 30 saved medals
        // stores and shows 280.
        switch (productId)
        {
            case "45medals":
                PlayerPrefs.SetInt("RewardMedal", 45);
                break;

            case "97medals":
                PlayerPrefs.SetInt("RewardMedal", 97);
                break;

            case "250medals":
                PlayerPrefs.SetInt("RewardMedal", 250);
                break;

            case "520medals":
                PlayerPrefs.SetInt("RewardMedal", 520);
                break;
            case "1200medals":
                PlayerPrefs.SetInt("RewardMedal", 1200);
                break;
        }
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        PlayerPref.TotalMedal += PlayerPrefs.GetInt("RewardMedal");
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
        PlayerPrefs.SetInt("RewardMedal", 0);
        TxtMedal.text = PlayerPref.TotalMedal.ToString();
    }
}

public enum AdsType
{
    Gem,        
    Star,        
    Both    
}
