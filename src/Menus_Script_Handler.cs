/*
 * Runs the main menu and level selection: it switches screens and music, unlocks level buttons
 * from the "unlockLevel" preference, and records the chosen level in "Selected_level" before
 * loading the game scene. Purchases go through handlerIAPItem with this object as the listener,
 * and the results come back through PurchaseSuccessful or PurchaseFailed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ConsoliDLL;


public class Menus_Script_Handler : MonoBehaviour , IGSSInAppPurchases
{

	public GameObject PlayButton;
    public GameObject inAppSheet;
    public GameObject RemoveAdsButton;
    public GameObject loadingScreenObject;
    public GameObject main_menu_screen;
    public GameObject level_selection;
    public GameObject unlockAllButton;
    public GameObject restore;
    public GameObject[] level;
    /// <summary>
    /// Number of unlocked levels; levelCheck clamps it to the number of level buttons.
    /// </summary>
    public int playerPrefUnlockValue;

    private Color aplhaValue;
    private Image img;

	public soundManagerGamePlay soundManagerGamePlayhandler;
    public GameObject MMSound;
    public GameObject LsSound;
    public AudioSource ButtonClick;

    public GameObject RateusDialoge; 
    //Settings
    public GameObject Setting;
    public GameObject aboutus;

    public GameObject lockImage;

    /// <summary>
    /// Hides the remove-ads button when the "RemoveAds" preference is 1.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 1)
        {
            RemoveAdsButton.SetActive(false);
        }
    }

	// Use this for initialization
	void Start ()
    {
        // Resets the time scale to 1 so the menu runs at normal speed, whatever value it held
        // before.
        Time.timeScale = 1f;
        ConsoliGSSUtills.showBanner();
        soundManagerGamePlayhandler.PlayMainMenuMusic();
    }

    

    /// <summary>
    /// Shows the loading screen; PlayLevel starts the scene load right after starting this, and
    /// nothing follows the two-second wait.
    /// </summary>
    IEnumerator loadScreenDisplay()
    {
        loadingScreenObject.SetActive(true);
        yield return new WaitForSeconds(2f);
     	
    }

    void Update()
    {
        // Escape only acts while the main menu screen is showing, not the level selection.
        if (Input.GetKeyDown(KeyCode.Escape) && main_menu_screen.activeSelf)
        {
            ConsoliGSSUtills.showExitAd();
        }
    }



    public void rateUSButton()
    {
        RateusDialoge.SetActive(true);
    }
    
    //Setting -- Settings off
    public void SettingClicked()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        Setting.SetActive(true);
    }
    public void SettingClickedOff()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        Setting.SetActive(false);
    }


    public void AboutUsOff()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        aboutus.SetActive(false);
    }
    public void AboutUsClicked()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        aboutus.SetActive(true);
    }


    //Inapp Button
    public void PurchaseSuccessful(string Id)
    {
        if (Id.Equals("com.pelvedor.airplaneflight.police.transport.games.removeads"))
        {
            RemoveAdsButton.SetActive(false);
            Debug.Log("remove ads succees");
            ConsoliGSSUtills.removeAds();
            ConsoliGSSUtills.logScreen("Remove Ads Inapp");
        }
        if (Id.Equals("com.pelvedor.airplaneflight.police.transport.games.unlockall"))
        {
            Debug.Log("unlock trucks succees");
            ConsoliGSSUtills.logScreen("unlock all Inapp");

            // The loop runs i = 1, 2, 3, setting the keys unLockTruck1 to unLockTruck3 to 1.
            for (int i = 1; i < 4; i++)
            {
                PlayerPrefs.SetInt("unLockTruck" + i, 1);
            }
            lockImage.SetActive(false);

        }


    }




    public void RemoveAdsButtonPressed()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        handlerIAPItem("com.pelvedor.airplaneflight.police.transport.games.removeads");
       
    }


    public void UnlockAllButtonPressed()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        handlerIAPItem("com.pelvedor.airplaneflight.police.transport.games.unlockall");
        
    }
    public void PurchaseFailed(string sku)
    {
       
    }

    /// <summary>
    /// Passes this object as the listener, so the purchase result arrives in PurchaseSuccessful or
    /// PurchaseFailed.
    /// </summary>
    public void handlerIAPItem(string id)
    {

        GSSInAppPurchases.PurchaseItem(id, this);
        
    }



    //all other buttons
    public void playButton()
    {
        // Swaps to the level selection music and screen, then runs levelCheck so the unlocked
        // buttons are ready.
        soundManagerGamePlayhandler.playButtonClickedSound();

        soundManagerGamePlayhandler.MainMenuMusic.Stop();
        soundManagerGamePlayhandler.PlaySelectionScreenMusic();
        main_menu_screen.SetActive(false);
        level_selection.SetActive(true);
        inLevelSelection = true;
        level_selection_initaliztion();

    }
	
	public void RestoreButtonClick()
    {
       
    }


    public void level_selection_initaliztion()
    {
        
        print("i was here");
        Time.timeScale = 1f;

        if (PlayerPrefs.GetInt("unlockLevel") >= level.Length)
        {
           
        }
        
              
        levelCheck();


    }

    public void levelCheck()
    {

        // The default of 1 keeps the first level open when the key has never been set; for
        // example, unlockLevel 15 with 12 buttons is clamped to 12.
        playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel", 1);


        if (playerPrefUnlockValue > level.Length)
        {
            playerPrefUnlockValue = level.Length;
        }
            for (int i = 0; i < playerPrefUnlockValue; i++)
            {
            // Child 0 is the lock image, hidden on unlocked buttons; buttons past the count keep
            // their scene state.
            level[i].GetComponent<Button>().interactable = true;
            level[i].transform.GetChild(0).GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Every level loads the same "Level1" scene; LevelsArchitecture reads the stored
    /// Selected_level to decide what to set up.
    /// </summary>
    public void PlayLevel(int levelNumber)
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        StartCoroutine(loadScreenDisplay());
        PlayerPrefs.SetInt("Selected_level", levelNumber);
        Application.LoadLevel("Level1");
    }

    public bool inLevelSelection;
    /// <summary>
    /// Reverses playButton's screen and music switch.
    /// </summary>
    public void backButton()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        soundManagerGamePlayhandler.PlayMainMenuMusic();
        soundManagerGamePlayhandler.StopSelectionScreenMusic();
        main_menu_screen.SetActive(true);
        level_selection.SetActive(false);
        inLevelSelection = false;

    }

    public void Privacy()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        Application.OpenURL("http://www.studio-site.example/privacypolicy.html");
    }

}
