/*
 * Results screen shown after a run. Each time it is enabled it fills the best, last and total-coin
 * labels and may show an interstitial ad. It also works out from the game counters in
 * GameDataSingleton whether the free-coins gift and the rewarded-video button are available.
 * Claiming either reward resets its counter, adds coins and saves; Escape opens a quit dialog and
 * ShareMedia shares the last score.
 */
using System;
using UnityEngine;

public class ScoreView : View
{
    [Header("Propiedades de Score View")]
    public UILabel bestScore;
    public UILabel lastScore;
    public UILabel totalCoins;

    [Header("Audio de adquirir monedas")]
    public AudioClip grantCoinsAudio;

    [Header("Free Coins")]
    public UILabel currentGamesLabel;
    public UISprite freeCoinsBlackButton;
    public UISprite freeCoinsArrowSprite;
    public UISprite freeCoinsButton;
    public UISprite freeCoinsGiftSprite;
    public int amountOfFreeCoins;
    public int gamesToEnableFreecoins;

    [Header("Incentivated Video Coins")]
    public int amountOfIncentCoins;
    public int gamesToNewVideo;
    public int randomRangeToNewVideo;
    public UIButton incentVideoButton;
    public TweenScale tweenWhenEnable;

    [Header("Share media")]
    public string mediaCaption;
    public string[] mediaMessage00;
    public string[] mediaMessage01;
    
    public int gamesBetweenAds;
    /// <summary>
    /// Holds TotalGamesPlayed as of the last enable, so re-enabling the view without a new game
    /// shows no second ad.
    /// </summary>
    private int currentGamesPlayed;

    protected override void Awake()
    {
        base.Awake();

        GameDataSingleton.GetInstance.scoreView = this;
        currentGamesPlayed = 0;
    }
    public override void OnDisable()
    {
        base.OnDisable();

		if(AppEventHandler.isiOSorAndroid)
		{
        	AppEventHandler.FecthAd();
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();

        bestScore.text = string.Empty;

        lastScore.text = string.Empty;

        bestScore.text = GameDataSingleton.GetInstance.BestScore.ToString();
        lastScore.text = GameDataSingleton.GetInstance.LastScore.ToString();

        // Shows the previous total and this run's coins separately: TotalCoins 120 with
        // LastGameCoins 20 gives "(100) + 20".
        totalCoins.text = "(" + (GameDataSingleton.GetInstance.TotalCoins - GameDataSingleton.GetInstance.LastGameCoins).ToString() + ") + " + GameDataSingleton.GetInstance.LastGameCoins.ToString();

        CalculateIfFreeCoins();
        CalculateIfNewVideo();

        // An ad shows on every gamesBetweenAds-th game, e.g. games 3, 6 and 9 with a value of 3.
        // It shows only when the total changed since the last enable and ads are not removed. The
        // value must be nonzero once a game has been played, since the modulo would throw.
        if (currentGamesPlayed != GameDataSingleton.GetInstance.TotalGamesPlayed && GameDataSingleton.GetInstance.TotalGamesPlayed > 0 && GameDataSingleton.GetInstance.TotalGamesPlayed % gamesBetweenAds == 0 && GameDataSingleton.GetInstance.AreAdsRemoved == 0)
        {
            AlleTro.Bridge.showHZInterstitialAd("score-menu");
        }
        currentGamesPlayed = GameDataSingleton.GetInstance.TotalGamesPlayed;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            AlleTro.Dialog activedDialog = AlleTro.Dialog.Create("Quit", "Are you sure you want to quit app?", "Yes", "No");
            activedDialog.OnComplete += OnQuitDialogComplete;
        }
    }
    private void GrantFreeCoins(int amount)
    {
        GameDataSingleton.GetInstance.TotalCoins += amount;
        // LastGameCoins is unchanged, so granted coins land in the bracketed part: "(100) + 20"
        // plus 50 becomes "(150) + 20".
        totalCoins.text = "(" + (GameDataSingleton.GetInstance.TotalCoins - GameDataSingleton.GetInstance.LastGameCoins).ToString() + ") + " + GameDataSingleton.GetInstance.LastGameCoins.ToString();

        GameDataSingleton.GetInstance.SaveData();
    }

    private void CalculateIfFreeCoins()
    {
        // The counter grows only while CanRecieveFreeCoins is 0, so it stops at
        // gamesToEnableFreecoins. For example, 3 games of 5 shows "3/5", and at 5 the remainder 0
        // turns the gift on. gamesToEnableFreecoins must be nonzero.
        int currentGamesForFreeCoin = GameDataSingleton.GetInstance.GamesPlayedAfterFreeCoins % gamesToEnableFreecoins;

        currentGamesLabel.text = (currentGamesForFreeCoin).ToString() + "/" + gamesToEnableFreecoins.ToString();

        // A counter of 0, as on a first run or right after claiming, leaves the sprites in their
        // current state.
        if (GameDataSingleton.GetInstance.GamesPlayedAfterFreeCoins > 0)
        {
            if ((currentGamesForFreeCoin) == 0)
            {
                GameDataSingleton.GetInstance.CanRecieveFreeCoins = 1;
            }

            ChangeFreeCoinsSpritesState((GameDataSingleton.GetInstance.CanRecieveFreeCoins == 1) ? true : false);
        }
    }
    private void ChangeFreeCoinsSpritesState(bool canRecieve)
    {
        currentGamesLabel.gameObject.SetActive(!canRecieve);
        freeCoinsBlackButton.gameObject.SetActive(!canRecieve);
        freeCoinsArrowSprite.gameObject.SetActive(!canRecieve);
        freeCoinsButton.gameObject.SetActive(canRecieve);
        freeCoinsGiftSprite.gameObject.SetActive(canRecieve);
    }
    public void TryGrantFreeCoins()
    {
        GameDataSingleton.GetInstance.CanRecieveFreeCoins = 0;
        GameDataSingleton.GetInstance.GamesPlayedAfterFreeCoins = 0;

        GameDataSingleton.GetInstance.audioManager.Play(grantCoinsAudio, Vector3.zero, false);

        ChangeFreeCoinsSpritesState(false);
        GrantFreeCoins(amountOfFreeCoins);
    }

    private void CalculateIfNewVideo()
    {
        // Works like the free-coins check but with no progress label, and with gamesToNewVideo as
        // the period, which must also be nonzero.
        int currentGamesForVideo = GameDataSingleton.GetInstance.GamesPlayedAfterVideo % gamesToNewVideo;

        if (GameDataSingleton.GetInstance.GamesPlayedAfterVideo > 0)
        {
            if ((currentGamesForVideo) == 0)
            {
                GameDataSingleton.GetInstance.CanSeeNewVideo = 1;
            }

            ChangeIncentspritesState((GameDataSingleton.GetInstance.CanSeeNewVideo == 1) ? true : false);
        }
    }

    private void ChangeIncentspritesState(bool canSee)
    {
        if (canSee)
        {
            incentVideoButton.defaultColor = Color.white;
            incentVideoButton.enabled = true;
            tweenWhenEnable.enabled = true;
        }
        else
        {
            // The scale is set back to one because disabling the tween leaves the button at
            // whatever scale it had reached.
            incentVideoButton.transform.localScale = Vector3.one;
            incentVideoButton.defaultColor = Color.grey;
            incentVideoButton.enabled = false;
            tweenWhenEnable.enabled = false;
        }
    }

    public void TryIncentivatedFreeCoins()
    {
		// On mobile this only shows the rewarded ad, or a message when none is available, and
		// grants no coins here. On other platforms the reward is granted at once.
		if (AppEventHandler.isiOSorAndroid)
		{
			if (AlleTro.Bridge.isAvailableHZIncentivizedAd("free-coins") == true)
			{
				AlleTro.Bridge.showHZIncentivizedAd("free-coins");
			}
			else
			{
				AlleTro.Message.Create("No videos available", "We are currently out of videos to show you. Please try again later");
			}
		}
		else
		{
			IncentivatedFreeCoins ();
		}
    }

    public void IncentivatedFreeCoins()
    {
        GameDataSingleton.GetInstance.CanSeeNewVideo = 0;
        GameDataSingleton.GetInstance.GamesPlayedAfterVideo = 0;

        GrantFreeCoins(amountOfIncentCoins);
        GameDataSingleton.GetInstance.audioManager.Play(grantCoinsAudio, Vector3.zero, false);

        ChangeIncentspritesState(false);
    }
	
	public void ShareMedia()
    {
		int index = UnityEngine.Random.Range(0, mediaMessage00.Length);
		// The same index picks the text before and after the last score, so mediaMessage01 needs
		// at least as many entries as mediaMessage00.
		AlleTro.Bridge.startShareIntent(string.Empty, mediaMessage00[index] + GameDataSingleton.GetInstance.LastScore.ToString() + mediaMessage01[index]);
	}
	
	private void OnQuitDialogComplete(bool result)
    {
        if (result == true) {
            Application.Quit();
        }
    }
}
