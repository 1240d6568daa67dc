/*
 * Holds one AudioSource for each music track or effect and starts or stops it when asked; playGp
 * and StopSelectionScreenMusic are the only methods that stop one. Each scene fills only some of
 * the fields: Main_Menu sets the menu, selection and click sources, and Level1 sets the gameplay,
 * click, fail and complete ones. A method whose source is left null throws NullReferenceException.
 */
using UnityEngine;

/// <summary>
/// Plays the menu and gameplay music and the one-shot sounds, each from its own AudioSource.
/// </summary>
public class soundManagerGamePlay : MonoBehaviour
{
    public AudioSource MainMenuMusic;
    public AudioSource SelectionScreenMusic;
    public AudioSource GamePlayMusic;
    public AudioSource ButtonClickedSound;
    public AudioSource LevelFailSound;
    public AudioSource LevelCompleteSound;

    public void playGp(bool play)
    {
        if (play)
        {
            GamePlayMusic.Play();
        }
        else
        {
            GamePlayMusic.Stop();
        }
    }

    public void playButtonClickedSound()
    {
        ButtonClickedSound.Play();
    }

    public void playLevelFail()
    {
        LevelFailSound.Play();
    }

    public void playLevelComplete()
    {
        LevelCompleteSound.Play();
    }

    public void PlayMainMenuMusic()
    {
        MainMenuMusic.Play();
    }

    public void PlaySelectionScreenMusic()
    {
        SelectionScreenMusic.Play();
    }

    public void StopSelectionScreenMusic()
    {
        SelectionScreenMusic.Stop();
    }
}
