/*
 * Keeps the player's coin balance in PlayerPrefs, looks up per-level rewards and product prices
 * from inspector arrays, and grants rewards for rewarded video ads and in-app purchases. The first
 * instance becomes a static singleton that survives scene loads. Coin changes always go through
 * getTotalCoins and setTotalCoins, and the menu handler is then told to refresh its coin display.
 * A purchase starts at buyInApp, goes through handlerIAPItem to GSSInAppPurchases.PurchaseItem,
 * and ends in PurchaseSuccessful or PurchaseFailed, which match the returned ID against the SKUS
 * list by index.
 */
using UnityEngine;
using RGSK;
using UnityEngine.UI;
using Consoli;
using UnityEngine.SceneManagement;
using System;


public class mystore_MM : MonoBehaviour, IGSSInAppPurchases
{
    /// <summary>
    /// Holds only the last value written by setTotalCoins; reads always go to PlayerPrefs, so this
    /// field is not the source of the balance.
    /// </summary>
    private int totalCoins;

    [Header("######### Rewards per Level #########")]
    public int[] totalRewardsPerLevel;


    [Header("######### Cost of Product #########")]
    public int[] costOfProduct;

    [Header("######### Video Ads Rewards and Coins Packs #########")]
    [SerializeField] bool inMyStoreRewardedAds;
    public int videoReward;
    public int firstPack;
    public int secondPack;
    public int thirdPack;

    [Header("######### Store Related Buttons #########")]
    public GameObject RemoveAdsButton;
    public GameObject unlockAllButton;
    public GameObject inAppSheet;

    [Header("######### GSS-INAPPS Script Reference #########")]
    public GSSInAppPurchases gssInApp;



    public static mystore_MM myStore_Instance; // Singleton

    //Singleton Usage
    private void Awake()
    {
        // The first instance to wake claims the static reference that PurchaseSuccessful and
        // rewardedAdCompleted use for coin updates.
        if (myStore_Instance == null)
        {

            myStore_Instance = this;
        }
        else if (myStore_Instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    private void OnEnable()
    {
        // Subscribing only while enabled keeps a disabled store from granting ad rewards.
        ConsoliAds.onRewardedVideoAdShownEvent += rewardedAdCompleted;
    }

    private void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= rewardedAdCompleted;
    }

    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 when the key has never been set, so the button shows on a fresh
        // install.
        if(PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            RemoveAdsButton.SetActive(false);
        }

        else
        {
            RemoveAdsButton.SetActive(true);
        }
    }

    public int getTotalCoins()
    {

        return PlayerPrefs.GetInt("totalCoins_Earned");
    }

    public void setTotalCoins(int coins)
    {

        totalCoins = coins;

        PlayerPrefs.SetInt("totalCoins_Earned", totalCoins);

    }

    /// <summary>
    /// An index outside totalRewardsPerLevel throws IndexOutOfRangeException.
    /// </summary>
    public int assignCoinsPerLevel(int levelNumber)
    {
        return totalRewardsPerLevel[levelNumber];
    }

    bool returnCheckTotalCoinsForProduct(int productNumber)
    {
        if (getTotalCoins() >= costOfProduct[productNumber])
        {

            return true;
        }





        return false;



    }

    /// <summary>
    /// Returns whether the balance covers the price and leaves the balance unchanged, so the caller
    /// must subtract the cost itself.
    /// </summary>
    public bool buyProduct(int productNumber)
    {
        if (returnCheckTotalCoinsForProduct(productNumber))
        {

            return true;

        }

        return false;
    }

    public int returnCostOfProduct(int productNumber)
    {
        return costOfProduct[productNumber];
    }






    public void showRewardedAd()
    {
        ConsoliGSSUtills.showRewardedVideo();

    }

    void rewardedAdCompleted()
    {

        if (inMyStoreRewardedAds)
        {

         CustomAnalytics.logDesignEvent("Rewarded video ad completed now giving reward of: " + videoReward + " Coins");

            // With videoReward 50 and a stored balance of 120, the new saved balance is 170.
            myStore_Instance.setTotalCoins(videoReward+ myStore_Instance.getTotalCoins());

        }

        RGSK.Menus_Script_Handler_Stunt.msh.updateAllCoins();
    }

    public void buyInApp(int skuIndex)
    {

        // Looks up the store ID by the SKU's position, so skuIndex must match the order used in
        // PurchaseSuccessful.
        handlerIAPItem(gssInApp.SKUS[skuIndex].ID);

    }

    public void handlerIAPItem(string id)
    {
        // Passes this object, which implements IGSSInAppPurchases, as the receiver of the purchase
        // result.
        GSSInAppPurchases.PurchaseItem(id, this);
    }

    //IAP Result Functions
    public void PurchaseSuccessful(string Id)
    {


        // The checks are separate ifs rather than else-ifs, so every SKU index is compared, and an
        // ID shared by two entries would trigger both grants.
        if (Id.Equals(gssInApp.SKUS[0].ID))
        {

            CustomAnalytics.logDesignEvent("In Apps Purchased Successfully: Remove Ads");

            ConsoliGSSUtills.removeAds();

            RemoveAdsButton.SetActive(false);

        }

        if (Id.Equals(gssInApp.SKUS[1].ID))
        {


            CustomAnalytics.logDesignEvent("In Apps Purchased Successfully: Unlock All Levels");

            // Writes 12 as the unlocked level value, then asks the menu handler to re-read level
            // locks.
            PlayerPrefs.SetInt("unlockLevel", 12);
            RGSK.Menus_Script_Handler_Stunt.msh.levelCheck();

        }

        if (Id.Equals(gssInApp.SKUS[2].ID))
        {


            CustomAnalytics.logDesignEvent("In Apps Purchased Successfully Pack of " + firstPack + " Coins");

            myStore_Instance.setTotalCoins(firstPack + myStore_Instance.getTotalCoins());

            RGSK.Menus_Script_Handler_Stunt.msh.updateAllCoins();

        }

        if (Id.Equals(gssInApp.SKUS[3].ID))
        {


            CustomAnalytics.logDesignEvent("In Apps Purchased Successfully Pack of  " + secondPack + " Coins");

            myStore_Instance.setTotalCoins(secondPack + myStore_Instance.getTotalCoins());

            RGSK.Menus_Script_Handler_Stunt.msh.updateAllCoins();

        }

        if (Id.Equals(gssInApp.SKUS[4].ID))
        {



            CustomAnalytics.logDesignEvent("In Apps Purchased Successfully Pack of  " + thirdPack + " Coins");

            myStore_Instance.setTotalCoins(thirdPack + myStore_Instance.getTotalCoins());

            RGSK.Menus_Script_Handler_Stunt.msh.updateAllCoins();

        }

        if (Id.Equals(gssInApp.SKUS[5].ID))
        {


            CustomAnalytics.logDesignEvent("In Apps Purchased Successfully: Unlock All Cars");

            // Sets Car0 through Car4 to 1, covering five cars.
            for (int i = 0; i < 5; i++)
            {
                PlayerPrefs.SetInt("Car" + i, 1);

            }

        }

        if (Id.Equals(gssInApp.SKUS[6].ID))
        {


            CustomAnalytics.logDesignEvent("In Apps Purchased Successfully: Unlock Everything");

            // Combines the level unlock, ad removal and the episode unlock value of 6, and hides
            // both store buttons.
            PlayerPrefs.SetInt("unlockLevel", 12);
            RGSK.Menus_Script_Handler_Stunt.msh.levelCheck();
            ConsoliGSSUtills.removeAds();

            RemoveAdsButton.SetActive(false);
            unlockAllButton.SetActive(false);
            PlayerPrefs.SetInt("UnlockEpisodes", 6);

        }
        if (Id.Equals(gssInApp.SKUS[7].ID))
        {
            CustomAnalytics.logDesignEvent("In Apps Purchased Successfully: Unlock All Levels");

            PlayerPrefs.SetInt("UnlockEpisodes", 6);
            RGSK.Menus_Script_Handler_Stunt.msh.Unlockallepisodes();

        }

    }


    public void RestoreButtonClick()
    {
        GSSInAppPurchases.restorePurchases(this);
    }

    public void PurchaseFailed(string Id)
    {

        if (GSSInAppPurchases.instance.SKUS[0].ID.Equals(Id))
        {

            Debug.Log("######################## Remove Ads InApp Canceled ###########################");

        }
        if (gssInApp.SKUS[1].ID.Equals(Id))
        {

            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
        if (gssInApp.SKUS[2].ID.Equals(Id))
        {

            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
        if (gssInApp.SKUS[3].ID.Equals(Id))
        {

            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }

        if (gssInApp.SKUS[4].ID.Equals(Id))
        {

            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }

        if (gssInApp.SKUS[5].ID.Equals(Id))
        {

            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }

        if (gssInApp.SKUS[6].ID.Equals(Id))
        {

            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }

        // Closes the purchase sheet on any failed ID, including IDs that match no branch above.
        inAppSheet.SetActive(false);

    }
}
