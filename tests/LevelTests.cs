/*
 * Plays the level scenes through Play's host commands and checks, by object name, what a player
 * would see: active objects, sounds, log lines, PlayerPrefs and Time.timeScale. Each test starts
 * from cleared PlayerPrefs and a cleared log, either with Level.Start, just as the menu loads the
 * level, or with Level.Started, which also waits 4 s, clicks OK and waits 2 s. Waits add up within
 * a test, so each check's time is the sum of the waits before it, counted from load or from OK.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class LevelTests
{
    /// <summary>
    /// True while the named object's Rigidbody is kinematic, which these tests read as the truck
    /// being held still.
    /// </summary>
    static bool Kinematic(string name) => Obj(name).GetComponent<Rigidbody>().isKinematic;

    static string TimerText => Obj("TimerText").GetComponent<Text>().text;

    [Fact]
    public void G1_LevelSetup_RigSpawnPropsParkingCountdownIntroMusic_ObjectiveAfter4s()
    {
        var gp = Level.Start(1);
        var la = LevelsArchitecture.gsh;
        Assert.True(Active("Level1"));
        Assert.False(Active("Level2"));
        Assert.Equal(Obj("PlayerSpawn").transform.position, Obj("Policeman").transform.position);
        Assert.Equal(la.truckspawn.position, Obj("Truck").transform.position);
        Assert.True(Active("ThirdPersonCamera") && Active("ThirdPersonControls"));
        Assert.Single(gp.LevelProps, p => p.activeSelf);
        Assert.True(Active("Parking1"));
        // The 3.9 s wait and then the 0.1 s wait bracket the 4 s mark: before it the intro camera,
        // music, arrow and full 70 s timer are up with no dialog or Pause button; at 4 s the
        // dialog opens.
        Run("wait 3.9");
        Assert.Equal(Obj("Parking1").transform, Obj("Arrow").GetComponent<Arrowm>().target);
        Assert.Equal(70, gp.GetComponent<TimeScript>().TimerVal);
        Assert.True(Active("StartCamAnim"));
        Assert.True(Playing("GamePlayMusic"));
        Assert.False(Active("ObjectiveDialog") || Active("Pause"));
        Run("wait 0.1");
        Assert.True(Active("ObjectiveDialog"));
        Assert.StartsWith("Hey Cadet!", Obj("ObjectiveText").GetComponent<Text>().text);
        Run("wait 1");
        Assert.True(Active("Pause") && Active("Horn") && Active("TimeBar"));
    }

    [Fact]
    public void G2_ObjectiveOk_StartsPlay_ButtonsBackAfter2s_Gp2HiddenOnLevel4_CameraTrackedAfter1s()
    {
        var gp = Level.Start(4);
        // OK comes at 5 s, and the later waits count from it: the camera is picked up 1 s after
        // it, and the buttons return 2 s after it.
        Run("wait 5", "click OK");
        Assert.False(Active("ObjectiveDialog") || Active("StartCamAnim"));
        Assert.False(gp.GetComponent<TimeScript>().Stop);
        Assert.False(Kinematic("Truck"));
        Run("wait 1");
        Assert.Equal(Obj("RcMainCam"), gp.Rcc_maincamera);
        Assert.True(gp.isCameraGet);
        Run("wait 1");
        Assert.True(Active("Pause") && Active("Camera"));
        // On level 4 Reset stays hidden when Pause and Camera return.
        Assert.False(Active("Reset"));
        Assert.True(gp.lts.limitTill_now);
    }

    [Fact]
    public void G3_PolicemanAtDoor_FadesThenHandsTheTruckOver()
    {
        Level.Started(1);
        Run("enter Policeman Door");
        Assert.True(Active("FadeToBlack"));
        Assert.False(Obj("Door").GetComponent<BoxCollider>().enabled);
        Run("wait 2");
        Assert.True(Obj("Truck").GetComponent<RCC_CarControllerV3>().canControl);
        Assert.True(Active("RcMainCam") && Active("RccCanvas"));
        Assert.False(Active("Policeman") || Active("ThirdPersonCamera") || Active("ThirdPersonControls") || Active("Door"));
    }

    [Fact]
    public void G4_Parking_BarDrains_IntermediateSpotShowsObjectiveAndNext_LastSpotCompletes()
    {
        var gp = Level.Started(1);
        Run("enter Truck Parking1", "wait 1");
        Assert.True(Active("ParkingBar"));
        // One second after entering, the fill lies between 0.3 and 0.6; by 2.1 s the spot is done
        // and the bar is gone.
        Assert.InRange(Obj("InnerParking").GetComponent<Image>().fillAmount, 0.3f, 0.6f);
        Run("wait 1.1");
        Assert.False(Active("Parking1") || Active("ParkingBar"));
        Assert.Equal(LevelsArchitecture.gsh.middleparking, Obj("ObjectiveText").GetComponent<Text>().text);
        Assert.True(gp.GetComponent<TimeScript>().Stop);
        Assert.True(Active("Parking2"));
        Assert.Equal(Obj("Parking2").transform, Obj("Arrow").GetComponent<Arrowm>().target);
        // Parking2 is the last spot: 2.1 s after entering it, the end camera replaces the driving
        // one, and 2 s later the complete panel opens.
        Run("click OK", "enter Truck Parking2", "wait 2.1");
        Assert.True(Active("EndCamera"));
        Assert.False(Active("RcMainCam") || Active("Pause"));
        Run("wait 2");
        Assert.True(Active("LevelCompletePanel"));
    }

    [Fact]
    public void G5_LevelComplete_XpUnlockPanelSoundAdsSlowTime_NextLoadsNextLevel()
    {
        var gp = Level.Started(1, ("XP", 1000));
        // The test flag sets off completion; its results are in by 1.9 s while timeScale is still
        // 1, and by 2.1 s time is slowed to 0.0001.
        gp.level_complete_test = true;
        Run("wait 1.9");
        // 1000 saved XP plus 500 for the completed level.
        Assert.Equal(1500, PlayerPrefs.GetInt("XP"));
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(Active("LevelCompletePanel"));
        Assert.False(Active("Pause"));
        Assert.True(Playing("LevelCompleteSound") && !Playing("GamePlayMusic"));
        Assert.True(Logged("vibrate") && Logged("analytics: Level Complete") && Logged("ad: interstitial 2"));
        Assert.Equal(1f, Time.timeScale);
        Run("wait 0.2");
        Assert.Equal(0.0001f, Time.timeScale);
        Run("click Next", "wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("Selected_level"));
        Assert.True(Active("Level2"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void G6_LevelFail_AtCountdownZero_RestartReloads_HomeGoesToMenuWithAd()
    {
        var gp = Level.Started(1);
        // The 70 s countdown starts at OK and Level.Started has waited 2 s past it, so 67.9 s more
        // makes 69.9 s, still short, and 0.1 s more reaches 70.
        Run("wait 67.9");
        Assert.False(Active("LevelFailPanel"));
        Run("wait 0.1");
        Assert.True(Active("LevelFailPanel"));
        Assert.True(Playing("LevelFailSound") && Logged("vibrate") && Logged("analytics: Level Fail") && Logged("ad: interstitial 2"));
        Run("click Restart", "wait 0.1");
        // Restart reloads the level, so the static handler is a new instance, and the fail flag
        // below is set on that new one.
        Assert.NotSame(gp, Gameplay_Script_Handler.gbs);
        Assert.True(Active("Level1"));
        Gameplay_Script_Handler.gbs.level_fail_test = true;
        Run("wait 0.1", "click Home");
        Assert.Equal("Main_Menu", Application.loadedLevelName);
        // Home logs interstitial 1, while the fail itself logged interstitial 2.
        Assert.True(Logged("ad: interstitial 1"));
    }

    [Fact]
    public void G7_Countdown_TicksEachSecond_AsMinutesSecondsOrPlainSeconds()
    {
        var gp = Level.Start(1);
        var timer = gp.GetComponent<TimeScript>();
        // Within 0.98 s of OK the countdown has already dropped from 70 to 69, shown as minutes
        // and seconds.
        Run("wait 4", "click OK", "wait 0.98");
        Assert.Equal("01:09", TimerText);
        timer.mm_ss = false;
        Run("wait 1");
        // With mm_ss off, the next tick shows plain seconds.
        Assert.Equal("68", TimerText);
    }

    [Fact]
    public void G8_PauseAndResume_FreezeAndRestoreEverything()
    {
        var gp = Level.Started(1);
        var camera = Obj("RcMainCam").transform;
        camera.localPosition = new Vector3(1, 2, 3);
        Run("wait 0.1", "click Pause");
        Assert.True(Kinematic("Truck"));
        Assert.All(gp.audio, listener => Assert.False(listener.enabled));
        Assert.False(Playing("GamePlayMusic"));
        Assert.False(Active("Pause") || Active("Reset") || Active("Camera"));
        Assert.True(Active("PauseDialog"));
        Assert.True(Logged("ad: interstitial 3"));
        // Pause slows time to 0.0000001, not the 0.0001 used after a level completes.
        Assert.Equal(0.0000001f, Time.timeScale);
        // Moved while paused; Resume must put back the position from before the pause, with y
        // allowed up to 0.001 over 2.
        camera.localPosition = new Vector3(9, 9, 9);
        Run("click Resume");
        Assert.False(Kinematic("Truck"));
        Assert.All(gp.audio, listener => Assert.True(listener.enabled));
        Assert.True(Playing("GamePlayMusic"));
        Assert.True(Active("Pause") && Active("Reset") && Active("Camera"));
        Assert.False(Active("PauseDialog"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, camera.localPosition.x);
        Assert.InRange(camera.localPosition.y, 2, 2.001f);
    }

    [Fact]
    public void G8_BackKey_Pauses_NotOnTheEndScreens()
    {
        var gp = Level.Started(1);
        Run("key escape");
        Assert.True(Active("PauseDialog"));
        Assert.Equal(0.0000001f, Time.timeScale);
        // Not over the fail or complete screen.
        Run("click Resume");
        // Once the fail panel is up, escape no longer opens the pause dialog.
        gp.level_fail_test = true;
        Run("wait 0.1", "key escape");
        Assert.False(Active("PauseDialog"));
    }

    [Fact]
    public void G9_CameraButton_CyclesMainSecondThirdMain()
    {
        Level.Started(1);
        foreach (var view in new[] { "SecondCamera", "ThirdCamera", "MainCamera" })
        {
            Run("click Camera");
            // FindAll over the three views must give exactly the expected one, so the other two
            // are checked inactive too.
            Assert.Equal(new[] { view }, Array.FindAll(new[] { "MainCamera", "SecondCamera", "ThirdCamera" }, Active));
        }
    }

    [Fact]
    public void G10_ResetStandsTheTruckUpright_HornSounds()
    {
        Level.Started(1);
        var truck = Obj("Truck").transform;
        truck.eulerAngles = new Vector3(30, 90, 170);
        Run("click Reset", "click Horn");
        // Reset clears the tilt on x and the roll on z and keeps the 90 degree heading.
        Assert.Equal(new Vector3(0, 90, 0), truck.eulerAngles);
        Assert.True(Playing("HornSound"));
    }

    [Fact]
    public void G11_DayLight_TurnsAfterOkAndDelay_BrightensTo90DegreesThenDims()
    {
        var light = Level.Start(1).lts.directionalLight;
        float Angle() => light.transform.eulerAngles.x;
        float Intensity() => light.GetComponent<Light>().intensity;
        Run("wait 5", "click OK", "wait 1.9");
        // 1.9 s after OK the light's x is 10; a second later it has turned past 10 and its
        // intensity is above 0.5.
        Assert.Equal(10, Angle());
        Run("wait 1");
        float angle = Angle(), intensity = Intensity();
        Assert.True(angle > 10 && intensity > 0.5f);
        Run("wait 1");
        Assert.True(Angle() > angle && Intensity() > intensity);
        Run("wait 15");
        // 18.9 s after OK, x is read between 90 and 180, and the light has started to dim.
        Assert.InRange(Angle(), 90, 180);
        intensity = Intensity();
        Run("wait 1");
        Assert.True(Intensity() < intensity);
        // Past 90 degrees Unity reports x falling back below 90: the light keeps dimming.
        light.transform.eulerAngles = new Vector3(80, 180, 180);
        intensity = Intensity();
        Run("wait 1");
        Assert.True(Intensity() < intensity);
    }

    [Fact]
    public void G12_TruckSideBar_TakesTheSelectedColour()
    {
        foreach (int selected in new[] { 0, 1, 2 })
        {
            Level.Start(1, ("TruckSelected", selected));
            var body = Obj("Body");
            Run("wait 0.1");
            // Same reference, not just an equal value: slot 4 of the body's materials must be the
            // very material that TruckSelected 0, 1 or 2 picks.
            Assert.Same(body.GetComponent<SideBarColorChange>().colors[selected], body.GetComponent<Renderer>().materials[4]);
        }
    }

    [Fact]
    public void G13_TruckEnteringSnowTrigger_StartsSnow()
    {
        Level.Started(1);
        Assert.False(Active("Snow"));
        Run("enter Truck SnowTrigger");
        Assert.True(Active("Snow"));
    }

    [Fact]
    public void G14_Wheels_TurnWithRpm_OrAtSetRateOnWaypointsUntilStopped()
    {
        Level.Started(1);
        var wheel = Obj("Wheel1");
        Run("enter Truck SnowTrigger");
        float parked = wheel.transform.eulerAngles.x;
        // Entering the snow trigger leaves the wheel at a nonzero angle, and a further second
        // without waypoints leaves it unchanged.
        Assert.NotEqual(0, parked);
        Run("wait 1");
        Assert.Equal(parked, wheel.transform.eulerAngles.x);
        var tire = wheel.GetComponent<TireRotation>();
        tire.OnWayPoint = true;
        Run("wait 0.1");
        // On waypoints the wheel turns 90 degrees in 0.1 s; the modulo matches the 0 to 360 range
        // that the stub Transform wraps angles into, checked to 2 decimals.
        Assert.Equal((parked + 90) % 360, wheel.transform.eulerAngles.x, 2);
        tire.StopWayPoint();
        Run("wait 0.1");
        Assert.Equal((parked + 90) % 360, wheel.transform.eulerAngles.x, 2);
    }

    [Fact]
    public void G15_GuideArrow_FacesTheCurrentParking()
    {
        Level.Start(1);
        Run("wait 0.1");
        Vector3 to = Obj("Parking1").transform.position - Obj("Arrow").transform.position;
        // The arrow's yaw must equal the bearing atan2(x, z) from the arrow to Parking1 in
        // degrees, to 3 decimals.
        Assert.Equal(Math.Atan2(to.x, to.z) * 180 / Math.PI, Obj("Arrow").transform.eulerAngles.y, 3);
    }

    [Fact]
    public void CompleteAndFail_ExcludeEachOther()
    {
        var gp = Level.Started(1);
        gp.level_complete_test = true;
        Run("wait 0.1");
        gp.level_fail_test = true;
        Run("wait 0.1");
        // Completion came first, so the later fail flag must neither open the fail panel nor play
        // its sound.
        Assert.False(Active("LevelFailPanel") || Playing("LevelFailSound"));
        Assert.True(Active("LevelCompletePanel"));
    }

    [Fact]
    public void Complete_UnlocksOnlyFromTheNewestLevel()
    {
        var gp = Level.Started(1, ("unlockLevel", 3));
        gp.level_complete_test = true;
        Run("wait 0.1");
        // Completing level 1 leaves a saved unlockLevel of 3 as it is and gives 500 XP from none.
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
        Assert.Equal(500, PlayerPrefs.GetInt("XP"));
    }

    [Fact]
    public void Next_AfterLevel17_GoesToTheMenu()
    {
        var gp = Level.Started(17);
        gp.level_complete_test = true;
        Run("wait 0.1", "click Next");
        Assert.Equal("Main_Menu", Application.loadedLevelName);
    }

    [Fact]
    public void Countdown_FrozenWhileInGameObjectiveShows()
    {
        var gp = Level.Started(1);
        // Parking1 completes 2.1 s after entering and brings up its objective dialog; the
        // countdown is then read twice, 3 s apart.
        Run("enter Truck Parking1", "wait 2.1");
        Assert.True(Active("ObjectiveDialog"));
        string shown = TimerText;
        float left = gp.GetComponent<TimeScript>().TimerVal;
        Run("wait 3");
        Assert.Equal(left, gp.GetComponent<TimeScript>().TimerVal);
        Assert.Equal(shown, TimerText);
        Run("click OK", "wait 1");
        // One second after OK, exactly one tick has come off the frozen value.
        Assert.Equal(left - 1, gp.GetComponent<TimeScript>().TimerVal);
    }
}
