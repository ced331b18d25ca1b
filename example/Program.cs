/*
 * OpenStore puts the billing service with eight product ids, the menu script and the store on
 * separate GameObjects, fills the fields a scene would supply, and then starts the store; the
 * tests build their fixture through it too. Main reads the arguments in order, stops with exit
 * code 1 at the first unknown word, and otherwise prints the coin total and two active flags.
 */
using System;
using System.Reflection;
using RGSK;
using UnityEngine;
using UnityEngine.UI;

// Does the Unity engine's part: builds the store's scene, then presses the buttons named on the command line.
public static class Program
{
    public static mystore_MM OpenStore()
    {
        // The billing and menu components are added before the store, so their Awake has already
        // set GSSInAppPurchases.instance and Menus_Script_Handler_Stunt.msh by the time the store
        // starts.
        GSSInAppPurchases gssInApp = new GameObject().AddComponent<GSSInAppPurchases>();
        string[] ids = { "remove_ads", "unlock_levels", "coins_1", "coins_2", "coins_3", "unlock_cars", "unlock_everything", "unlock_episodes" };
        gssInApp.SKUS = Array.ConvertAll(ids, id => new GSSInAppPurchases.SKU { ID = id });

        Menus_Script_Handler_Stunt menu = new GameObject().AddComponent<Menus_Script_Handler_Stunt>();
        menu.coinsTexts = new[] { new GameObject().AddComponent<Text>() };
        // The int arrays only fix the counts: twelve level locks, one per totalRewardsPerLevel
        // entry, and six episode locks, each a fresh active GameObject.
        menu.levelLocks = Array.ConvertAll(new int[12], i => new GameObject());
        menu.episodeLocks = Array.ConvertAll(new int[6], i => new GameObject());

        mystore_MM store = new GameObject().AddComponent<mystore_MM>();
        store.totalRewardsPerLevel = new[] { 50, 100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600 };
        store.costOfProduct = new[] { 100, 200, 500 };
        // The flag is private, so it is set by reflection; if the field were renamed, GetField
        // would return null and SetValue would throw.
        typeof(mystore_MM).GetField("inMyStoreRewardedAds", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(store, true);
        store.videoReward = 100;
        store.firstPack = 1000;
        store.secondPack = 2500;
        store.thirdPack = 5000;
        store.RemoveAdsButton = new GameObject();
        store.unlockAllButton = new GameObject();
        store.inAppSheet = new GameObject();
        store.gssInApp = gssInApp;
        // Start is sent by hand because this engine runs only Awake and OnEnable when a component
        // is added, so every field above must already be set.
        store.gameObject.SendMessage("Start");
        return store;
    }

    public static int Main(string[] args)
    {
        mystore_MM store = OpenStore();
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "ad":
                    store.showRewardedAd();
                    break;
                case "buy":
                    // buy, afford and level each consume the next argument: for "buy 2 ad", i
                    // moves from 0 to 1 to parse 2, and the loop then reads ad at index 2; a
                    // missing or non-numeric value throws.
                    store.buyInApp(int.Parse(args[++i]));
                    break;
                case "restore":
                    store.RestoreButtonClick();
                    break;
                case "afford":
                    // C# evaluates the concatenation left to right, so args[++i] advances i before
                    // args[i] is parsed, and both refer to the same argument.
                    Console.WriteLine("Coins cover product " + args[++i] + ": " + store.buyProduct(int.Parse(args[i])));
                    break;
                case "level":
                    Console.WriteLine("Reward of level " + args[++i] + ": " + store.assignCoinsPerLevel(int.Parse(args[i])));
                    break;
                default:
                    Console.Error.WriteLine("Unknown button: " + args[i]);
                    return 1;
            }
        }

        Console.WriteLine("Coins: " + store.getTotalCoins() + ", Remove Ads button shown: " + store.RemoveAdsButton.activeSelf + ", in-app sheet open: " + store.inAppSheet.activeSelf);
        return 0;
    }
}
