/*
 * Sets up a persistent startup object that registers in-app products, sign-in and ad callbacks
 * with the native Bridge, then loads the Game scene. Purchase, restore and billing results from
 * the Bridge lead to OnProcessingPurchasedProduct or UpdateStoreData, which bring the
 * GameDataSingleton ownership flags in line with the store through shopView. Sign-in callbacks
 * record the auth state, replay achievements and reconcile the best score with the leaderboard. Ad
 * display callbacks pause the audio listener while an ad is on screen and grant coins when a
 * rewarded video completes. Most state lives in GameDataSingleton, which is saved on quit and
 * after auth and score changes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AlleTro;

/// <summary>
/// Awake registers everything with the Bridge and Start uses the platform flag that Awake sets;
/// Unity runs Awake before Start on the same object, which this order relies on.
/// </summary>
public class AppEventHandler : MonoBehaviour
{
	public static string bundleId = "com.Submarine.Arrow.GoUp";


	/// <summary>
	/// Used both to request the player's stored score in OnGameCenterAuth and to report a higher
	/// local best in OnScoreLoaded.
	/// </summary>
	public static readonly string LeaderboardId = "YOUR_LEADERBOARD_ID";
    /// <summary>
    /// Order matters: OnGameCenterAuth maps the flags Achievement00 to Achievement04 onto indices 0
    /// to 4 of this array, so reordering entries sends a different ID for each flag.
    /// </summary>
    public static readonly string[] Achievements = { "achievement_the_diamond_finder", "achievement_the_diamond_collector", "achievement_the_diamond_king",
	"achievement_submarine_arrow_newbie", "achievement_submarine_arrow_guru"};
				

	public const string gameName = "Arrow Submarine";

	/// <summary>
	/// Product IDs are built by appending a suffix at compile time, so RemoveAds becomes
	/// "com.submarine.arrow.goup.removeads" and Character07 becomes
	/// "com.submarine.arrow.goup.character07".
	/// </summary>
	public const string baseID = "com.submarine.arrow.goup";

	public const string RemoveAds = baseID + ".removeads";
	public const string UnlockAll = baseID +".unlockall";
	/// <summary>
	/// The two-digit suffix of each CharacterNN ID matches the number passed to UnlockCharacter and
	/// RefundCharacter, from 1 for Character01 to 11 for Character11.
	/// </summary>
	public const string Character01 = baseID +".character01";
	public const string Character02 = baseID +".character02";
	public const string Character03 = baseID +".character03";
	public const string Character04 = baseID +".character04";
	public const string Character05 = baseID +".character05";
	public const string Character06 = baseID +".character06";
	public const string Character07 = baseID +".character07";
	public const string Character08 = baseID +".character08";
	public const string Character09 = baseID +".character09";
	public const string Character10 = baseID +".character10";
	public const string Character11 = baseID +".character11";

	/// <summary>
	/// Set in Awake and read in Start; it stays false in the editor and on desktop players, so the
	/// ad network setup in Start is skipped there.
	/// </summary>
	public static bool isiOSorAndroid = false ;

	/// <summary>
	/// Caps how many launches try to start sign-in while the player has never been authenticated;
	/// see the check in InitAndroid.
	/// </summary>
	private int maxConnectionAttemps = 3;

	private static Dictionary<string, int> products;

	/// <summary>
	/// Order matters: sign-in listeners are attached first, then all thirteen product IDs are
	/// registered before purchase events are subscribed and the store is loaded.
	/// </summary>
	void Awake()
	{
		Application.targetFrameRate = 60;

		InitAndroid();
		// Computed after InitAndroid, so the sign-in setup runs on every platform, not just on
		// phones.
		isiOSorAndroid = Application.platform == RuntimePlatform.IPhonePlayer ||  Application.platform == RuntimePlatform.Android;

		//init inapp purchases ids

		AlleTro.Bridge.addProduct(RemoveAds);
		AlleTro.Bridge.addProduct(UnlockAll);
		AlleTro.Bridge.addProduct(Character01);
		AlleTro.Bridge.addProduct(Character02);
		AlleTro.Bridge.addProduct(Character03);
		AlleTro.Bridge.addProduct(Character04);
		AlleTro.Bridge.addProduct(Character05);
		AlleTro.Bridge.addProduct(Character06);
		AlleTro.Bridge.addProduct(Character07);
		AlleTro.Bridge.addProduct(Character08);
		AlleTro.Bridge.addProduct(Character09);
		AlleTro.Bridge.addProduct(Character10);
		AlleTro.Bridge.addProduct(Character11);
		// Each Bridge event is first enabled with addEventListener and then bound to a C# handler;
		// the purchase handlers are bound before SubscribeInAppPurchases starts delivering
		// results.
		AlleTro.Bridge.addEventListener(AlleTro.Bridge.ProductPurchased);
		AlleTro.Bridge.addEventListener(AlleTro.Bridge.ProductConsumed);
		AlleTro.Bridge.OnProductConsumed += OnProductConsumed;
		AlleTro.Bridge.OnTransactionComplete += OnTransactionComplete;
		AlleTro.Bridge.OnRestoreComplete += OnRestoreComplete;
		AlleTro.Bridge.SubscribeInAppPurchases();



		// OnBillingConnected removes itself on its first call, so the product details request it
		// makes happens only once for this registration.
		AlleTro.Bridge.addEventListener(AlleTro.Bridge.BillingSetupFinished);
		AlleTro.Bridge.OnBillingConnected += OnBillingConnected;
		AlleTro.Bridge.loadStore();
		
		// Without this, the scene change in Start would destroy this component while the Bridge
		// events still hold references to its handlers.
		DontDestroyOnLoad(this.gameObject);

	}


		
	/// <summary>
	/// Ad listeners are attached only on mobile, but ads are fetched, the Game scene is requested
	/// and audio is started on every platform.
	/// </summary>
	void Start(){
		if(AppEventHandler.isiOSorAndroid){
			// Automatic fetching is turned off, so ads are only loaded when FecthAd is called,
			// here and from any other caller of that public method.
			AlleTro.Bridge.startHeyzapAds("YOUR_HEYZAP_PUBLISHER_ID",AlleTro.Bridge.FlagDisableAutomaticFetching);
			// Both the interstitial and the rewarded listener are enabled; each has its own
			// delegate bound below.
			AlleTro.Bridge.setDisplayListenerHeyzapAds(AlleTro.Bridge.InterstitialAdDisplayListenerHeyzap);
			AlleTro.Bridge.setDisplayListenerHeyzapAds(AlleTro.Bridge.IncentivizedAdDisplayListenerHeyzap);
			AlleTro.Bridge.InterstitialAdDisplayListenerDelegate += this.InterstitialAdDisplayListener;
			AlleTro.Bridge.IncentivizedAdDisplayListenerDelegate += this.IncentivizedAdDisplayListener;

		}

		AppEventHandler.FecthAd ();
		Application.LoadLevel("Game");
		CheckInitAudio();
	}

	/// <summary>
	/// Runs unconditionally from Awake on every platform. The handlers are bound before the
	/// connection checks, so a sign-in result that arrives later still reaches OnGameCenterAuth.
	/// </summary>
	private void InitAndroid(){
		AlleTro.Bridge.EnableImmersiveMode();
		AlleTro.Bridge.addEventListener(AlleTro.Bridge.GameCenterPlayerAuthenticated);
		AlleTro.Bridge.OnGameCenterAuth += OnGameCenterAuth;
		AlleTro.Bridge.addEventListener(AlleTro.Bridge.PlayerDisconnected);
		AlleTro.Bridge.OnPlayerDisconnected += OnPlayerDisconnected;
		AlleTro.Bridge.addEventListener(AlleTro.Bridge.GameCenterLeaderboardScoreLoaded);
		AlleTro.Bridge.OnScoreLoaded += OnScoreLoaded;

		// A player who is already signed in is treated as a successful sign-in right away, which
		// also replays achievements and requests the leaderboard score.
		if (AlleTro.Bridge.IsPlayerConnected) {
			this.OnGameCenterAuth (true);
		}

		// Sign-in starts if it ever succeeded before, or while fewer than three attempts are
		// stored. For example, with auth false, stored counts 0, 1 and 2 each start sign-in and
		// become 1, 2 and 3; at 3 it is skipped. The counter also grows when auth is true.
		if ((GameDataSingleton.GetInstance.GameCenterAuth == true)
		    || (GameDataSingleton.GetInstance.PlayerConnectionAttemps < this.maxConnectionAttemps)) {
			GameDataSingleton.GetInstance.PlayerConnectionAttemps += 1;
		
			//init game center manager
			AlleTro.Bridge.initGameCenterManager();
		}

	}
	/// <summary>
	/// A stored IsAudioEnabled of 0 goes through SwitchOnOffMusic(true, true). Any other value
	/// starts music only if SourceMusicBegan is still false, and that flag is set before PlayMusic
	/// so later calls do not start it again.
	/// </summary>
	private void CheckInitAudio(){
		// Load Audio
		
		if(GameDataSingleton.GetInstance.IsAudioEnabled==0){
			GameDataSingleton.GetInstance.audioManager.SwitchOnOffMusic(true,true);
		}else if(GameDataSingleton.GetInstance.audioManager.SourceMusicBegan==false){
			GameDataSingleton.GetInstance.audioManager.SourceMusicBegan=true;
			GameDataSingleton.GetInstance.audioManager.PlayMusic(true);
		}
		
	}

	/// <summary>
	/// Persists GameDataSingleton when the app quits, in addition to the saves made after auth and
	/// score changes.
	/// </summary>
	void OnApplicationQuit()
	{
		GameDataSingleton.GetInstance.SaveData ();
	}

	/// <summary>
	/// A success passes the ID to OnProcessingConsumeProduct. A failure shows one of three messages
	/// picked by the Bridge error constant, and an error string matching none of them shows
	/// nothing.
	/// </summary>
	void OnProductConsumed(bool isSuccess, string productIdentifier, string error)
	{
		if (isSuccess == true)
		{
			OnProcessingConsumeProduct(productIdentifier);
		}
		else
		{
			if (error == AlleTro.Bridge.BillingResponseResultBillingUnavailable)
			{
				AlleTro.Message.Create("Purchase Failed", "In App Purchases are not enabled on this device.");
			}
			else if (error == AlleTro.Bridge.BillingResponseResultItemAlreadyOwned)
			{
				AlleTro.Message.Create("Purchase Failed", "There is a purchase of this product in progress. Please connect the device to the network and restart the game.");
			}
			else if ((error == AlleTro.Bridge.BillingResponseResultItemUnavailable) ||
				(error == AlleTro.Bridge.BillingResponseResultDeveloperError) ||
				(error == AlleTro.Bridge.BillingResponseResultError) ||
				(error == AlleTro.Bridge.BillingResponseResultItemNotOwned))
			{
				AlleTro.Message.Create("Purchase Failed", "An error occurred while handling your purchase. Please try again later.");
				
			}
		}
	}

	/// <summary>
	/// Maps a purchased product ID to its shopView action through exact string comparison; an ID
	/// matching none of the thirteen constants does nothing.
	/// </summary>
	void OnProcessingPurchasedProduct(string productIdentifier)
	{
				if(productIdentifier.Equals(AppEventHandler.UnlockAll)){
					GameDataSingleton.GetInstance.shopView.UnlockAllCharacters();
				}
				else if(productIdentifier.Equals(AppEventHandler.Character01)){
					GameDataSingleton.GetInstance.shopView.UnlockCharacter(1);
				}else if(productIdentifier.Equals(AppEventHandler.Character02)){
					GameDataSingleton.GetInstance.shopView.UnlockCharacter(2);
				}else if(productIdentifier.Equals(AppEventHandler.Character03)){
					GameDataSingleton.GetInstance.shopView.UnlockCharacter(3);
				}else if(productIdentifier.Equals(AppEventHandler.Character04)){
					GameDataSingleton.GetInstance.shopView.UnlockCharacter(4);
				}else if(productIdentifier.Equals(AppEventHandler.Character05)){
					GameDataSingleton.GetInstance.shopView.UnlockCharacter(5);
				}else if(productIdentifier.Equals(AppEventHandler.Character06)){
					GameDataSingleton.GetInstance.shopView.UnlockCharacter(6);
				}else if(productIdentifier.Equals(AppEventHandler.Character07)){
					GameDataSingleton.GetInstance.shopView.UnlockCharacter(7);
				}else if(productIdentifier.Equals(AppEventHandler.Character08)){
					GameDataSingleton.GetInstance.shopView.UnlockCharacter(8);
				}else if(productIdentifier.Equals(AppEventHandler.Character09)){
					GameDataSingleton.GetInstance.shopView.UnlockCharacter(9);
				}else if(productIdentifier.Equals(AppEventHandler.Character10)){
					GameDataSingleton.GetInstance.shopView.UnlockCharacter(10);
				}else if(productIdentifier.Equals(AppEventHandler.Character11)){
					GameDataSingleton.GetInstance.shopView.UnlockCharacter(11);
				}else if(productIdentifier.Equals(AppEventHandler.RemoveAds)){
					GameDataSingleton.GetInstance.shopView.RemoveAds();
				}
	}

	void OnProcessingConsumeProduct(string productIdentifier)
	{
		
	}


	/// <summary>
	/// The state argument is not read; only isSuccess decides between granting the product and
	/// showing the same error messages as OnProductConsumed.
	/// </summary>
	void OnTransactionComplete(string state, string productIdentifier, string error, bool isSuccess)
	{
		if (isSuccess == true)
		{
			OnProcessingPurchasedProduct(productIdentifier);
		}
		else
		{
			if (error == AlleTro.Bridge.BillingResponseResultBillingUnavailable)
			{
				AlleTro.Message.Create("Purchase Failed", "In App Purchases are not enabled on this device.");
			}
			else if (error == AlleTro.Bridge.BillingResponseResultItemAlreadyOwned)
			{
				AlleTro.Message.Create("Purchase Failed", "There is a purchase of this product in progress. Please connect the device to the network and restart the game.");
			}
			else if ((error == AlleTro.Bridge.BillingResponseResultItemUnavailable) ||
				(error == AlleTro.Bridge.BillingResponseResultDeveloperError) ||
				(error == AlleTro.Bridge.BillingResponseResultError) ||
				(error == AlleTro.Bridge.BillingResponseResultItemNotOwned))
			{
				AlleTro.Message.Create("Purchase Failed", "An error occurred while handling your purchase. Please try again later.");
				
			}

		}
	}
	
	
	/// <summary>
	/// On success the local ownership flags are reconciled with the store before the confirmation
	/// is shown; on failure the flags are left as they are.
	/// </summary>
	void OnRestoreComplete(bool resultIsSucceeded)
	{
		if (resultIsSucceeded == true)
		{
			this.UpdateStoreData ();
			AlleTro.Bridge.showMessage("Restore Succeeded", "Your purchase has been restored successfully.");
		
		}
		else
		{
			AlleTro.Bridge.showMessage("Restore Failed", "An error occurred while restoring your purchase. Please try again later.");

		}
	}

	/// <summary>
	/// The handler unsubscribes before checking the result, so a failed connection is not retried
	/// from here and a success requests product details only once.
	/// </summary>
	private void OnBillingConnected(bool isSuccess)
	{
		AlleTro.Bridge.OnBillingConnected -= OnBillingConnected;
		
		if (isSuccess == true)
		{
			AlleTro.Bridge.addEventListener(AlleTro.Bridge.RetrieveProductFinished);
			AlleTro.Bridge.OnRetrieveProductFinished += OnRetriveProductsFinised;
			AlleTro.Bridge.RetrieveProducDetails();
		}
	}
	/// <summary>
	/// Same one-shot pattern as OnBillingConnected. After a successful fetch, UpdateStoreData
	/// grants or removes items to match the store.
	/// </summary>
	private void OnRetriveProductsFinised(bool isSuccess)
	{
		AlleTro.Bridge.OnRetrieveProductFinished -= OnRetriveProductsFinised;
		if (isSuccess == true)
			this.UpdateStoreData ();
		else
			AlleTro.Message.Create("Connection Failed", "An error ocurred while connecting to the network.");
			
		
	}

	/// <summary>
	/// Stores the sign-in result even when it failed; once signed in, it shows a pending leaderboard
	/// request. It replays every locally earned achievement on each authentication, so earlier
	/// unlocks still reach the service after an offline session.
	/// </summary>
	void OnGameCenterAuth(bool resultIsSucceeded)
	{
		// Written first, even for a failed result, so a failure also clears a previously stored
		// true and affects the attempt check in InitAndroid on later launches.
		GameDataSingleton.GetInstance.GameCenterAuth = resultIsSucceeded;

		// The pending-leaderboard flag is cleared before showing it, so one request opens the
		// leaderboard once; if sign-in fails, the request stays pending.
		if(resultIsSucceeded && GameDataSingleton.GetInstance.ShouldShowLeaderboard == true){
			GameDataSingleton.GetInstance.ShouldShowLeaderboard=false;
			AlleTro.Bridge.showLeaderboards();
		}

		// Each flag is checked on its own, so any subset of the five achievements is sent on every
		// authentication.
		if(GameDataSingleton.GetInstance.Achievement00 == true){
			AlleTro.Bridge.UnlockAchievement(Achievements[0]);
		}

		if(GameDataSingleton.GetInstance.Achievement01 == true){
			AlleTro.Bridge.UnlockAchievement(Achievements[1]);
		}

		if(GameDataSingleton.GetInstance.Achievement02 == true){
			AlleTro.Bridge.UnlockAchievement(Achievements[2]);
		}

		if(GameDataSingleton.GetInstance.Achievement03 == true){
			AlleTro.Bridge.UnlockAchievement(Achievements[3]);
		}

		if(GameDataSingleton.GetInstance.Achievement04 == true){
			AlleTro.Bridge.UnlockAchievement(Achievements[4]);
		}

		// The service's best score is asked for; OnScoreLoaded keeps the higher of it and the local one.
		AlleTro.Bridge.loadCurrentPlayerScore(LeaderboardId);
		
		// Saves the auth flag together with the attempt counter that InitAndroid increments.
		GameDataSingleton.GetInstance.SaveData(); 
	}

	/// <summary>
	/// Clears the stored auth flag, so on later launches InitAndroid starts sign-in again only
	/// while the attempt count is below the limit.
	/// </summary>
	void OnPlayerDisconnected()
	{
		GameDataSingleton.GetInstance.GameCenterAuth = false;
		GameDataSingleton.GetInstance.SaveData(); 
	}

	/// <summary>
	/// Keeps the higher of the two scores in both places. With local 120 and loaded 80, nothing
	/// changes locally and 120 is reported. With loaded 150 and local 120, BestScore becomes 150
	/// and is saved, and nothing is reported because 150 is not greater than 150. A failed load
	/// changes nothing.
	/// </summary>
	public void OnScoreLoaded(bool resultIsSucceeded, int loadedScore)
	{
		Debug.Log("ScoreLoaded: " + resultIsSucceeded);
		
		if (resultIsSucceeded == true)
		{
			Debug.Log("score-> " + loadedScore);
		
			if (loadedScore > GameDataSingleton.GetInstance.BestScore){
				GameDataSingleton.GetInstance.BestScore = loadedScore;
				GameDataSingleton.GetInstance.SaveData(); 
			}

			if(GameDataSingleton.GetInstance.BestScore > 0 && GameDataSingleton.GetInstance.BestScore > loadedScore){
				AlleTro.Bridge.reportScore(GameDataSingleton.GetInstance.BestScore,LeaderboardId);
			}
			
		}
		
	}
						
	/// <summary>
	/// For each product, store ownership wins. A purchased item missing locally (flag 0) is
	/// unlocked. A local item the store does not report is refunded, except that characters stay
	/// when UnlockAll is purchased or they were bought with in-game currency. The UnlockAll check
	/// runs last, after the per-character refunds.
	/// </summary>
	private void UpdateStoreData(){


		
		// AreAdsRemoved is treated as 0 or 1, and each branch calls shopView only when the flag
		// disagrees with the store.
		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.RemoveAds)){
			if(GameDataSingleton.GetInstance.AreAdsRemoved==0){
				GameDataSingleton.GetInstance.shopView.RemoveAds();
			}
		}else{
			if(GameDataSingleton.GetInstance.AreAdsRemoved==1){
				GameDataSingleton.GetInstance.shopView.RefundRemoveAds();
			}
		}

		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character01)){
			if(GameDataSingleton.GetInstance.HaveCharacter01==0){
				GameDataSingleton.GetInstance.shopView.UnlockCharacter(1);
			}
		}else{
			// Example: HaveCharacter01 is 1, the store reports neither Character01 nor UnlockAll,
			// and Char01InGamePurchased is 0, so RefundCharacter(1) runs; a nonzero in-game flag
			// keeps the character.
			if(GameDataSingleton.GetInstance.HaveCharacter01==1 && AlleTro.Bridge.IsProductPurchased(AppEventHandler.UnlockAll)==false
			   && GameDataSingleton.GetInstance.Char01InGamePurchased==0){
				GameDataSingleton.GetInstance.shopView.RefundCharacter(1);
			}
		}

		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character02)){
			if(GameDataSingleton.GetInstance.HaveCharacter02==0){
				GameDataSingleton.GetInstance.shopView.UnlockCharacter(2);
			}
		}else{
			if(GameDataSingleton.GetInstance.HaveCharacter02==1 && AlleTro.Bridge.IsProductPurchased(AppEventHandler.UnlockAll)==false
			   && GameDataSingleton.GetInstance.Char02InGamePurchased==0){
				GameDataSingleton.GetInstance.shopView.RefundCharacter(2);
			}
		}

		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character03)){
			if(GameDataSingleton.GetInstance.HaveCharacter03==0){
				GameDataSingleton.GetInstance.shopView.UnlockCharacter(3);
			}
		}else{
			if(GameDataSingleton.GetInstance.HaveCharacter03==1 && AlleTro.Bridge.IsProductPurchased(AppEventHandler.UnlockAll)==false
			   && GameDataSingleton.GetInstance.Char03InGamePurchased==0){
				GameDataSingleton.GetInstance.shopView.RefundCharacter(3);
			}
		}

		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character04)){
			if(GameDataSingleton.GetInstance.HaveCharacter04==0){
				GameDataSingleton.GetInstance.shopView.UnlockCharacter(4);
			}
		}else{
			if(GameDataSingleton.GetInstance.HaveCharacter04==1 && AlleTro.Bridge.IsProductPurchased(AppEventHandler.UnlockAll)==false
			   && GameDataSingleton.GetInstance.Char04InGamePurchased==0){
				GameDataSingleton.GetInstance.shopView.RefundCharacter(4);
			}
		}

		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character05)){
			if(GameDataSingleton.GetInstance.HaveCharacter05==0){
				GameDataSingleton.GetInstance.shopView.UnlockCharacter(5);
			}
		}else{
			if(GameDataSingleton.GetInstance.HaveCharacter05==1 && AlleTro.Bridge.IsProductPurchased(AppEventHandler.UnlockAll)==false
			   && GameDataSingleton.GetInstance.Char05InGamePurchased==0){
				GameDataSingleton.GetInstance.shopView.RefundCharacter(5);
			}
		}

		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character06)){
			if(GameDataSingleton.GetInstance.HaveCharacter06==0){
				GameDataSingleton.GetInstance.shopView.UnlockCharacter(6);
			}
		}else{
			if(GameDataSingleton.GetInstance.HaveCharacter06==1 && AlleTro.Bridge.IsProductPurchased(AppEventHandler.UnlockAll)==false
			   && GameDataSingleton.GetInstance.Char06InGamePurchased==0){
				GameDataSingleton.GetInstance.shopView.RefundCharacter(6);
			}
		}

		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character07)){
			if(GameDataSingleton.GetInstance.HaveCharacter07==0){
				GameDataSingleton.GetInstance.shopView.UnlockCharacter(7);
			}
		}else{
			if(GameDataSingleton.GetInstance.HaveCharacter07==1 && AlleTro.Bridge.IsProductPurchased(AppEventHandler.UnlockAll)==false
			   && GameDataSingleton.GetInstance.Char07InGamePurchased==0){
				GameDataSingleton.GetInstance.shopView.RefundCharacter(7);
			}
		}

		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character08)){
			if(GameDataSingleton.GetInstance.HaveCharacter08==0){
				GameDataSingleton.GetInstance.shopView.UnlockCharacter(8);
			}
		}else{
			if(GameDataSingleton.GetInstance.HaveCharacter08==1 && AlleTro.Bridge.IsProductPurchased(AppEventHandler.UnlockAll)==false
			   && GameDataSingleton.GetInstance.Char08InGamePurchased==0){
				GameDataSingleton.GetInstance.shopView.RefundCharacter(8);
			}
		}

		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character09)){
			if(GameDataSingleton.GetInstance.HaveCharacter09==0){
				GameDataSingleton.GetInstance.shopView.UnlockCharacter(9);
			}
		}else{
			if(GameDataSingleton.GetInstance.HaveCharacter09==1 && AlleTro.Bridge.IsProductPurchased(AppEventHandler.UnlockAll)==false
			   && GameDataSingleton.GetInstance.Char09InGamePurchased==0){
				GameDataSingleton.GetInstance.shopView.RefundCharacter(9);
			}
		}

		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character10)){
			if(GameDataSingleton.GetInstance.HaveCharacter10==0){
				GameDataSingleton.GetInstance.shopView.UnlockCharacter(10);
			}
		}else{
			if(GameDataSingleton.GetInstance.HaveCharacter10==1 && AlleTro.Bridge.IsProductPurchased(AppEventHandler.UnlockAll)==false
			   && GameDataSingleton.GetInstance.Char10InGamePurchased==0){
				GameDataSingleton.GetInstance.shopView.RefundCharacter(10);
			}
		}

		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character11)){
			if(GameDataSingleton.GetInstance.HaveCharacter11==0){
				GameDataSingleton.GetInstance.shopView.UnlockCharacter(11);
			}
		}else{
			if(GameDataSingleton.GetInstance.HaveCharacter11==1 && AlleTro.Bridge.IsProductPurchased(AppEventHandler.UnlockAll)==false
			   && GameDataSingleton.GetInstance.Char11InGamePurchased==0){
				GameDataSingleton.GetInstance.shopView.RefundCharacter(11);
			}
		}

		//unlock all
		if(AlleTro.Bridge.IsProductPurchased(AppEventHandler.UnlockAll)){
			if(GameDataSingleton.GetInstance.HaveCharacter01==0||GameDataSingleton.GetInstance.HaveCharacter02==0||
			   GameDataSingleton.GetInstance.HaveCharacter03==0||GameDataSingleton.GetInstance.HaveCharacter04==0||
			   GameDataSingleton.GetInstance.HaveCharacter05==0 || GameDataSingleton.GetInstance.HaveCharacter06==0
			   || GameDataSingleton.GetInstance.HaveCharacter07==0 || GameDataSingleton.GetInstance.HaveCharacter08==0
			   || GameDataSingleton.GetInstance.HaveCharacter09==0 || GameDataSingleton.GetInstance.HaveCharacter10==0
			   || GameDataSingleton.GetInstance.HaveCharacter11==0){
				GameDataSingleton.GetInstance.shopView.UnlockAllCharacters();
			}
		}else{
			if(GameDataSingleton.GetInstance.HaveCharacter01==0&&GameDataSingleton.GetInstance.HaveCharacter02==0&&
			   GameDataSingleton.GetInstance.HaveCharacter03==0&&GameDataSingleton.GetInstance.HaveCharacter04==0&&
			   GameDataSingleton.GetInstance.HaveCharacter05==0 && GameDataSingleton.GetInstance.HaveCharacter06==0
			   && GameDataSingleton.GetInstance.HaveCharacter07==0 && GameDataSingleton.GetInstance.HaveCharacter08==0
			   && GameDataSingleton.GetInstance.HaveCharacter09==0 && GameDataSingleton.GetInstance.HaveCharacter10==0
			   && GameDataSingleton.GetInstance.HaveCharacter11==0 && AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character01)==false
			   && AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character02)==false
			   && AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character03)==false
			   && AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character04)==false
			   && AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character05)==false
			   && AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character06)==false
			   && AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character07)==false
			   && AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character08)==false
			   && AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character09)==false
			   && AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character10)==false
			   && AlleTro.Bridge.IsProductPurchased(AppEventHandler.Character11)==false){
				GameDataSingleton.GetInstance.shopView.RefundUnlockAllCharacters();
			}
		}
	}

    /// <summary>
    /// Preloads the rewarded ad under the tag "free-coins" and the interstitial under "score-menu".
    /// The "free-coins" tag must match the check in IncentivizedAdDisplayListener for the coin
    /// reward to be granted.
    /// </summary>
    public static void FecthAd()
    {
		AlleTro.Bridge.fetchHZIncentivizedAd("free-coins");
		AlleTro.Bridge.fetchHZInterstitialAd("score-menu");
    }
	
	#region hezap ads delegate

	/// <summary>
	/// Only the "show" and "hide" states change anything: the global audio listener is paused while
	/// the ad is visible. When AudioManager reports mute, the pause state is left untouched.
	/// </summary>
	private void InterstitialAdDisplayListener(string state, string tag)
	{
		Debug.LogWarning("InterstitialAdDisplayListener, state: " + state + ", tag: " + tag);


		if(state.Equals("show")){
			if(!GameDataSingleton.GetInstance.audioManager.AudioMute){
				AudioListener.pause = true;
			}
		}else if(state.Equals("hide")){
			if(!GameDataSingleton.GetInstance.audioManager.AudioMute){
				AudioListener.pause = false;
			}
				
		}
		
	}
	
	/// <summary>
	/// Also sets ShowingAd while a rewarded ad is on screen. A "failed" state only shows a message,
	/// and coins are granted only on "incentivized_result_complete" with the "free-coins" tag;
	/// other states are only logged.
	/// </summary>
	private void IncentivizedAdDisplayListener(string state, string tag)
	{
		Debug.LogWarning("IncentivizedAdDisplayListener, state: " + state + ", tag: " + tag);
		if(state.Equals("show")){
			if(!GameDataSingleton.GetInstance.audioManager.AudioMute){
				AudioListener.pause = true;
			}
			GameDataSingleton.GetInstance.ShowingAd = true;
		}else if(state.Equals("hide")){
			if(!GameDataSingleton.GetInstance.audioManager.AudioMute){
				AudioListener.pause = false;
			}
			GameDataSingleton.GetInstance.ShowingAd = false;
		}else if(state.Equals("failed")){
			AlleTro.Bridge.showMessage("No videos available","We are currently out of videos to show you. Please try again later.");
			return;
		}else if(state.Equals("incentivized_result_complete")){
			if(tag.Equals("free-coins")){
				GameDataSingleton.GetInstance.scoreView.IncentivatedFreeCoins();
			}
		}

	}
	
	#endregion
}
