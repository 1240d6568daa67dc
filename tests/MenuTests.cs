/*
 * Starts the menu scene through Play with chosen PlayerPrefs and checks its screens, music, ads
 * and saved values after clicks and the back key. Each Start clears PlayerPrefs and the log first,
 * so logged lines and saved values come only from the current run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    /// <summary>
    /// Product ids handed to PurchaseSuccessful to take the paid path without the store.
    /// </summary>
    const string RemoveAdsId = "com.pelvedor.airplaneflight.police.transport.games.removeads";
    const string UnlockAllId = "com.pelvedor.airplaneflight.police.transport.games.unlockall";

    [Fact]
    public void M1_OpenMenu_RunsTimeShowsBannerPlaysMusic_HidesRemoveAdsOnceRemoved()
    {
        // Slowed before Start, so the check below shows the menu putting time back to 1.
        Time.timeScale = 0.0001f;
        Start();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Logged("ad: banner"));
        Assert.True(Playing("MainMenuMusic"));
        Assert.True(Active("RemoveAds"));

        // A second Start with RemoveAds saved as 1: the button is hidden and, since the log was
        // cleared, no banner line is logged.
        Start(("RemoveAds", 1));
        Assert.False(Active("RemoveAds"));
        Assert.False(Logged("ad: banner"));
    }

    [Fact]
    public void M2_Panels_OpenAndCloseWithClickSound_RateUsAndPrivacy()
    {
        Start();
        Run("click Settings");
        Assert.True(Active("SettingsPanel"));
        Assert.True(Logged("sound plays: ButtonClick"));
        Run("click SettingsClose", "click AboutUs");
        Assert.False(Active("SettingsPanel"));
        Assert.True(Active("AboutUsPanel"));
        Run("click AboutUsClose", "click RateUs", "click Privacy");
        Assert.False(Active("AboutUsPanel"));
        Assert.True(Active("RateUsDialog"));
        Assert.True(Logged("URL opened: http://www.studio-site.example/privacypolicy.html"));
    }

    [Fact]
    public void M3_LevelSelection_UnlocksUpToUnlockLevel_BackReturns()
    {
        Start(("unlockLevel", 3));
        Run("click Play");
        Assert.True(Active("LevelSelection"));
        Assert.False(Active("MainMenuScreen"));
        Assert.True(Playing("SelectionScreenMusic"));
        Assert.False(Playing("MainMenuMusic"));
        // All 17 level buttons: those up to unlockLevel can be tapped, and the rest show the lock
        // image in their first child.
        for (int n = 1; n <= 17; n++)
        {
            var level = Obj("Level" + n);
            Assert.Equal(n <= 3, level.GetComponent<Button>().interactable);
            Assert.Equal(n > 3, level.transform.GetChild(0).GetComponent<Image>().enabled);
        }
        Run("click Back");
        Assert.True(Active("MainMenuScreen"));
        Assert.False(Active("LevelSelection"));
        Assert.True(Playing("MainMenuMusic"));
        Assert.False(Playing("SelectionScreenMusic"));
    }

    [Fact]
    public void M4_StartLevel_SavesLevelShowsLoadingAndLoadsLevel1_LockedCannotBeTapped()
    {
        Start(("unlockLevel", 2));
        var loading = Obj("LoadingScreen");
        Run("click Play", "click Level3");
        // Tapping the locked Level3 leaves the menu scene loaded.
        Assert.Equal("Main_Menu", Application.loadedLevelName);
        Run("click Level2");
        Assert.Equal(2, PlayerPrefs.GetInt("Selected_level"));
        Assert.True(loading.activeSelf);
        // Level 2 is saved as Selected_level, yet the scene loaded is Level1.
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void M5_Purchases_StoreAnswersUnpaid_PaidPathRemovesAdsAndUnlocksAll()
    {
        Start();
        // Without a store reply, neither purchase is applied.
        Run("click RemoveAds", "click UnlockAll");
        Assert.True(Active("RemoveAds"));
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal(0, PlayerPrefs.GetInt("unLockTruck1"));

        var menu = Obj("Menu").GetComponent<Menus_Script_Handler>();
        menu.PurchaseSuccessful(RemoveAdsId);
        menu.PurchaseSuccessful(UnlockAllId);
        Assert.False(Active("RemoveAds"));
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        // Unlock all sets trucks 1 to 3 and leaves truck 0 at 0.
        Assert.Equal(new[] { 0, 1, 1, 1 }, new[] { 0, 1, 2, 3 }.Select(i => PlayerPrefs.GetInt("unLockTruck" + i)));
        Assert.False(Active("LockImage"));
    }

    [Fact]
    public void M6_BackKey_ShowsExitAdOnMenuScreenOnly()
    {
        Start();
        Run("key escape");
        Assert.True(Logged("ad: exit"));
        // Cleared so that only the escape pressed after Play is tested.
        Engine.log.Clear();
        Run("click Play", "key escape");
        Assert.False(Logged("ad: exit"));
    }
}
