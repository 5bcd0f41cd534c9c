/*
 * Drives the hangar through the host's command strings and PlayerPrefs, starting each test from
 * the base class's empty prefs and fresh scene. A test writes prefs, then calls EngineLoop.Boot(0)
 * again to see how the menu reads them when the scene starts. Menu state is read through public
 * GameObject fields, or through Field when the name is built at run time. Catalog reads the
 * product ids out of Shop's private static store controller by reflection.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class HangarTests : GameTest
{
    [Fact]
    public void FirstLaunchSetsDefaultsAndGreets()
    {
        var menu = Find<MenuStartScript>();
        // These nine keys start at 1. The next assert sums the keys that start at 0, so any
        // nonzero one fails it.
        foreach (string key in new[] { "Power", "Engine", "Fuel", "Air", "Battery", "Korpus", "Music", "Sound", "Ads" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("Money") + PlayerPrefs.GetInt("Regenerat") + PlayerPrefs.GetInt("Sonar") + PlayerPrefs.GetInt("Pump") + PlayerPrefs.GetInt("Repair"));
        Assert.True(menu.HeyPanel.activeSelf);
        Assert.Equal("0", Text(menu.DistanceRecord));
        Assert.Equal("0", Text(menu.DeepRecord));
        // Exactly one of the two music objects is active. The test does not check which one.
        Assert.NotEqual(menu.Music1.activeSelf, menu.Music2.activeSelf);

        // Back from a dive, the hangar panels open instead.
        PlayerPrefs.SetInt("Angar", 1);
        // The reboot rereads prefs, and loading the hangar consumes "Angar" by setting it back to
        // 0.
        EngineLoop.Boot(0);
        menu = Find<MenuStartScript>();
        Assert.True(menu.PanelOff1.activeSelf);
        Assert.False(menu.PanelOn1.activeSelf);
        Assert.False(menu.HeyPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Angar"));
    }

    [Fact]
    public void BonusesShowUntilClaimed()
    {
        // 16 is above all three thresholds in BonusThresholds, so every bonus shows.
        PlayerPrefs.SetInt("PlaingGame", 16);
        EngineLoop.Boot(0);
        var menu = Find<MenuStartScript>();
        Assert.True(menu.Bonus1.activeSelf && menu.Bonus2.activeSelf && menu.Bonus3.activeSelf);
        Program.Command("MenuStartScript.Bonus 1");
        Program.Command("MenuStartScript.Bonus 2");
        Program.Command("MenuStartScript.Bonus 3");
        // Starting from 0, the three claims credit 850 in total; the split between them is not
        // checked.
        Assert.Equal(850, PlayerPrefs.GetInt("Money"));
        // Claimed bonuses stay hidden after a reboot, so each claim is kept in prefs.
        EngineLoop.Boot(0);
        menu = Find<MenuStartScript>();
        Assert.False(menu.Bonus1.activeSelf || menu.Bonus2.activeSelf || menu.Bonus3.activeSelf);
    }

    /// <summary>
    /// 5 dives shows no bonus, 6 shows the first, and 11 shows the first two. The third needs more
    /// than 11, and 16 is enough.
    /// </summary>
    [Theory]
    [InlineData(5, false, false, false)]
    [InlineData(6, true, false, false)]
    [InlineData(11, true, true, false)]
    public void BonusThresholds(int dives, bool first, bool second, bool third)
    {
        PlayerPrefs.SetInt("PlaingGame", dives);
        EngineLoop.Boot(0);
        var menu = Find<MenuStartScript>();
        Assert.Equal(new[] { first, second, third }, new[] { menu.Bonus1.activeSelf, menu.Bonus2.activeSelf, menu.Bonus3.activeSelf });
    }

    [Fact]
    public void ResetRestoresDefaultsWithMoneyAndReloads()
    {
        var menu = Find<MenuStartScript>();
        PlayerPrefs.SetInt("Air", 4);
        PlayerPrefs.SetInt("DistanceRecord", 70);
        Program.Command("MenuStartScript.Sbros");
        Assert.Equal(999990, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("Air"));
        // Sbros reloads the scene, and Unity's overloaded == reports the destroyed old menu as
        // null. That is why the next line calls Find again.
        Assert.True(menu == null);
        Assert.Equal("0", Text(Find<MenuStartScript>().DistanceRecord));
    }

    [Fact]
    public void LoadLevelShowsTheLoadingScreenThenStartsTheDive()
    {
        var menu = Find<MenuStartScript>();
        PlayerPrefs.SetInt("Mode", 1);
        Program.Command("MenuStartScript.LoadLevel 0");
        Assert.True(menu.Load.activeSelf);
        // Exactly one of Load1 to Load13 is visible while loading, and the dive has not started
        // yet.
        Assert.Single(Enumerable.Range(1, 13), n => Field(menu, "Load" + n).activeSelf);
        Assert.Null(Find<SubmarineControl>());

        Program.Command("wait 0.5");
        var ui = Find<UI>();
        Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
        Assert.Equal("0", Text(ui.DeepText));
        Assert.Equal("0km/h", Text(ui.Speed));
    }

    static string[] Catalog()
    {
        // The base constructor clears this field before each boot, so the controller read here
        // belongs to the current test.
        var store = (IStoreController)typeof(Shop).GetField("m_StoreController", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        return store.products.all.Select(p => p.definition.id).ToArray();
    }

    [Fact]
    public void StorePurchasesCreditOnlyWhenPaid()
    {
        string[] ids = Catalog();
        Assert.Equal(5, ids.Length);
        Assert.Contains("not found", Log("Shop.BuyProductID nothing"));
        // With Paid false, the purchase reports failure and nothing changes.
        Assert.Contains("OnPurchaseFailed", Log("Shop.BuyProductID " + ids[0]));
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("Ads"));

        UnityPurchasing.Paid = true;
        var shop = Find<Shop>();
        int[] packs = { 1000, 5000, 20000, 50000, 500000 };
        for (int i = 0; i < ids.Length; i++)
        {
            // Money is reset on each pass, so the assert sees only this pack's credit. The panel
            // is reopened so its closing can be seen.
            PlayerPrefs.SetInt("Money", 0);
            shop.ShopPanel.SetActive(true);
            Program.Command("Shop.BuyProductID " + ids[i]);
            Assert.Equal(packs[i], PlayerPrefs.GetInt("Money"));
            Assert.False(shop.ShopPanel.activeSelf);
        }
        Assert.True(shop.uspeshno.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Ads"));
    }

    [Fact]
    public void PurchaseRewardsCreditThePacks()
    {
        var shop = Find<NewShop>();
        // These credit the same packs directly: 1000+5000+20000+50000+500000 = 576000.
        shop.Buy1();
        shop.Buy2();
        shop.Buy3();
        shop.Buy4();
        shop.Buy5();
        Assert.Equal(576000, PlayerPrefs.GetInt("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("Ads"));
        Assert.True(shop.uspeshno.activeSelf);
        Assert.False(shop.ShopPanel.activeSelf);
        Assert.Contains("after a payment", Log("NewShop.Buy1"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        foreach (string link in new[] { "RateApp", "Facebook", "VK", "ContactMe" })
        {
            Assert.StartsWith("OpenURL https://", Log("Links." + link));
        }
    }
}
