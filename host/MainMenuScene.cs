// The Main_Menu scene: the menu screen, level selection, panels, dialogs and the sound manager,
// wired as the scene wires them.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

static class MainMenuScene
{
    /// <summary>
    /// Registered as build index 1, so this is the scene Program.Start loads first.
    /// </summary>
    public static void Build()
    {
        var menu = Obj("Menu").AddComponent<Menus_Script_Handler>();
        var sounds = Obj("SoundManager").AddComponent<soundManagerGamePlay>();
        sounds.MainMenuMusic = Sound("MainMenuMusic", sounds.gameObject);
        sounds.SelectionScreenMusic = Sound("SelectionScreenMusic", sounds.gameObject);
        sounds.ButtonClickedSound = Sound("ButtonClick", sounds.gameObject);
        // The menu handler gets the same SoundManager component whose sources are filled above.
        menu.soundManagerGamePlayhandler = sounds;

        var canvas = Obj("Canvas");
        var screen = menu.main_menu_screen = Obj("MainMenuScreen", canvas);
        Button("Play", screen, menu.playButton);
        Button("Settings", screen, menu.SettingClicked);
        Button("AboutUs", screen, menu.AboutUsClicked);
        Button("RateUs", screen, menu.rateUSButton);
        Button("Privacy", screen, menu.Privacy);
        menu.RemoveAdsButton = Button("RemoveAds", screen, menu.RemoveAdsButtonPressed);
        Button("UnlockAll", screen, menu.UnlockAllButtonPressed);
        Button("Restore", screen, menu.RestoreButtonClick);

        menu.level_selection = Obj("LevelSelection", canvas, false);
        menu.level = new GameObject[17];
        for (int i = 0; i < 17; i++)
        {
            // A fresh local on each pass lets each lambda keep its own level number. If the
            // lambdas closed over the loop variable i instead, every button would see i's final
            // value, 17.
            int number = i + 1;
            menu.level[i] = Button("Level" + number, menu.level_selection, () => menu.PlayLevel(number));
            // Every level button starts locked, and the host's click reports it as locked and does
            // nothing until interactable is set.
            menu.level[i].GetComponent<Button>().interactable = false;
            // Each level button holds a Lock image as a child.
            Obj("Lock", menu.level[i]).Add<Image>();
        }
        Button("Back", menu.level_selection, menu.backButton);

        menu.Setting = Obj("SettingsPanel", canvas, false);
        Button("SettingsClose", menu.Setting, menu.SettingClickedOff);
        menu.aboutus = Obj("AboutUsPanel", canvas, false);
        Button("AboutUsClose", menu.aboutus, menu.AboutUsOff);
        // The rate dialog and the loading screen get no buttons here.
        menu.RateusDialoge = Obj("RateUsDialog", canvas, false);
        menu.loadingScreenObject = Obj("LoadingScreen", canvas, false);
        // LockImage starts active, unlike the other panels.
        menu.lockImage = Obj("LockImage", canvas);
        menu.lockImage.Add<Image>();
    }
}
