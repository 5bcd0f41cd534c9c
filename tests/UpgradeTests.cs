/*
 * Checks each upgrade panel through one routine, BuysTheNextLevel, whose key names both the
 * PlayerPrefs entry and the panel type, found by name in the game's assembly. The routine sets the
 * owned level, leaves Money one coin short, and then drives the panel with Init, Click and BuyF
 * commands. Offer folds the active offer objects into one string, so a single assert proves
 * exactly one is shown.
 */
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
    /// <summary>
    /// Joins the names of the active objects and skips fields the panel lacks. If only Buy is
    /// active the result is "Buy"; two active objects would give "BuyKuplenno" and fail the assert.
    /// </summary>
    static string Offer(object panel)
    {
        string offer = "";
        foreach (string name in new[] { "Buy", "Kuplenno", "Before" })
        {
            if (panel.GetType().GetField(name) != null && Field(panel, name).activeSelf) offer += name;
        }
        return offer;
    }

    /// <summary>
    /// Init shows the money and prices; Click offers exactly one of Buy, Kuplenno and Before;
    /// BuyF refuses one coin short and then buys the next level.
    /// </summary>
    static void BuysTheNextLevel(string key, int owned, int price)
    {
        PlayerPrefs.SetInt(key, owned);
        PlayerPrefs.SetInt("Money", price - 1);
        Program.Command(key + ".Init");
        object panel = Object.FindObjectOfType(typeof(Program).Assembly.GetType(key));
        Assert.Equal((price - 1).ToString(), Text(Field(panel, "MyMoney")));
        // Price labels count from 1, so the next level's label is textPrice(owned+1). For Air with
        // 1 owned, textPrice2 reads "50".
        Assert.Equal(price.ToString(), Text(Field(panel, "textPrice" + (owned + 1))));
        // Clicking an owned tier offers Kuplenno. This step is skipped when nothing is owned.
        if (owned > 0)
        {
            Program.Command(key + ".Click " + owned);
            Assert.Equal("Kuplenno", Offer(panel));
        }
        // Only panels with a Before field are clicked two tiers ahead.
        if (panel.GetType().GetField("Before") != null)
        {
            Program.Command(key + ".Click " + (owned + 2));
            Assert.Equal("Before", Offer(panel));
        }
        Program.Command(key + ".Click " + (owned + 1));
        Assert.Equal("Buy", Offer(panel));

        Program.Command(key + ".BuyF");
        Assert.Equal(owned, PlayerPrefs.GetInt(key));
        Assert.Equal(price - 1, PlayerPrefs.GetInt("Money"));

        PlayerPrefs.SetInt("Money", price);
        Program.Command(key + ".BuyF");
        Assert.Equal(owned + 1, PlayerPrefs.GetInt(key));
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.Equal("0", Text(Field(panel, "MyMoney")));
    }

    [Fact]
    public void AirPanelBuysTheNextLevel()
    {
        BuysTheNextLevel("Air", 1, 50);
    }

    [Fact]
    public void BatteryPanelBuysTheNextLevel()
    {
        BuysTheNextLevel("Battery", 2, 300);
    }

    [Fact]
    public void EnginePanelBuysTheNextLevel()
    {
        BuysTheNextLevel("Engine", 3, 1000);
    }

    [Fact]
    public void FuelPanelBuysTheNextLevel()
    {
        BuysTheNextLevel("Fuel", 4, 3000);
    }

    [Fact]
    public void RepairPanelBuysTheFirstLevel()
    {
        BuysTheNextLevel("Repair", 0, 15);
    }

    [Fact]
    public void SonarPanelBuysTheNextLevel()
    {
        // With price 0, Money starts at -1, so the label reads "-1" and the first BuyF still
        // refuses.
        BuysTheNextLevel("Sonar", 4, 0);
    }

    [Fact]
    public void RegeneratPanelBuysItsOnlyLevel()
    {
        BuysTheNextLevel("Regenerat", 0, 10);
    }

    [Fact]
    public void BuyWithNoTierChosen()
    {
        // A six-level panel prices an unchosen tier out of reach; Repair and Sonar sell tier 1.
        Program.Command("MenuStartScript.Sbros");
        Program.Command("Air.BuyF");
        Assert.Equal(1, PlayerPrefs.GetInt("Air"));
        Assert.Equal(999990, PlayerPrefs.GetInt("Money"));
        // Repair sells tier 1 for 15, so 999990 - 15 = 999975.
        Program.Command("Repair.BuyF");
        Assert.Equal(1, PlayerPrefs.GetInt("Repair"));
        Assert.Equal(999975, PlayerPrefs.GetInt("Money"));
    }
}
