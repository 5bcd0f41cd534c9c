using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
    [Fact]
    public void AirPanelBuysTheNextLevel()
    {
        PlayerPrefs.SetInt("Money", 500);
        Program.Command("Air.Init");
        Program.Command("Air.Click 2");
        var air = Find<Air>();
        Assert.True(air.Buy.activeSelf);
        Program.Command("Air.BuyF");
        Assert.Equal(2, PlayerPrefs.GetInt("Air"));
        Assert.Equal(450, PlayerPrefs.GetInt("Money"));
        Assert.Equal("450", Text(air.MyMoney));
    }
}
