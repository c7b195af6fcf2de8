/*
 * Settings drop-down that toggles sound and its on/off icons, restores store purchases, asks for a
 * rating and opens the leaderboard. When the player is not authenticated, it offers a sign-in
 * dialog instead of the leaderboard. OnEnable refreshes the icons from the audio manager's mute
 * state, and OnDisable resets the drop-down.
 */
using AlleTro;
using UnityEngine;

public class DropDownView : View 
{
    [Header("Propiedades de DropDownView")]
    public UISprite soundOnSprite;
    public UISprite soundOffSprite;
    
    public DropDown dropDown;
    
    public override void OnDisable()
    {
        base.OnDisable();
        
        dropDown.Reset(); 
    }

    public override void OnEnable()
    {
        base.OnEnable();

        SwitchAudioSprites();
    }
    
    /// <summary>
    /// Flips the saved 0/1 IsAudioEnabled flag, passes the matching value to the audio manager and
    /// saves, then redraws the icons from AudioMute rather than from the flag.
    /// </summary>
    public void SwitchAudio()
    {
        if (GameDataSingleton.GetInstance.IsAudioEnabled == 0)
        {
            GameDataSingleton.GetInstance.audioManager.SwitchOnOffMusic(false, true);
            GameDataSingleton.GetInstance.IsAudioEnabled = 1;
        }
         else
         {
             GameDataSingleton.GetInstance.audioManager.SwitchOnOffMusic(true, true);
            GameDataSingleton.GetInstance.IsAudioEnabled = 0;
         }

        GameDataSingleton.GetInstance.SaveData();
        SwitchAudioSprites();
    }
    private void SwitchAudioSprites()
    {
        // Exactly one of the two icons is active at any time.
        if (GameDataSingleton.GetInstance.audioManager.AudioMute)
        {
            soundOnSprite.gameObject.SetActive(false);
            soundOffSprite.gameObject.SetActive(true);
        }
        else
        {
            soundOnSprite.gameObject.SetActive(true);
            soundOffSprite.gameObject.SetActive(false);
        }
    }

    public void RestorePurchases()
    {
        // Does nothing off mobile, or until the bridge is connected and the store has loaded.
        if(AppEventHandler.isiOSorAndroid && Bridge.IsConnected && Bridge.IsStoreLoaded)
        {
            Bridge.restorePurchases();
        }
    }
    
    public void RateUs()
    {
        if(AppEventHandler.isiOSorAndroid)
        {
            UniRate.Instance.RateIfNetworkAvailable();
        }
    }
    public void ShowLeaderBoards()
    {
        if (GameDataSingleton.GetInstance.GameCenterAuth)
        {
            AlleTro.Bridge.showLeaderboard(AppEventHandler.LeaderboardId);
        }
        else
        {
            Dialog activedDialog = Dialog.Create("Leaderboard", "You are not logged in Google Play to see the leaderboards. Do you want to login now?", "Yes", "No");
            activedDialog.OnComplete += OnDialogComplete;
        }
    }

    private void OnDialogComplete(bool result)
    {
        // On Yes, resets the connection-attempt counter and sets ShouldShowLeaderboard before
        // starting sign-in; on No nothing changes.
        if (result == true)
        {
            GameDataSingleton.GetInstance.PlayerConnectionAttemps = 0;

            GameDataSingleton.GetInstance.ShouldShowLeaderboard = true;
            AlleTro.Bridge.initGameCenterManager();
        }
    }
}
