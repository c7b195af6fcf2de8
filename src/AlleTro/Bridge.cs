/*
 * Exposes a static facade that maps generic ids and calls (sign-in, leaderboards, billing,
 * notifications, sharing, ads) onto the Google Play, Android billing, Android native and Heyzap
 * managers. Callers subscribe to the public static Action fields, then call addEventListener with
 * one of the string constants. That attaches one of the handlers in the Handler region to the
 * matching manager event. The handler turns the manager's CEvent or result object into plain
 * bools, strings and ints and raises the Action. Some handlers detach themselves after firing, so
 * their listener must be added again before the next request.
 */
using UnityEngine;
using System;
using AlleTro;
using UnionAssets.FLE;

namespace AlleTro
{
	public class Bridge : MonoBehaviour
	{
		
		/// <summary>
		/// Of these ids, only GameCenterPlayerAuthenticated, GameCenterLeaderboardScoreLoaded,
		/// PlayerDisconnected and PackageInstalled have a case in addEventListener and
		/// removeEventListener; any id without a case is silently ignored by both.
		/// </summary>
		public const string ApplicationDidBecomeActive    = "APPLICATION_DID_BECOME_ACTIVE";
		public const string PlayerDisconnected            = "PLAYER_DISCONNECTED";
		public const string PackageInstalled              = "PACKAGE_INSTALLED";
		public const string GameCenterPlayerAuthenticated = "GAME_CENTER_PLAYER_AUTHENTICATED";
		public const string GameCenterLeaderboardScoreLoaded = "GAME_CENTER_LEADERBOARD_SCORE_LOADED";
		public const string DeviceTokenRecieved = "DEVICE_TOKEN_RECEIVED";
		public const string RemoteNotificationReceived = "REMOTE_NOTIFICATION_RECEIVED";
		public const string Purchased = "Purchased";
		public const string Deferred = "Deferred";
		public const string Failed = "Failed";
		public const string Restored = "Restored";
		
		
		public const string SKErrorUnknown = "SKErrorUnknown";
		public const string SKErrorClientInvalid = "SKErrorClientInvalid";
		public const string SKErrorPaymentInvalid = "SKErrorPaymentInvalid";
		public const string SKErrorStoreProductNotAvailable = "SKErrorStoreProductNotAvailable";
		public const string SKErrorPaymentNotAllowed = "SKErrorPaymentNotAllowed";
		public const string SKErrorPaymentCancelled = "SKErrorPaymentCancelled";
		
		//In-App Purchase Events
		public const string BillingSetupFinished = "ON_BILLING_SETUP_FINISHED";
		/// <summary>
		/// The switch in addEventListener compares the caller's id against this constant, so
		/// callers must pass the constant itself rather than retype the string.
		/// </summary>
		public const string RetrieveProductFinished = "ON_RETRIEVE_PRODUC_FINISHED";
		public const string ProductConsumed = "ON_PRODUCT_CONSUMED";
		public const string ProductPurchased = "ON_PRODUCT_PURCHASED";
		
		/// <summary>
		/// Error strings that OnTransactionCompleteDelegate and OnProductConsumedDelegate
		/// substitute for the numeric billing response code; the mapping is the switch in those
		/// handlers.
		/// </summary>
		public const string BillingResponseResultUserCanceled          = "BILLING_RESPONSE_RESULT_USER_CANCELED";
		public const string BillingHelperUserCancelled                 = "BILLINGHELPERR_USER_CANCELLED";
		public const string BillingResponseResultBillingUnavailable    = "BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE";
		public const string BillingResponseResultItemAlreadyOwned      = "BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED";
		public const string BillingResponseResultItemUnavailable       = "BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE";
		public const string BillingResponseResultDeveloperError        = "BILLING_RESPONSE_RESULT_DEVELOPER_ERROR";
		public const string BillingResponseResultError                 = "BILLING_RESPONSE_RESULT_ERROR";
		public const string BillingResponseResultItemNotOwned          = "BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED";
		
		/// <summary>
		/// Flags accepted by startHeyzapAds; each selects the matching HeyzapAds constant, and any
		/// other string starts nothing.
		/// </summary>
		public const string FlagDisableAutomaticFetching = "FLAG_DISABLE_AUTOMATIC_FETCHING";
		public const string FlagNoOptions = "FLAG_NO_OPTIONS";	

		//Display Listeners
		public const string InterstitialAdDisplayListenerHeyzap = "InterstitialAdDisplayListener";
		/// <summary>
		/// These tags are matched in setDisplayListenerHeyzapAds to choose the ad type that
		/// receives a display listener.
		/// </summary>
		public const string VideoAdDisplayListenerHeyzap = "VideoAdDisplayListener";
		public const string IncentivizedAdDisplayListenerHeyzap = "IncentivizedAdDisplayListener";

		
		
		//StoreKit
		public static Action<bool> OnStoreKitInitComplete = delegate {};
		/// <summary>
		/// Raised by OnTransactionCompleteDelegate with an empty first argument and the purchase
		/// SKU; the error string is empty for any response code not listed in that handler's
		/// switch.
		/// </summary>
		public static Action<string, string, string, bool> OnTransactionComplete = delegate {}; //trid, productId, error, success
		public static Action<bool> OnRestoreComplete = delegate {};
		
		//GameCenter
		public static Action<bool> OnGameCenterAuth = delegate {};
		/// <summary>
		/// Raised only when the score handler finds both the leaderboard and a current-player
		/// score; the int is that score cast to int.
		/// </summary>
		public static Action<bool, int> OnScoreLoaded = delegate {};
		
		
		//Application
		public static Action OnApplicationDidBecomeActive = delegate {};
		public static Action OnPlayerDisconnected = delegate {};
		
		//Google Play
		public static Action<bool> OnBillingConnected = delegate {};
		/// <summary>
		/// Raised once per RetrieveProductFinished registration, because its handler unsubscribes
		/// itself before raising this.
		/// </summary>
		public static Action<bool> OnRetrieveProductFinished = delegate {};
		/// <summary>
		/// Arguments are success, SKU, then error string, an order that differs from
		/// OnTransactionComplete.
		/// </summary>
		public static Action<bool, string, string> OnProductConsumed = delegate {};
		// Checking Installed App
		public static Action<string, bool> OnPackageInstalled = delegate {};
		// Push Notifications
		public static Action<byte[], string> OnTokenReceived = delegate {};
		
		
		
		
		// Events
		//--------------------------------------
		// PlayHaven
		//--------------------------------------
		public static event System.Action<int> badgeCountRequestSucceededEventPlayhaven = delegate {};
		public static event System.Action<string> badgeCountRequestFailedEventPlayhaven = delegate {};
		public static event System.Action<string, string> contentDismissedEventPlayhaven = delegate {};
		public static event System.Action<string, string> contentRequestFailedEventPlayhaven = delegate {};
		
		//--------------------------------------
		// Heyzap
		//--------------------------------------
		public static event System.Action<string, string> InterstitialAdDisplayListenerDelegate = delegate{};
		/// <summary>
		/// Raised by the static Heyzap forwarder methods, which pass the state and tag on
		/// unchanged.
		/// </summary>
		public static event System.Action<string, string> VideoAdDisplayListenerDelegate = delegate{};
		public static event System.Action<string, string> IncentivizedAdDisplayListenerDelegate = delegate{};
		
		#region In-App Purchases
		public static void SubscribeInAppPurchases(){}
		
		/// <summary>
		/// Translates a Bridge id into a subscription on the matching manager under the manager's
		/// own event name. Register before starting the request (connect, loadStore, purchase,
		/// consume, retrieveProducDetails), so the result raised afterwards reaches the handler.
		/// </summary>
		public static void addEventListener(string id){
			switch(id) {
			case Bridge.GameCenterPlayerAuthenticated : 
				GooglePlayConnection.instance.addEventListener("player_connected", OnGameCenterAuthDelegate);
				break;
			case Bridge.GameCenterLeaderboardScoreLoaded : 
				GooglePlayManager.instance.addEventListener("score_request_received", OnScoreLoadedDelegate);
				break;
			case Bridge.PlayerDisconnected : 
				GooglePlayConnection.instance.addEventListener("player_disconnected", OnPlayerDisconnectedDelegate);
				break;                
			case Bridge.BillingSetupFinished : 
				AndroidInAppPurchaseManager.instance.addEventListener("on_billing_setup_finished", OnBillingConnectedDelegate);
				break;                
			case Bridge.RetrieveProductFinished : 
				AndroidInAppPurchaseManager.instance.addEventListener("on_retrieve_produc_finished", OnRetriveProductsFinishedDelegate);
				break;                
			case Bridge.ProductConsumed : 
				AndroidInAppPurchaseManager.instance.addEventListener("on_product_consumed", OnProductConsumedDelegate);
				break;                
			case Bridge.ProductPurchased : 
				AndroidInAppPurchaseManager.instance.addEventListener("on_product_purchased", OnTransactionCompleteDelegate);
				break; 
			case Bridge.PackageInstalled:
				// Delegate +=: calling this twice adds checkPackageInstalled twice, so
				// OnPackageInstalled is raised twice per result; each removeEventListener call
				// takes off one copy.
				AndroidNativeUtility.instance.OnPackageCheckResult += checkPackageInstalled;
				break;
			}   
		}
		
		/// <summary>
		/// Mirrors addEventListener case by case; each case must detach the same handler from the
		/// same event name, so the two switches have to be changed together.
		/// </summary>
		public static void removeEventListener(string eventID) {
			switch(eventID) {
			case Bridge.GameCenterPlayerAuthenticated : 
				GooglePlayConnection.instance.removeEventListener("player_connected", OnGameCenterAuthDelegate);
				break;
			case Bridge.GameCenterLeaderboardScoreLoaded : 
				GooglePlayManager.instance.removeEventListener("score_request_received", OnScoreLoadedDelegate);
				break;
			case Bridge.PlayerDisconnected : 
				GooglePlayConnection.instance.removeEventListener("player_disconnected", OnPlayerDisconnectedDelegate);
				break;                
			case Bridge.BillingSetupFinished : 
				AndroidInAppPurchaseManager.instance.removeEventListener("on_billing_setup_finished", OnBillingConnectedDelegate);
				break;                
			case Bridge.RetrieveProductFinished : 
				AndroidInAppPurchaseManager.instance.removeEventListener("on_retrieve_produc_finished", OnRetriveProductsFinishedDelegate);
				break;                
			case Bridge.ProductConsumed : 
				AndroidInAppPurchaseManager.instance.removeEventListener("on_product_consumed", OnProductConsumedDelegate);
				break;                
			case Bridge.ProductPurchased : 
				AndroidInAppPurchaseManager.instance.removeEventListener("on_product_purchased", OnTransactionCompleteDelegate);
				break; 
			case Bridge.PackageInstalled:
				AndroidNativeUtility.instance.OnPackageCheckResult -= checkPackageInstalled;
				break;
			}
		}
		
		public static void initGameCenterManager()
		{
			// The outcome arrives as player_connected, which reaches OnGameCenterAuth only if
			// GameCenterPlayerAuthenticated was added first.
			GooglePlayConnection.instance.connect();
		}
		
		public static void loadStore() {
			// The setup result comes back as on_billing_setup_finished; add BillingSetupFinished
			// first to receive OnBillingConnected.
			AndroidInAppPurchaseManager.instance.loadStore();       
		}

		public static void addProduct(string packId)
		{
			AndroidInAppPurchaseManager.instance.addProduct(packId);
		}
		
		public static void buyProduct(string productId) {
			AndroidInAppPurchaseManager.instance.purchase(productId);
		}
		
		/// <summary>
		/// Re-reads the store's purchases; OnRestoreComplete reports whether the read succeeded.
		/// </summary>
		public static void restorePurchases() {
			// Reuses the product-details request. OnRestoreFinishedDelegate listens on the same
			// event as OnRetriveProductsFinishedDelegate, so if both are registered, one retrieval
			// raises both OnRestoreComplete and OnRetrieveProductFinished. The handler removes
			// itself, so each restore call adds a fresh subscription.
			AndroidInAppPurchaseManager.instance.addEventListener("on_retrieve_produc_finished", OnRestoreFinishedDelegate);
			AndroidInAppPurchaseManager.instance.retrieveProducDetails();
		}
		
		/// <summary>
		/// Reads the locally held inventory. It returns the literal "BUY" whenever no details exist
		/// for productId, so callers can show the result directly as a button label.
		/// </summary>
		public static string getProductLocalizedPrice(string productId) {
			GoogleProductTemplate prod = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(productId);
			if(prod != null) {
				return prod.price;
			} 
			return "BUY"; 
		}
		
		public static void RetrieveProducDetails() {
			AndroidInAppPurchaseManager.instance.retrieveProducDetails();
		}
		
		public static bool IsProductPurchased(string packId)
		{
			// Answers from the inventory already held by the manager; no store request is made.
			return AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(packId);
		}
		
		public static void Consume(string packId){

			// The result arrives as on_product_consumed and reaches OnProductConsumed only if
			// ProductConsumed was added.
			AndroidInAppPurchaseManager.instance.consume(packId);
		}
		#endregion

		public static void RequestNotificationPermissions() {}
		
		public static void CancelAllLocalNotifications() {
			AndroidNotificationManager.instance.CancelAllLocalNotifications ();
		}

		public static void ApplicationIconBadgeNumber(int badges) {}
		
		public static void ScheduleNotification(int time, string message, bool sound, int badges) {
			// Only message and time are passed to the Android manager; the title is always
			// AppEventHandler.gameName, and sound and badges are not passed on.
			AndroidNotificationManager.instance.ScheduleLocalNotification (AppEventHandler.gameName, message, time);
		} 

		public static void RegisterForRemoteNotifications() {}    

		public static void showMessage(string title, string message)
		{
			AndroidMessage.Create(title, message);
		}
		
		public static void loadCurrentPlayerScore(string leaderboardId)
		{
			// Nothing is returned here; the result arrives as score_request_received.
			// OnScoreLoadedDelegate then reads the board named by AppEventHandler.LeaderboardId
			// rather than this argument, so both must name the same board for the reported score
			// to match.
			GooglePlayManager.instance.LoadPlayerCenteredScores(leaderboardId, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL, 1);
		}
		
		public static void reportScore(long score, string leaderboardId)
		{
			GooglePlayManager.instance.SubmitScoreById(leaderboardId, score);
		}

		public static void showLeaderboard(string leaderboardId)
		{
			GooglePlayManager.instance.ShowLeaderBoardById(leaderboardId);
		}
		
		public static void showLeaderboards()
		{
			GooglePlayManager.instance.ShowLeaderBoardsUI();
		}
		
		public static void openUrl(string url)
		{
			Application.OpenURL(url);
		}
		
		public static void sendMail(string subject, string email)
		{
			AndroidSocialGate.SendMail(string.Empty, string.Empty, subject, email, null);
		}
		
		public static void startShareIntent(string caption, string message)
		{
			AndroidSocialGate.StartShareIntent(caption, message, string.Empty);
		}
		
		public static void viewStoreProduct(string id)
		{
			// The id is opened as a URL as it stands, so callers must pass a full link;
			// CrossPromotionController passes its saved promo URLs here.
			Application.OpenURL(id);
		}

		public static void EnableImmersiveMode(){
			ImmersiveMode.instance.EnableImmersiveMode();
		}

		public static void UnlockAchievement(string id) {
			GooglePlayManager.instance.UnlockAchievement (id);
		}
		
		 
		
		#region Heyzap Integration

		public static void startHeyzapAds(string ID, string flag){
			switch(flag){
			case Bridge.FlagDisableAutomaticFetching:
				HeyzapAds.start(ID,HeyzapAds.FLAG_DISABLE_AUTOMATIC_FETCHING);
				break;
			case Bridge.FlagNoOptions:
				HeyzapAds.start(ID,HeyzapAds.FLAG_NO_OPTIONS);
				break;
			}
		}

		/// <summary>
		/// Registers one of the static forwarders below as the Heyzap display listener for the
		/// chosen ad type; an unknown tag registers nothing.
		/// </summary>
		public static void setDisplayListenerHeyzapAds(string tag){
			switch(tag){
			case Bridge.InterstitialAdDisplayListenerHeyzap:
				HZInterstitialAd.setDisplayListener(InterstitialAdDisplayListener);	
				break;
			case Bridge.VideoAdDisplayListenerHeyzap:
				HZVideoAd.setDisplayListener(VideoAdDisplayListener);
				break;
			case Bridge.IncentivizedAdDisplayListenerHeyzap:
				HZIncentivizedAd.setDisplayListener(IncentivizedAdDisplayListener);				
				break;
			}
		}

		public static void showMediationTestSuiteHeyzapAds(){
			HeyzapAds.showMediationTestSuite();
		}
		
		public static void showHZInterstitialAd(string tag){
			HZInterstitialAd.show(tag);
		}

		public static void showHZIncentivizedAd(string tag){
			HZIncentivizedAd.show(tag);
		}

		public static void showHZVideoAd(string tag){
			HZVideoAd.show(tag);
		}
		
		public static void fetchHZInterstitialAd(string adID){
			HZInterstitialAd.fetch(adID);
		} 
		
		public static void fetchHZIncentivizedAd(string tag){
			HZIncentivizedAd.fetch(tag);			
		}

		public static void fetchHZVideoAd(string tag){
			HZVideoAd.fetch(tag);			
		}

		public static bool isAvailableHZIncentivizedAd(string tag){
			return HZIncentivizedAd.isAvailable(tag);
		}

		#endregion Heyzap Integration

		#region Handler

		//--------------------------------------
		// Game Center
		//--------------------------------------
		
		public static void OnGameCenterAuthDelegate()
		{
			// The handler receives no event data, so it can only report true.
			OnGameCenterAuth(true);
		}
		
		public static void OnScoreLoadedDelegate(CEvent e)
		{
			// The manager result supplies only isSuccess. The score is read from the cached board
			// for AppEventHandler.LeaderboardId, using the all-time, global filters that
			// loadCurrentPlayerScore requests. If the board or the player's score is missing,
			// OnScoreLoaded is not raised at all, even on success.
			GooglePlayResult res = e.data as GooglePlayResult;
			GPLeaderBoard board = GooglePlayManager.instance.GetLeaderBoard(AppEventHandler.LeaderboardId);
			if(board != null) {
				GPScore score = board.GetCurrentPlayerScore (GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL);
				if (score != null) {
					OnScoreLoaded (res.isSuccess, (int)score.score);
				}
			}
		}
		
		
		public static void OnPlayerDisconnectedDelegate()
		{
			OnPlayerDisconnected();
		}
		
		//--------------------------------------
		// Google Play
		//--------------------------------------
		
		public static void OnBillingConnectedDelegate (CEvent e) {
			BillingResult result = e.data as BillingResult;
			// Detached before raising, so this fires once per subscription; a repeated loadStore
			// needs BillingSetupFinished added again.
			AndroidInAppPurchaseManager.instance.removeEventListener ("on_billing_setup_finished", OnBillingConnectedDelegate);
			OnBillingConnected (result.isSuccess);
		}
		
		public static void OnRetriveProductsFinishedDelegate (CEvent e) {
			BillingResult result = e.data as BillingResult;
			// One-shot like the billing-setup handler: a later RetrieveProducDetails call reports
			// nothing unless RetrieveProductFinished is added again.
			AndroidInAppPurchaseManager.instance.removeEventListener ("on_retrieve_produc_finished", OnRetriveProductsFinishedDelegate);
			OnRetrieveProductFinished (result.isSuccess);
		}
		
		public static void OnRestoreFinishedDelegate (CEvent e) {
			BillingResult result = e.data as BillingResult;
			AndroidInAppPurchaseManager.instance.removeEventListener ("on_retrieve_produc_finished", OnRestoreFinishedDelegate);
			OnRestoreComplete (result.isSuccess);
		}
		
		public static void OnTransactionCompleteDelegate (CEvent e) {
			BillingResult result = e.data as BillingResult;
			string errorCode = string.Empty;
			// Maps the raw response to an error string. For example, response 7 gives
			// BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED, and any code not listed gives an empty
			// string. OnProductConsumedDelegate repeats the same table, so edit both together.
			switch(result.response) {
			case 1:
				errorCode = BillingResponseResultUserCanceled;
				break;
			case -1005:
				errorCode = BillingHelperUserCancelled;
				break;
			case 3:
				errorCode = BillingResponseResultBillingUnavailable;
				break;
			case 7:
				errorCode = BillingResponseResultItemAlreadyOwned;
				break;
			case 4:
				errorCode = BillingResponseResultItemUnavailable;
				break;
			case 5:
				errorCode = BillingResponseResultDeveloperError;
				break;
			case 6:
				errorCode = BillingResponseResultError;
				break;
			case 8:
				errorCode = BillingResponseResultItemNotOwned;
				break;
			default:
				errorCode = string.Empty;
				break;
			}
			// Unlike the setup and retrieval handlers, this one stays subscribed after firing, so
			// one ProductPurchased registration covers every later purchase.
			OnTransactionComplete (string.Empty, result.purchase.SKU, errorCode, result.isSuccess);
		}
		
		
		public static void OnProductConsumedDelegate (CEvent e) {
			BillingResult result = e.data as BillingResult;
			string errorCode = string.Empty;
			switch(result.response) {
			case 1:
				errorCode = BillingResponseResultUserCanceled;
				break;
			case -1005:
				errorCode = BillingHelperUserCancelled;
				break;
			case 3:
				errorCode = BillingResponseResultBillingUnavailable;
				break;
			case 7:
				errorCode = BillingResponseResultItemAlreadyOwned;
				break;
			case 4:
				errorCode = BillingResponseResultItemUnavailable;
				break;
			case 5:
				errorCode = BillingResponseResultDeveloperError;
				break;
			case 6:
				errorCode = BillingResponseResultError;
				break;
			case 8:
				errorCode = BillingResponseResultItemNotOwned;
				break;
			default:
				errorCode = string.Empty;
				break;
			}
			// Also stays subscribed; one ProductConsumed registration reports every later consume.
			OnProductConsumed (result.isSuccess, result.purchase.SKU, errorCode);
		}

		public static void checkPackageInstalled(AN_PackageCheckResult result){
			// Forwards the package name and the check's success flag unchanged.
			OnPackageInstalled(result.packageName, result.IsSucceeded);
		}


		//--------------------------------------
		// Heyzap
		//--------------------------------------
		
		public static void InterstitialAdDisplayListener(string state, string tag){
			// These forwarders give Heyzap a fixed method to call. They re-raise through the
			// public events so that any number of subscribers can listen.
			InterstitialAdDisplayListenerDelegate(state, tag);
		}
		
		public static void VideoAdDisplayListener(string state, string tag){
			VideoAdDisplayListenerDelegate(state, tag);
		}
		
		public static void IncentivizedAdDisplayListener(string state, string tag){
			IncentivizedAdDisplayListenerDelegate(state, tag);
		}
		
		#endregion Handler

		#region Accessors

		public static bool IsStoreLoaded {
			get {
				// All three accessors read manager state on each access; Bridge caches nothing.
				return AndroidInAppPurchaseManager.instance.IsInventoryLoaded;
			}
		}

		public static bool IsPlayerConnected{
			get{
				return GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED;
			}
		}

		public static bool IsConnected{
			get{
				return AndroidInAppPurchaseManager.instance.IsConnectd;
			}
		}
		#endregion
	}
}
