/*
 * Drives the dive scene through the host's text commands and checks its numbers. Levels saved in
 * PlayerPrefs set the submarine's tables at start-up. Ballast, engine, power sources, air, alarms,
 * deaths, payouts, pause, music and ads are then run for seconds of game time. Most tests start a
 * dive, send commands such as "UI.EngineOn" or "wait 1", and read the statics of SubmarineControl
 * and VerticalMove or which scene objects are shown. Expected values assume 20 ticks a second, the
 * rate of VerticalMove.Move, so a per-tick amount times 20 is one second's change.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class DiveTests : GameTest
{
    /// <summary>
    /// Submarine is the object the dive builder gives VerticalMove, so moving this transform moves
    /// the same object that the ballast ticks move.
    /// </summary>
    static Transform Submarine()
    {
        return Find<SubmarineControl>().Submarine.transform;
    }

    /// <summary>
    /// Puts the submarine at a depth with half-full tanks, which hold it there.
    /// </summary>
    static void HoldAt(float y)
    {
        // Flooding goes off first, or each tick would keep adding a hundredth of the tanks and
        // sink the submarine again.
        Program.Command("VerticalMove.FloodOff");
        Submarine().position = new Vector3(0f, y, 0f);
        // With the tanks half full, the push term 2 × Ballast / SizeBallast − 1 is 0, so no force
        // acts and only leftover speed decays, by 2% a tick. The pump test expects this to put 5
        // m3 in the tanks.
        VerticalMove.Ballast = SubmarineControl.SizeBallast / 2;
    }

    [Fact]
    public void DiveSetUpAppliesTheSavedLevels()
    {
        // Each pair is a PlayerPrefs key and the level saved for it before the dive; Music and
        // Sound at 0 leave both switched off.
        foreach (var level in new[] { ("Sonar", 2), ("Korpus", 3), ("Fuel", 2), ("Repair", 2), ("Air", 3), ("Battery", 3), ("Power", 2), ("Regenerat", 1), ("Pump", 2), ("Engine", 3), ("Music", 0), ("Sound", 0) })
        {
            PlayerPrefs.SetInt(level.Item1, level.Item2);
        }
        var control = Dive(1);
        var setUp = Find<UIUpdate>();
        // Sonar level 2 gives 250, the second entry of the Sonar row in LevelTables.
        Assert.Equal(250f, setUp.SonarCamera.GetComponent<Camera>().orthographicSize);
        Assert.True(setUp.SonarPanel.activeSelf && setUp.DiselPanel.activeSelf && setUp.FuelPanel.activeSelf && setUp.RegenPanel.activeSelf && setUp.PumpPanel.activeSelf);
        // Each value matches its LevelTables row at the saved level: Korpus 3 gives depth 200 and
        // 0.2 of air per m3 blown, Fuel 2 gives 7, Repair 2 gives 1.5 and Battery 3 gives 20.
        Assert.Equal((200f, 0.2f, 7f, 1.5f, 50f, 20f), (SubmarineControl.MaxDeep, SubmarineControl.OxygenPerBallast, SubmarineControl.FuelMax, SubmarineControl.RepairSpeed, SubmarineControl.OxygenMax, SubmarineControl.BatteryMax));
        Assert.Equal((0.09f, 1f, 0.02f, 50f, 0.15f), (SubmarineControl.PowerOutput, SubmarineControl.RegenOutput, SubmarineControl.PumpOutput, SubmarineControl.EngineOutput, SubmarineControl.EngineInput));
        // Music, Sound and the three object groups are in Scenes.Shown, so they start shown, and
        // seeing them hidden means the dive's set-up hid them. MusicYes and SoundYes start hidden,
        // so they must have been shown by it.
        Assert.False(control.Music.activeSelf || control.Sound.activeSelf);
        Assert.True(control.MusicYes.activeSelf && control.SoundYes.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("PlaingGame"));
        Assert.False(control.Mineobjects.activeSelf || control.Reliefobjects.activeSelf || control.Engineobjects.activeSelf);
    }

    /// <summary>
    /// Saves each level from 1 upward, rebuilds scene 1 with Boot and compares read() with the
    /// matching entry. Boot runs only the builder, Awake and Start, and no time passes. No tick has
    /// run, so Fuel, Oxygen and Battery read as their starting amounts.
    /// </summary>
    static void Levels(string key, Func<float> read, params float[] values)
    {
        for (int level = 1; level <= values.Length; level++)
        {
            PlayerPrefs.SetInt(key, level);
            EngineLoop.Boot(1);
            Assert.Equal(values[level - 1], read());
        }
    }

    [Fact]
    public void LevelTables()
    {
        Levels("Sonar", () => Find<UIUpdate>().SonarCamera.GetComponent<Camera>().orthographicSize, 70, 250, 800);
        Levels("Korpus", () => SubmarineControl.MaxDeep, 50, 100, 200, 350, 700);
        Levels("Korpus", () => SubmarineControl.OxygenPerBallast, 0.04f, 0.1f, 0.2f, 0.4f, 0.8f);
        Levels("Fuel", () => SubmarineControl.Fuel, 4, 7, 14, 25, 50);
        Levels("Repair", () => SubmarineControl.RepairSpeed, 0.5f, 1.5f, 4);
        Levels("Air", () => SubmarineControl.Oxygen, 10, 20, 50, 100, 250);
        Levels("Battery", () => SubmarineControl.Battery, 4, 7, 20, 35, 80, 200);
        Levels("Power", () => SubmarineControl.PowerOutput, 0.04f, 0.09f, 0.17f, 0.12f);
        Levels("Power", () => SubmarineControl.PowerInput, 0.04f, 0.09f, 0.17f, 0.15f);
        Levels("Power", () => SubmarineControl.Reactor1PowerMax, 200, 200, 200, 200, 0.4f, 1);
        Levels("Pump", () => SubmarineControl.PumpOutput, 0.008f, 0.02f, 0.04f);
        Levels("Pump", () => SubmarineControl.PumpInput, 0.015f, 0.07f, 0.4f);
        Levels("Engine", () => SubmarineControl.EngineOutput, 5, 20, 50, 90, 150);
        Levels("Engine", () => SubmarineControl.EngineInput, 0.015f, 0.06f, 0.15f, 0.3f, 0.6f);
    }

    [Fact]
    public void EngineSpeedsUpDrainsTheBatteryAndCoasts()
    {
        // Engine 2 draws 0.06 a tick, which is 1.2 a second, so a starting battery of 4 lasts
        // about 3.3 s.
        PlayerPrefs.SetInt("Engine", 2);
        var control = Dive(0);
        var ui = Find<UI>();
        Program.Command("UI.EngineOn");
        Program.Command("wait 1");
        Assert.InRange(SubmarineControl.Speed, 1f, 20f);
        Assert.InRange(float.Parse(Text(ui.Speed).Replace("km/h", "")), SubmarineControl.Speed - 1, SubmarineControl.Speed + 1);
        Assert.True(SubmarineControl.Battery < 4f);
        Assert.True(control.EngineSound.activeSelf);
        Assert.Equal(1.05f, control.EngineSound.GetComponent<AudioSource>().pitch);
        Assert.True(ui.Vint.transform.eulerAngles.x > 0);

        // The battery runs out after about 3 s at level 2, and the submarine coasts.
        Program.Command("wait 3");
        Assert.False(SubmarineControl.Engine);
        // Speed is sampled once the engine has stopped; half a second later it must be lower while
        // the distance keeps growing.
        float speed = SubmarineControl.Speed;
        Program.Command("wait 0.5");
        Assert.True(SubmarineControl.Speed < speed);
        Assert.True(SubmarineControl.Distance > 0);
        // The label is the distance in format "##0.00" with a km suffix, so 0.05 km shows as
        // "0.05km".
        Assert.Equal(SubmarineControl.Distance.ToString("##0.00") + "km", Text(ui.Distance));
    }

    [Fact]
    public void FloodingSinksAndBlowingSurfaces()
    {
        Dive(0);
        Program.Command("VerticalMove.FloodOn");
        // Flooding fills the tanks in 100 ticks (5 s). Until they pass half full after 2.5 s, the
        // upward push is clamped at y 0, so 12 s leaves the submarine between 7 and 40 m down.
        Program.Command("wait 12");
        float deep = SubmarineControl.deep;
        Assert.InRange(deep, -40f, -7f);
        Assert.False(SubmarineControl.Under);
        Assert.True(SubmarineControl.Oxygen < 10f);
        Assert.Equal(Mathf.Abs(deep).ToString("###0"), Text(Find<UI>().DeepText));
        // The needle turns 300° per 1000 m from 35°: at 20 m down it reads 35 − 6 = 29°, checked
        // to one decimal.
        Assert.Equal(35f + 300 * deep / 1000, Find<UI>().DeepStrelka.transform.eulerAngles.z, 1);
        Assert.True(Find<UI>().Water.GetComponent<Renderer>().material.color.b < 1f);
        Assert.True(PlayerPrefs.GetFloat("RecordDeep") > 7f);

        // BlowOn clears Flood. Each tick then removes a hundredth of the tanks and spends air for
        // it, and this stops when the tanks or the air are empty.
        Program.Command("VerticalMove.BlowOn");
        WaitUntil(() => SubmarineControl.deep == 0 && SubmarineControl.Under, 30);
        Assert.False(VerticalMove.Flood);
        // Ten more seconds at the surface are expected to refill the air to at least OxygenMax.
        Program.Command("wait 10");
        Assert.True(SubmarineControl.Oxygen >= SubmarineControl.OxygenMax);
    }

    [Fact]
    public void DepthAndAirAlarms()
    {
        // Air 3 starts with 50 of air, against 10 at level 1 in LevelTables.
        PlayerPrefs.SetInt("Air", 3);
        var control = Dive(0);
        Program.Command("VerticalMove.FloodOn");
        // The pressure warning is expected past 60 m before the depth siren, which follows below
        // 75 m.
        WaitUntil(() => SubmarineControl.deep < -60, 60);
        Assert.True(control.Pressure.activeSelf);
        Assert.False(control.DeepSiren.activeSelf);
        // The particle object is expected to follow the submarine's y, matched to whole metres.
        Assert.Equal(Submarine().position.y, Find<UI>().Particle.transform.position.y, 0);
        WaitUntil(() => control.DeepSiren.activeSelf, 10);
        Assert.True(SubmarineControl.deep < -75);
        Assert.False(control.AirSiren.activeSelf);

        // Held at 80 m with only 12 of air, the air siren comes within 2 s, then the oxygen death
        // within 40 s.
        HoldAt(-80f);
        SubmarineControl.Oxygen = 12f;
        WaitUntil(() => control.AirSiren.activeSelf, 2);
        WaitUntil(() => control.DeathOxygenSound.activeSelf && control.textOxygen.activeSelf, 40);
    }

    [Fact]
    public void DieselChargesNearTheSurfaceOnly()
    {
        Dive(0);
        var ui = Find<UI>();
        Program.Command("UI.EngineOn");
        // Two seconds of engine lower the battery, so there is room for the diesel to charge it.
        Program.Command("wait 2");
        Program.Command("UI.EngineOff");
        float battery = SubmarineControl.Battery;
        Program.Command("UI.PowerOn");
        Program.Command("wait 1");
        Assert.True(SubmarineControl.Battery > battery);
        Assert.True(SubmarineControl.Fuel < 4f);
        // 136 is the bar width the test takes as full; burning fuel must shrink it.
        Assert.True(ui.FuelBar.GetComponent<RectTransform>().sizeDelta.x < 136f);

        // Deep down the diesel stops, and it can't be started again there.
        Program.Command("VerticalMove.FloodOn");
        // Under is true at the surface and turns false once submerged, so this waits for the dive.
        WaitUntil(() => !SubmarineControl.Under, 20);
        Program.Command("wait 0.1");
        Assert.False(SubmarineControl.Power);
        Program.Command("UI.PowerOn");
        Program.Command("wait 0.1");
        Assert.False(SubmarineControl.Power);
        Assert.False(ui.PowerOnButton.GetComponent<UnityEngine.UI.Button>().interactable);
    }

    [Fact]
    public void StirlingBurnsBothFuelsAlsoDeep()
    {
        // Power 4 has PowerOutput 0.12 and PowerInput 0.15 in LevelTables and shows the Stirling
        // panel.
        PlayerPrefs.SetInt("Power", 4);
        Dive(0);
        Assert.True(Find<UIUpdate>().StirlingPanel.activeSelf);
        HoldAt(-30f);
        SubmarineControl.Battery = 1f;
        Program.Command("UI.PowerOn");
        Program.Command("wait 1");
        Assert.True(SubmarineControl.Power);
        // Per second, 20 × 0.12 = 2.4 is added to the battery, and 20 × 0.15 = 3 is taken from
        // OxygenFuel, starting at 42, and from Fuel, starting at 4.
        Assert.Equal(1f + 20 * 0.12f, SubmarineControl.Battery, 2);
        Assert.Equal(42f - 20 * 0.15f, SubmarineControl.OxygenFuel, 2);
        Assert.Equal(4f - 20 * 0.15f, SubmarineControl.Fuel, 2);
        Assert.InRange(Find<UI>().OxygenFuelBar.GetComponent<RectTransform>().sizeDelta.x, 125f, 135f);

        // The fuel runs out first, and the engine stops.
        Program.Command("wait 1");
        // Fuel is left at 1, less than the 3 another second needs, while OxygenFuel still holds
        // 39.
        Assert.False(SubmarineControl.Power);
    }

    [Fact]
    public void ReactorHeatsChargesAndCools()
    {
        PlayerPrefs.SetInt("Power", 6);
        var control = Dive(0);
        // At Power 6 the reactor's stop control is shown.
        Assert.True(Find<UIUpdate>().RectorStop.activeSelf);
        SubmarineControl.Battery = 0f;
        // Reactor1K is the same object as UI.ReactorColorValue, as the dive builder sets both
        // fields to it.
        Program.Command("slide SubmarineControl.Reactor1K 0.5");
        Program.Command("wait 20");
        Assert.InRange(SubmarineControl.Temperature, 400f, 500f);
        Assert.True(SubmarineControl.ReactorPower > 0 && SubmarineControl.Battery > 0 && SubmarineControl.NuclearFuel < 100);
        Assert.Equal(SubmarineControl.Temperature.ToString("##0") + "C", Text(Find<UI>().TemperatureUI));
        Assert.False(control.ReactorAvar);

        Program.Command("SubmarineControl.StopReactor");
        float heat = SubmarineControl.Temperature;
        Program.Command("wait 5");
        // Stopped, the reactor loses 100 degrees in 5 s, which is 1 per tick, matched to the
        // nearest degree.
        Assert.Equal(heat - 100, SubmarineControl.Temperature, 0);
    }

    [Fact]
    public void HotReactorFailsAndKills()
    {
        PlayerPrefs.SetInt("Power", 5);
        var control = Dive(0);
        Program.Command("slide SubmarineControl.Reactor1K 1");
        // At full slider with Power 5, failure is allowed up to 300 s to arrive.
        WaitUntil(() => control.ReactorAvar, 300);
        Assert.True(control.ReactorPar.activeSelf);
        Program.Command("wait 1.1");
        Assert.True(control.ReactorSiren.activeSelf);
        // ReactorSignal is read one second apart and must have changed, so it blinks once the
        // siren is on.
        bool signal = control.ReactorSignal.activeSelf;
        Program.Command("wait 1");
        Assert.NotEqual(signal, control.ReactorSignal.activeSelf);
        WaitUntil(() => control.textReactor.activeSelf, 100);
        Assert.True(SubmarineControl.Temperature > 1000);
        Assert.True(control.EndPanel.activeSelf);
    }

    [Fact]
    public void RegenerationMakesAirUntilTheBatteryIsLow()
    {
        PlayerPrefs.SetInt("Regenerat", 1);
        Dive(0);
        HoldAt(-30f);
        Program.Command("wait 5");
        // Five seconds underwater bring the air below 9 from its start of 10.
        Assert.True(SubmarineControl.Oxygen < 9f);
        Program.Command("UI.RegenOn");
        Program.Command("wait 0.2");
        Assert.True(SubmarineControl.Oxygen > 9.9f);
        Assert.True(SubmarineControl.Battery < 4f);
        Program.Command("wait 3");
        Assert.False(SubmarineControl.Regen);
        // Regeneration switches itself off once it has drained the battery below 0.1.
        Assert.True(SubmarineControl.Battery < 0.1f);
    }

    [Fact]
    public void PumpEmptiesTheTanksUntilTheBatteryIsLow()
    {
        PlayerPrefs.SetInt("Pump", 1);
        Dive(0);
        HoldAt(-30f);
        Program.Command("UI.PumpOn");
        Program.Command("wait 1");
        // The level 1 pump takes 0.008 m3 a tick, so 5 − 20 × 0.008 = 4.84 after a second. It
        // draws 0.015 a tick, so the battery goes from 4 to 4 − 0.3 = 3.7.
        Assert.Equal(5f - 20 * 0.008f, VerticalMove.Ballast, 2);
        Assert.Equal(4f - 20 * 0.015f, SubmarineControl.Battery, 2);
        Program.Command("wait 15");
        Assert.False(SubmarineControl.Pump);
        // The pump stops with the battery, and the lighter tanks have lifted the submarine above
        // 30 m.
        Assert.True(SubmarineControl.deep > -30f);
    }

    [Fact]
    public void DeathEndsTheRunWithOneHalvedPayout()
    {
        var control = Dive(0);
        Program.Command("UI.EngineOn");
        Program.Command("wait 5");
        Program.Command("touch");
        Assert.True(control.textScala.activeSelf && control.EndPanel.activeSelf && control.DeathMineSound.activeSelf);
        // With timeScale 0, Wait adds no game time and runs no timer, so the run stays frozen.
        Assert.Equal(0f, Time.timeScale);
        // The payout is half the distance in hundredths of a km, plus 1: after 0.1 km it is 1 +
        // (int)(0.1 × 100 × 0.5) = 6.
        int pay = 1 + (int)(SubmarineControl.Distance * 100 * 0.5f);
        Assert.Equal(pay, PlayerPrefs.GetInt("Money"));
        Assert.Equal(pay, PlayerPrefs.GetInt("DistanceRecord"));

        // Another death pays nothing more.
        Program.Command("SubmarineControl.DeathMine");
        Program.Command("SubmarineControl.DeathDeep");
        // Called directly after the first death, the other deaths leave Money unchanged and don't
        // show the mine text.
        Assert.Equal(pay, PlayerPrefs.GetInt("Money"));
        Assert.False(control.textMine.activeSelf);
    }

    [Fact]
    public void DepthModePaysHalfTheRecordDepthToARunEndedAlive()
    {
        var control = Dive(1);
        HoldAt(-41.5f);
        Program.Command("wait 0.2");
        Program.Command("SubmarineControl.EndParametrs");
        // Depth mode records 41.5 m as 41 and pays half of it in whole numbers, so 20.
        Assert.Equal(20, PlayerPrefs.GetInt("Money"));
        Assert.Equal(41, PlayerPrefs.GetInt("DeepRecord"));
        Assert.True(control.OtherDeep.activeSelf);
        Assert.False(control.OtherNormal.activeSelf);

        // Lost in depth mode, a run pays nothing.
        EngineLoop.Boot(0);
        // Boot(0) has cleared every object, kept ones too, and reset timeScale to 1 before this
        // dive.
        control = Dive(1);
        Program.Command("wait 0.2");
        Program.Command("SubmarineControl.DeathMine");
        Assert.True(control.textMine.activeSelf && control.ImageMine.activeSelf);
        // Money stays at the 20 earned above.
        Assert.Equal(20, PlayerPrefs.GetInt("Money"));
        Assert.False(control.OtherDeep.activeSelf);
    }

    [Fact]
    public void TooDeepKills()
    {
        // Air 3 starts with 50 of air, as in DepthAndAirAlarms.
        PlayerPrefs.SetInt("Air", 3);
        var control = Dive(0);
        Program.Command("VerticalMove.FloodOn");
        WaitUntil(() => control.textDeep.activeSelf, 60);
        Assert.True(control.DeathDeepSound.activeSelf);
        Assert.True(SubmarineControl.deep < -100);
    }

    [Fact]
    public void AverageDepthCountsEachSecondOnce()
    {
        // 10 s at the surface, then 10 s at 36 m with the engine on.
        var control = Dive(0);
        Program.Command("wait 9.4");
        HoldAt(-36f);
        Program.Command("UI.EngineOn");
        Program.Command("wait 10");
        Program.Command("SubmarineControl.EndParametrs");
        // The average of 10 s at 0 m and 10 s at 36 m is 18, so the payout factor is 1 + √18 / 3 ≈
        // 2.41.
        Assert.Equal("18", Text(control.textAverageDeep));
        Assert.Equal(1 + (int)(SubmarineControl.Distance * 100 * (1 + Mathf.Sqrt(18f) / 3)), PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void FinishPausesPast100Km()
    {
        var control = Dive(0);
        // Set just past 100 km; one tick within 0.1 s is enough to show the finish and pause.
        SubmarineControl.Distance = 100.01f;
        Program.Command("wait 0.1");
        Assert.True(control.FinishPanel.activeSelf && control.FinishPanel2.activeSelf && control.FinishSound.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PauseRestartAndReturn()
    {
        var control = Dive(0);
        Program.Command("SubmarineControl.SetPause true");
        Program.Command("VerticalMove.FloodOn");
        Program.Command("wait 10");
        // VerticalMove.Move runs only from its timer, and Wait runs no timer while timeScale is 0,
        // so flooding during the pause changes nothing.
        Assert.Equal(0f, SubmarineControl.deep);
        Assert.Equal(0f, VerticalMove.Ballast);

        Program.Command("SubmarineControl.LoadLevel");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(control.Load.activeSelf);
        Program.Command("wait 2.1");
        // The reload destroys this control, and the engine's == treats a destroyed object as null.
        Assert.True(control == null);
        Assert.Equal(2, PlayerPrefs.GetInt("PlaingGame"));

        Program.Command("SubmarineControl.LoadLevelAngar");
        Assert.True(Find<MenuStartScript>().PanelOff1.activeSelf);
        Dive(0);
        Program.Command("UI.LoadLevel");
        Assert.True(Find<MenuStartScript>().PanelOn1.activeSelf);
    }

    [Fact]
    public void MusicAndSoundSwitchesLast()
    {
        var control = Dive(0);
        Program.Command("SubmarineControl.MusicOff");
        Program.Command("SubmarineControl.SoundOff");
        Assert.False(control.MusicAll.activeSelf || control.Sound.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("Sound"));

        // The next dive starts with them off.
        Program.Command("SubmarineControl.LoadLevel");
        Program.Command("wait 2.1");
        control = Find<SubmarineControl>();
        Assert.False(control.Music.activeSelf || control.Sound.activeSelf);
        Assert.True(control.MusicYes.activeSelf && control.SoundYes.activeSelf);
        Program.Command("SubmarineControl.MusicOn");
        Program.Command("SubmarineControl.SoundOn");
        Assert.True(control.MusicAll.activeSelf && control.Sound.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void ScaryTrackPast650m()
    {
        // Korpus 5 gives MaxDeep 700, so 660 m stays above that limit.
        PlayerPrefs.SetInt("Korpus", 5);
        var control = Dive(0);
        HoldAt(-660f);
        Program.Command("wait 0.1");
        Assert.True(control.musicscary.activeSelf);
        Assert.False(control.music1.activeSelf || control.music2.activeSelf || control.music3.activeSelf);
        HoldAt(-100f);
        Program.Command("wait 0.1");
        Assert.False(control.musicscary.activeSelf);
        Assert.True(control.music1.activeSelf || control.music2.activeSelf || control.music3.activeSelf);
    }

    static int AdsShown()
    {
        int shown = 0;
        for (int i = 0; i < 100; i++)
        {
            // InterstitialAd.Show prints a line ending in "shown", so each call's log tells
            // whether an ad appeared.
            if (Log("Ads.ShowAds").Contains("shown")) shown++;
        }
        return shown;
    }

    [Fact]
    public void AdsShowAboutOneCallInFour()
    {
        Dive(0);
        // At about one call in four, 100 calls give 25 on average; 10 to 40 leaves room for
        // chance.
        Assert.InRange(AdsShown(), 10, 40);
    }

    [Fact]
    public void NoAdsAfterAPurchase()
    {
        // Buy1 is called on the hangar's NewShop before the dive, and none of the 100 calls may
        // show an ad after it.
        Find<NewShop>().Buy1();
        Dive(0);
        Assert.Equal(0, AdsShown());
    }
}
