/*
 * Score-and-coins game logic built on GamePlayLogic. EnableLogic posts the reset notification,
 * turns input on and runs countDown, which chains through starting into playing. The first input
 * then starts the clock, and each frame while playing the score is recomputed from the time played
 * and shown with the coin count. The player-death notification moves to loseGame, which disables
 * input, updates the stored game counters, unlocks achievements, saves and starts the score-view
 * coroutine. DisableLogic zeroes the run and returns to nogame.
 */
using UnityEngine;

using AlleTro;


public class ProjectChapas_GPLogic : GamePlayLogic 
{
    private int currentScore, currentCoins;
    
    [SpaceAttribute(30)]
    [RangeAttribute(1, 10)]
    public int timeBetweenAddPoints;
    
    private bool canAddPoints;
       
    protected override void Awake () 
    {
        base.Awake();
        
        // These two listeners are added in Awake and removed only in OnDestroy, so coins and
        // deaths are heard across enable and disable.
        NotificationCenter.defaultCenter.addListener(PlayerDead, NotificationTypes.onplayerdie);
        
        NotificationCenter.defaultCenter.addListener(OnCoinPicked, NotificationTypes.oncoinpicked);
        
        // False until the first input starts the clock.
        canAddPoints = false;
    }
    
    /// <summary>
    /// Overrides Start with an empty body and no base call, so the base Start does not run.
    /// </summary>
    protected override void Start () 
    {
        
	}
	
	protected override void Update () 
    {
        switch(currentLevelState)
        {
            case LevelState.playing:
                
                // playingTime is measured from startingTime, which OnInputDone resets on the first
                // input; until then AddPoints leaves the score untouched.
                playingTime = (Time.timeSinceLevelLoad - startingTime);
        
                AddPoints();
                
                gamePlayView.scorePoint.text = currentScore.ToString();
                gamePlayView.coinsPicked.text = currentCoins.ToString();
                
                break;
            
        }
	}
    
    public override void DisableLogic()
    {
        base.DisableLogic();   
        
        currentScore = 0;
        currentCoins = 0;
        
        canAddPoints = false;
        
        // varBool tells listeners of the reset notification whether gameplay is being disabled
        // (false) or enabled (true).
        OnResetGamePlay.varBool = false;
        
        NotificationCenter.defaultCenter.postNotification(OnResetGamePlay);

        inputController.enabled = false;
        
        Action(LevelState.nogame);
    }
    
    public override void EnableLogic()
    {
        base.EnableLogic();
        
        OnResetGamePlay.varBool = true;
        
        NotificationCenter.defaultCenter.postNotification(OnResetGamePlay);
        
        // This listener is removed in OnDisable, not in DisableLogic.
        NotificationCenter.defaultCenter.addListener(OnInputDone, NotificationTypes.oninputdone);
       
        inputController.enabled = true;
                
        Action(LevelState.countDown);
    }
    
    
    
    /// <summary>
    /// Returns countDown whatever the current state.
    /// </summary>
    public override LevelState Next()
    {
        return LevelState.countDown;
    }

    public override void Action(LevelState nextState)
    {
        // The state is set before the switch, so the nested calls below leave the last one in
        // place: countDown, then starting, then playing.
        currentLevelState = nextState;
        
        switch(nextState)
        {
            case LevelState.countDown:

                NotificationCenter.defaultCenter.postNotification(OnCountDownStarted);
                
                Action(LevelState.starting);
                break;
            
            case LevelState.pause:
                
                NotificationCenter.defaultCenter.postNotification(OnPauseLevel);
           
                break;
                
            case LevelState.starting:
                
                // Switching to playing before posting OnStartLevel means listeners already see the
                // playing state.
                Action(LevelState.playing);
                
                NotificationCenter.defaultCenter.postNotification(OnStartLevel);
                break;
                
            case LevelState.playing:
                //Action per update
                break;

            case LevelState.loseGame:
                
                inputController.enabled = false;
                
                GameDataSingleton.GetInstance.TotalGamesPlayed++;
                
                // Each counter grows only while its reward is not yet available; ScoreView turns
                // the reward on when the counter reaches its multiple and resets the counter when
                // the reward is claimed.
                if(GameDataSingleton.GetInstance.CanRecieveFreeCoins == 0)
                    GameDataSingleton.GetInstance.GamesPlayedAfterFreeCoins++;
                
                if(GameDataSingleton.GetInstance.CanSeeNewVideo == 0)
                    GameDataSingleton.GetInstance.GamesPlayedAfterVideo++;
                
                CheckForUnlockAchievements();
                
                SaveData();
                
                // The score view coroutine starts only after the data it reads, such as LastScore
                // and LastGameCoins, has been saved.
                StartCoroutine(ShowScoreView());
                break;
            // Any state without a case, nogame included, is stored as nogame.
            default:
                currentLevelState = LevelState.nogame;
                break;
        }
    }

    /// <summary>
    /// With an interval of 1, the score is the whole seconds played. Otherwise one point is added
    /// each time the whole seconds reach a multiple of the interval: with interval 3, 3.0 gives 1
    /// and 6.0 gives 2.
    /// </summary>
    private void AddPoints()
    {   
        //Sumar puntos cada 1 segundo
        if(timeBetweenAddPoints == 1)
        {
            if(canAddPoints)
            {
                currentScore = (int)(playingTime);
            }
        }
        else if(canAddPoints)
        {
            currentScore = (int)(playingTime) / timeBetweenAddPoints;
        }
                
    }

    
    private void PlayerDead(Notification note)
    {
		Action(LevelState.loseGame);
    }
    
    private void OnInputDone(Notification note)
    {
        // Only the first input after canAddPoints was cleared, in Awake or DisableLogic, restarts
        // the clock; later inputs change nothing.
        if(!canAddPoints)
        {
            startingTime = Time.timeSinceLevelLoad;
			
            canAddPoints = true;
        
        }
    }
    
    private void OnCoinPicked(Notification note)
    {
        currentCoins++;
    }
        
    private void PlayerTouchScreen(Notification note)
    {
        currentScore++;
        
        gamePlayView.scorePoint.text = "Score: " + currentScore.ToString();
    }
    
    private void SaveData()
    {
        GameDataSingleton.GetInstance.LastScore = currentScore;
        
        // The best score is reported to the leaderboard only when it is beaten and the player is
        // authenticated.
        if(currentScore > GameDataSingleton.GetInstance.BestScore)
        {
            GameDataSingleton.GetInstance.BestScore = currentScore;
            
            if(GameDataSingleton.GetInstance.GameCenterAuth)
            {
                Debug.Log("Report Score");
                
                Bridge.reportScore(GameDataSingleton.GetInstance.BestScore, AppEventHandler.LeaderboardId);
            }
        }
        
        // TotalCoins accumulates across runs while LastGameCoins keeps this run's count, which
        // ScoreView shows separately as "(previous) + last".
        GameDataSingleton.GetInstance.TotalCoins += currentCoins;
        
        GameDataSingleton.GetInstance.LastGameCoins = currentCoins;
        
        GameDataSingleton.GetInstance.SaveData();

        
    }
    
    void OnDisable()
    {
        NotificationCenter.defaultCenter.removeListener(OnInputDone, NotificationTypes.oninputdone);
    }
    
    void OnDestroy()
    {
        NotificationCenter.defaultCenter.removeListener(PlayerDead, NotificationTypes.onplayerdie);
        
        NotificationCenter.defaultCenter.removeListener(OnCoinPicked, NotificationTypes.oncoinpicked);
    }
    
    private void CheckForUnlockAchievements()
    {                
        // Thresholds are strict: 6, 11 and 16 coins, then scores of 41 and 61. Each flag is set
        // when its threshold is met, and saved with the run's data.
        if(!GameDataSingleton.GetInstance.Achievement00 && currentCoins > 5)
        {
            GameDataSingleton.GetInstance.Achievement00 = true;
            // The flag is set whether or not the player is authenticated, so an achievement met
            // while signed out is not reported by this method on a later run.
            if(GameDataSingleton.GetInstance.GameCenterAuth)
                Bridge.UnlockAchievement(AppEventHandler.Achievements[0]);
        }
        
        if(!GameDataSingleton.GetInstance.Achievement01 && currentCoins > 10)
        {
            GameDataSingleton.GetInstance.Achievement01 = true;
            if(GameDataSingleton.GetInstance.GameCenterAuth)
                Bridge.UnlockAchievement(AppEventHandler.Achievements[1]);
        }
        
        if(!GameDataSingleton.GetInstance.Achievement02 && currentCoins > 15)
        {
            GameDataSingleton.GetInstance.Achievement02 = true;
            if(GameDataSingleton.GetInstance.GameCenterAuth)
                Bridge.UnlockAchievement(AppEventHandler.Achievements[2]);
        }
        
        if(!GameDataSingleton.GetInstance.Achievement03 && currentScore > 40)
        {
            GameDataSingleton.GetInstance.Achievement03 = true;
            if(GameDataSingleton.GetInstance.GameCenterAuth)
                Bridge.UnlockAchievement(AppEventHandler.Achievements[3]);
        }
        
        if(!GameDataSingleton.GetInstance.Achievement04 && currentScore > 60)
        {
            GameDataSingleton.GetInstance.Achievement04 = true;
            if(GameDataSingleton.GetInstance.GameCenterAuth)
                Bridge.UnlockAchievement(AppEventHandler.Achievements[4]);
        }
        
        
    }

}
