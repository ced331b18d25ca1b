/*
 * xUnit builds a new StoreTests for each test, so the constructor resets the saved prefs, the
 * store singleton and the paid switch before it opens a fresh store through Program.OpenStore, and
 * Dispose switches that store off afterwards. Each test presses store buttons and checks coins,
 * prefs and which objects are active.
 */
using System.Reflection;
using RGSK;
using UnityEngine;
using Xunit;

// The engine's state is static, so every test stays in this one class.
public class StoreTests : System.IDisposable
{
    private readonly mystore_MM store;

    public StoreTests()
    {
        PlayerPrefs.DeleteAll();
        // Without this reset, the previous test's store would still be registered, and going by
        // the first test, a newly opened store would then switch itself off.
        mystore_MM.myStore_Instance = null;
        GSSInAppPurchases.paid = false;
        store = Program.OpenStore();
    }

    public void Dispose()
    {
        // In this engine, Destroy only deactivates the object; the static instances are replaced
        // when the next test's components wake.
        UnityEngine.Object.Destroy(store.gameObject);
    }

    [Fact]
    public void OpeningShowsRemoveAdsUntilBoughtAndKeepsOneStore()
    {
        Assert.True(store.RemoveAdsButton.activeSelf);
        PlayerPrefs.SetInt("RemoveAds", 1);
        store.gameObject.SendMessage("Start");
        Assert.False(store.RemoveAdsButton.activeSelf);

        mystore_MM second = Program.OpenStore();
        Assert.False(second.gameObject.activeSelf);
        Assert.Same(store, mystore_MM.myStore_Instance);
    }

    [Fact]
    public void CoinsArePricedAndLevelsRewarded()
    {
        // The test uses one coin below the price and then exactly the price, the edge where
        // buyProduct is expected to turn true; level 3's reward in OpenStore's table is 200.
        store.setTotalCoins(store.returnCostOfProduct(1) - 1);
        Assert.Equal(store.returnCostOfProduct(1) - 1, store.getTotalCoins());
        Assert.False(store.buyProduct(1));
        store.setTotalCoins(store.returnCostOfProduct(1));
        Assert.True(store.buyProduct(1));
        Assert.Equal(store.totalRewardsPerLevel[3], store.assignCoinsPerLevel(3));
    }

    [Fact]
    public void RewardedVideoPaysOnlyWhenTheStoreRewards()
    {
        store.showRewardedAd();
        Assert.Equal(store.videoReward, store.getTotalCoins());
        Assert.Equal(store.videoReward.ToString(), Menus_Script_Handler_Stunt.msh.coinsTexts[0].text);

        // With the private reward flag cleared, a second video is expected to leave the total at
        // videoReward, which is 100.
        typeof(mystore_MM).GetField("inMyStoreRewardedAds", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(store, false);
        store.showRewardedAd();
        Assert.Equal(store.videoReward, store.getTotalCoins());
    }

    [Fact]
    public void UnpaidPurchaseChangesNothingAndClosesTheSheet()
    {
        store.buyInApp(2);
        Assert.Equal(0, store.getTotalCoins());
        Assert.False(store.inAppSheet.activeSelf);
    }

    [Fact]
    public void PaidPurchasesDeliverEachItem()
    {
        Menus_Script_Handler_Stunt menu = Menus_Script_Handler_Stunt.msh;
        GSSInAppPurchases.paid = true;

        // Index 6 in OpenStore's id list is unlock_everything, which is expected to open every
        // level, remove ads, hide both buttons and unlock all six episodes.
        store.buyInApp(6);
        Assert.All(menu.levelLocks, levelLock => Assert.False(levelLock.activeSelf));
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(store.RemoveAdsButton.activeSelf);
        Assert.False(store.unlockAllButton.activeSelf);
        Assert.Equal(6, PlayerPrefs.GetInt("UnlockEpisodes"));

        // The prefs are wiped and the locks and button are reset, so the later purchases are
        // checked against a real change.
        PlayerPrefs.DeleteAll();
        menu.levelCheck();
        store.RemoveAdsButton.SetActive(true);

        store.buyInApp(0);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(store.RemoveAdsButton.activeSelf);

        store.buyInApp(1);
        Assert.All(menu.levelLocks, levelLock => Assert.False(levelLock.activeSelf));

        store.buyInApp(2);
        store.buyInApp(3);
        store.buyInApp(4);
        // The three packs are expected to add 1000 + 2500 + 5000 = 8500 coins.
        Assert.Equal(store.firstPack + store.secondPack + store.thirdPack, store.getTotalCoins());
        Assert.Equal(store.getTotalCoins().ToString(), menu.coinsTexts[0].text);

        store.buyInApp(5);
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(1, PlayerPrefs.GetInt("Car" + i));
        }

        store.buyInApp(7);
        Assert.All(menu.episodeLocks, episodeLock => Assert.False(episodeLock.activeSelf));
    }

    [Fact]
    public void RestoreBringsBackRemoveAds()
    {
        GSSInAppPurchases.paid = true;
        store.buyInApp(0);
        // The billing stub keeps owned ids outside PlayerPrefs, so DeleteAll leaves them in place
        // and the restore can report remove_ads again.
        PlayerPrefs.DeleteAll();
        store.RestoreButtonClick();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
    }
}
