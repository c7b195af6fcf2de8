/*
 * Runs the character shop screen: it shows the coin balance, darkens characters the player does
 * not own, and for the focused character shows either the select controls or the coin and money
 * purchase buttons. All ownership, coin, unlock-all and ad-removal state lives in
 * GameDataSingleton, and this view only reads and writes its flags. Each method that changes
 * ownership first sets the flags, then refreshes the sprites, the character buttons and the
 * unlock-all button, and then calls SaveData. Money purchases go through AlleTro.Bridge.buyProduct
 * on iOS or Android; on other platforms they unlock at once. Update polls
 * GameDataSingleton.FocusedCharacter so the buttons follow the character the player is looking at.
 */
using UnityEngine;

public class ShopView: View {
	
	[Header("Propiedades de DropDownView")]
	public UILabel currentCoinsLabel;
	[Header("Precio de los personajes")]
	public int[] charactersPrice;
	public UILabel charactersMoneyPrice;
	/// <summary>
	/// Local copy of GameDataSingleton.FocusedCharacter. Update compares the two each frame and
	/// refreshes the buttons only when they differ.
	/// </summary>
	private int focusedChar;
	/// <summary>
	/// Index i darkens character i; UpdateBlackSprites leaves entries past index 11 unchanged.
	/// </summary>
	[Header("Sprite negro de los personajes")]
	public UISprite[] charactersBlackSprite;
	
	[Space(30)]
	public UIButton coinPurchaseButton;
	public UILabel coinPurchaseLabel;
	public Color purchaseColorButton_Enabled;
	public Color purchaseColorButton_Disabled;
	/// <summary>
	/// Fetched in OnEnable before CheckIfCharEnabled runs, because DisableCharacter enables and
	/// disables this tween together with the coin button.
	/// </summary>
	private UIPlayTween coinPurchasePlayTween;
	public UIButton moneyPurchaseButton;
	
	public UIButton selectCharButton;
	public UISprite selectedCharButton;
	
	[Header("Botones unlockAll & removeAds")]
	public UIButton unlockAllButton;
	public UIButton removeAdsButton;
	public Color enabledButtons;
	public Color disabledButtons;
	
	public AudioClip unlockCharacterAudio;
	public AudioClip cantUnlockCharAudio;
	
	/// <summary>
	/// A single instance is created in Awake and posted again on every SelectCharacter call.
	/// </summary>
	private Notification OnCharacterSelected;
	
	public ButtonsController buttonController;
 	
	/// <summary>
	/// base.Awake must stay, because it subscribes this view to view-change notifications; the view
	/// also registers itself in GameDataSingleton.
	/// </summary>
	protected override void Awake() {
		base.Awake();
		GameDataSingleton.GetInstance.shopView = this;
		OnCharacterSelected = new Notification(NotificationTypes.oncharacterselected);
	}
	
	public override void OnDisable () {
		base.OnDisable ();
	}
	/// <summary>
	/// Refreshes all shop state each time the view is shown. The tween lookup has to come before
	/// CheckIfCharEnabled, which may reach DisableCharacter.
	/// </summary>
	public override void OnEnable () {
		base.OnEnable ();
		coinPurchasePlayTween = coinPurchaseButton.GetComponent<UIPlayTween>();
		UpdateBlackSprites();
		// Resets to character 0. If GameDataSingleton holds a different focused character, Update
		// sees the mismatch on the next frame and refreshes the buttons for it.
		focusedChar = 0;
		CheckIfDisableUnlockAll();
		CheckIfCharEnabled();
		IsRemoveAdsPurchased();
		currentCoinsLabel.text = GameDataSingleton.GetInstance.TotalCoins.ToString();
	}
	
	/// <summary>
	/// Focus changes made elsewhere show up here by polling, not through a notification.
	/// </summary>
	private void Update() {
		if (focusedChar != GameDataSingleton.GetInstance.FocusedCharacter) {
			focusedChar = GameDataSingleton.GetInstance.FocusedCharacter;
			CheckIfCharEnabled();
		}
		
		if (Input.GetKeyUp(KeyCode.Escape)) {
			buttonController.ActivateLastView();
		}
	}
	
	/// <summary>
	/// Returns the store's localized price string for characters 1 to 11. For example, index 4
	/// looks up AppEventHandler.Character04. Off mobile it returns a fixed label, and on mobile,
	/// when the store is not ready, it returns a placeholder.
	/// </summary>
	public string GetPrice(int indexCharacter) {
		if(AppEventHandler.isiOSorAndroid) {
			if(AlleTro.Bridge.IsStoreLoaded && AlleTro.Bridge.IsConnected) {
				switch (indexCharacter) {
					case 1:
						return AlleTro.Bridge.getProductLocalizedPrice(AppEventHandler.Character01);
					case 2:
						return AlleTro.Bridge.getProductLocalizedPrice(AppEventHandler.Character02);
					case 3:
						return AlleTro.Bridge.getProductLocalizedPrice(AppEventHandler.Character03);
					case 4:
						return AlleTro.Bridge.getProductLocalizedPrice(AppEventHandler.Character04);
					case 5:
						return AlleTro.Bridge.getProductLocalizedPrice(AppEventHandler.Character05);
					case 6:
						return AlleTro.Bridge.getProductLocalizedPrice(AppEventHandler.Character06);
					case 7:
						return AlleTro.Bridge.getProductLocalizedPrice(AppEventHandler.Character07);
					case 8:
						return AlleTro.Bridge.getProductLocalizedPrice(AppEventHandler.Character08);
					case 9:
						return AlleTro.Bridge.getProductLocalizedPrice(AppEventHandler.Character09);
					case 10:
						return AlleTro.Bridge.getProductLocalizedPrice(AppEventHandler.Character10);
					case 11:
						return AlleTro.Bridge.getProductLocalizedPrice(AppEventHandler.Character11);
					default:
						// Character 0 and any number above 11 have no money product.
						return "XXX";
				}
			}
			// Asks the store to load and shows a placeholder. The real price can appear on a later
			// call, such as the next change of focus.
			AlleTro.Bridge.loadStore();
			return "---";
		}
		else {
			return "Editor";
		}
	}
	
	/// <summary>
	/// Makes the focused character the selected one and posts the notification. CheckIfCharEnabled
	/// then swaps the select button for the selected marker.
	/// </summary>
	public void SelectCharacter () {
		GameDataSingleton.GetInstance.SelectedCharacter = GameDataSingleton.GetInstance.FocusedCharacter;
		NotificationCenter.defaultCenter.postNotification(OnCharacterSelected);
		CheckIfCharEnabled();
	}
	
	/// <summary>
	/// Marks the focused character (1 to 11) as owned and as bought with coins, then deducts its
	/// price. For character 0 no flag changes, but charactersPrice[0] is still subtracted.
	/// </summary>
	public void PurchaseCharacterWithGameCoins () {
		switch (GameDataSingleton.GetInstance.FocusedCharacter) {
		case 1:
			GameDataSingleton.GetInstance.HaveCharacter01 = 1;
			GameDataSingleton.GetInstance.Char01InGamePurchased = 1;
			break;
		case 2:
			GameDataSingleton.GetInstance.HaveCharacter02 = 1;
			GameDataSingleton.GetInstance.Char02InGamePurchased = 1;
			break;
		case 3:
			GameDataSingleton.GetInstance.HaveCharacter03 = 1;
			GameDataSingleton.GetInstance.Char03InGamePurchased = 1;
			break;
		case 4:
			GameDataSingleton.GetInstance.HaveCharacter04 = 1;
			GameDataSingleton.GetInstance.Char04InGamePurchased = 1;
			break;
		case 5:
			GameDataSingleton.GetInstance.HaveCharacter05 = 1;
			GameDataSingleton.GetInstance.Char05InGamePurchased = 1;
			break;
		case 6:
			GameDataSingleton.GetInstance.HaveCharacter06 = 1;
			GameDataSingleton.GetInstance.Char06InGamePurchased = 1;
			break;
		case 7:
			GameDataSingleton.GetInstance.HaveCharacter07 = 1;
			GameDataSingleton.GetInstance.Char07InGamePurchased = 1;
			break;
		case 8:
			GameDataSingleton.GetInstance.HaveCharacter08 = 1;
			GameDataSingleton.GetInstance.Char08InGamePurchased = 1;
			break;
		case 9:
			GameDataSingleton.GetInstance.HaveCharacter09 = 1;
			GameDataSingleton.GetInstance.Char09InGamePurchased = 1;
			break;
		case 10:
			GameDataSingleton.GetInstance.HaveCharacter10 = 1;
			GameDataSingleton.GetInstance.Char10InGamePurchased = 1;
			break;
		case 11:
			GameDataSingleton.GetInstance.HaveCharacter11 = 1;
			GameDataSingleton.GetInstance.Char11InGamePurchased = 1;
			break;
		}
		UpdateBlackSprites();
		CheckIfCharEnabled();
		CheckIfDisableUnlockAll();
		// Price comes from the shared focused index. For example, FocusedCharacter 3 with
		// charactersPrice[3] = 500 and 1200 coins leaves 700. The earlier CheckIfCharEnabled does
		// not read coins, since the character is owned by then.
		GameDataSingleton.GetInstance.TotalCoins -= charactersPrice[GameDataSingleton.GetInstance.FocusedCharacter];
		
		currentCoinsLabel.text = GameDataSingleton.GetInstance.TotalCoins.ToString();
		GameDataSingleton.GetInstance.audioManager.Play(unlockCharacterAudio, Vector3.zero, false);

		GameDataSingleton.GetInstance.SaveData();
	}
	
	/// <summary>
	/// Sets the money price label, then shows the owned layout when HaveCharacterNN equals 1. Any
	/// other value counts as not owned. A focusedChar outside 0 to 11 changes only the label.
	/// </summary>
	private void CheckIfCharEnabled () {
		charactersMoneyPrice.text = GetPrice(focusedChar);
		switch (focusedChar) {
			case 0:
				if (GameDataSingleton.GetInstance.HaveCharacter00 == 1) {
					EnableCharacter();
				}
				else {
					DisableCharacter();
				}
				break;
			case 1:
				if (GameDataSingleton.GetInstance.HaveCharacter01 == 1) {
					EnableCharacter();
				}
				else {
					DisableCharacter();
				}
				break;
			case 2:
				if (GameDataSingleton.GetInstance.HaveCharacter02 == 1) {
					EnableCharacter();
				}
				else {
					DisableCharacter();
				}
				break;
			case 3:
				if (GameDataSingleton.GetInstance.HaveCharacter03 == 1) {
					EnableCharacter();
				}
				else {
					DisableCharacter();
				}
				break;
			case 4:
				if (GameDataSingleton.GetInstance.HaveCharacter04 == 1) {
					EnableCharacter();
				}
				else {
					DisableCharacter();
				}
				break;
			case 5:
				if (GameDataSingleton.GetInstance.HaveCharacter05 == 1) {
					EnableCharacter();
				}
				else {
					DisableCharacter();
				}
				break;
			case 6:
				if (GameDataSingleton.GetInstance.HaveCharacter06 == 1) {
					EnableCharacter();
				}
				else {
					DisableCharacter();
				}
				break;
			case 7:
				if (GameDataSingleton.GetInstance.HaveCharacter07 == 1) {
					EnableCharacter();
				}
				else {
					DisableCharacter();
				}
				break;
			case 8:
				if (GameDataSingleton.GetInstance.HaveCharacter08 == 1) {
					EnableCharacter();
				}
				else {
					DisableCharacter();
				}
				break;
			case 9:
				if (GameDataSingleton.GetInstance.HaveCharacter09 == 1) {
					EnableCharacter();
				}
				else {
					DisableCharacter();
				}
				break;
			case 10:
				if (GameDataSingleton.GetInstance.HaveCharacter10 == 1) {
					EnableCharacter();
				}
				else {
					DisableCharacter();
				}
				break;
			case 11:
				if (GameDataSingleton.GetInstance.HaveCharacter11 == 1) {
					EnableCharacter();
				}
				else {
					DisableCharacter();
				}
				break;
		}
	}
	
	/// <summary>
	/// For an owned character, shows the "selected" marker if it is the current selection and the
	/// select button otherwise. Both purchase buttons are hidden.
	/// </summary>
	private void EnableCharacter () {
		if (GameDataSingleton.GetInstance.SelectedCharacter == focusedChar) {
			selectedCharButton.gameObject.SetActive(true);
			selectCharButton.gameObject.SetActive(false);
		}
		else {
			selectedCharButton.gameObject.SetActive(false);
			selectCharButton.gameObject.SetActive(true);
		}
		coinPurchaseButton.gameObject.SetActive(false);
		moneyPurchaseButton.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// For an unowned character, shows both purchase buttons and hides the select controls. The
	/// coin button stays visible but is enabled only when TotalCoins &gt;= the price. For example,
	/// 300 coins against a price of 500 gives the disabled colour with both the button and its
	/// tween disabled.
	/// </summary>
	private void DisableCharacter () {
		if (GameDataSingleton.GetInstance.TotalCoins >= charactersPrice[focusedChar]) {
			coinPurchaseButton.defaultColor = purchaseColorButton_Enabled;
			coinPurchaseButton.enabled = true;
			coinPurchasePlayTween.enabled = true;
		}
		else {
			coinPurchaseButton.defaultColor = purchaseColorButton_Disabled;
			coinPurchaseButton.enabled = false;
			coinPurchasePlayTween.enabled = false;
		}
		// The coin label shows the price even when the player cannot afford it.
		coinPurchaseLabel.text = charactersPrice[focusedChar].ToString();
		coinPurchaseButton.gameObject.SetActive(true);
		moneyPurchaseButton.gameObject.SetActive(true);
		selectCharButton.gameObject.SetActive(false);
		selectedCharButton.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Hides the dark overlay of each owned character and shows it for each unowned one, checking
	/// flags 00 to 11 by array index.
	/// </summary>
	private void UpdateBlackSprites () {
		for (int i=0; i < charactersBlackSprite.Length; ++i) {
			switch (i) {
				case 0:
					if (GameDataSingleton.GetInstance.HaveCharacter00 == 1) {
						charactersBlackSprite[i].enabled = false;
					}
					else {
						charactersBlackSprite[i].enabled = true;
					}
					break;
				case 1:
					if (GameDataSingleton.GetInstance.HaveCharacter01 == 1) {
						charactersBlackSprite[i].enabled = false;
					}
					else {
						charactersBlackSprite[i].enabled = true;
					}
					break;
				case 2:
					if (GameDataSingleton.GetInstance.HaveCharacter02 == 1) {
						charactersBlackSprite[i].enabled = false;
					}
					else {
						charactersBlackSprite[i].enabled = true;
					}
					break;
				case 3:
					if (GameDataSingleton.GetInstance.HaveCharacter03 == 1) {
						charactersBlackSprite[i].enabled = false;
					}
					else {
						charactersBlackSprite[i].enabled = true;
					}
					break;
				case 4:
					if (GameDataSingleton.GetInstance.HaveCharacter04 == 1) {
						charactersBlackSprite[i].enabled = false;
					}
					else {
						charactersBlackSprite[i].enabled = true;
					}
					break;
				case 5:
					if (GameDataSingleton.GetInstance.HaveCharacter05 == 1) {
						charactersBlackSprite[i].enabled = false;
					}
					else {
						charactersBlackSprite[i].enabled = true;
					}
					break;
				case 6:
					if (GameDataSingleton.GetInstance.HaveCharacter06 == 1) {
						charactersBlackSprite[i].enabled = false;
					}
					else {
						charactersBlackSprite[i].enabled = true;
					}
					break;
				case 7:
					if (GameDataSingleton.GetInstance.HaveCharacter07 == 1) {
						charactersBlackSprite[i].enabled = false;
					}
					else {
						charactersBlackSprite[i].enabled = true;
					}
					break;
				case 8:
					if (GameDataSingleton.GetInstance.HaveCharacter08 == 1) {
						charactersBlackSprite[i].enabled = false;
					}
					else {
						charactersBlackSprite[i].enabled = true;
					}
					break;
				case 9:
					if (GameDataSingleton.GetInstance.HaveCharacter09 == 1) {
						charactersBlackSprite[i].enabled = false;
					}
					else {
						charactersBlackSprite[i].enabled = true;
					}
					break;
				case 10:
					if (GameDataSingleton.GetInstance.HaveCharacter10 == 1) {
						charactersBlackSprite[i].enabled = false;
					}
					else {
						charactersBlackSprite[i].enabled = true;
					}
					break;
				case 11:
					if (GameDataSingleton.GetInstance.HaveCharacter11 == 1) {
						charactersBlackSprite[i].enabled = false;
					}
					else {
						charactersBlackSprite[i].enabled = true;
					}
					break;
			}
		}
	}
	
	/// <summary>
	/// Grants character 1 to 11 without touching coins or the in-game purchase flag. With any other
	/// number no flag changes, but the refresh, unlock sound and save still run.
	/// </summary>
	public void UnlockCharacter (int characterNumber) {
		switch (characterNumber) {
			case 1:
				GameDataSingleton.GetInstance.HaveCharacter01 = 1;
				break;
			case 2:
				GameDataSingleton.GetInstance.HaveCharacter02 = 1;
				break;
			case 3:
				GameDataSingleton.GetInstance.HaveCharacter03 = 1;
				break;
			case 4:
				GameDataSingleton.GetInstance.HaveCharacter04 = 1;
				break;
			case 5:
				GameDataSingleton.GetInstance.HaveCharacter05 = 1;
				break;
			case 6:
				GameDataSingleton.GetInstance.HaveCharacter06 = 1;
				break;
			case 7:
				GameDataSingleton.GetInstance.HaveCharacter07 = 1;
				break;
			case 8:
				GameDataSingleton.GetInstance.HaveCharacter08 = 1;
				break;
			case 9:
				GameDataSingleton.GetInstance.HaveCharacter09 = 1;
				break;
			case 10:
				GameDataSingleton.GetInstance.HaveCharacter10 = 1;
				break;
			case 11:
				GameDataSingleton.GetInstance.HaveCharacter11 = 1;
				break;
		}
		UpdateBlackSprites();
		CheckIfCharEnabled();
		CheckIfDisableUnlockAll();

		GameDataSingleton.GetInstance.audioManager.Play(unlockCharacterAudio, Vector3.zero, false);
		GameDataSingleton.GetInstance.SaveData();
	}
	
	/// <summary>
	/// Clears the ownership flag of character 1 to 11 and refreshes. It plays no sound and leaves
	/// AllCharsUnlocked as it is.
	/// </summary>
	public void RefundCharacter (int characterNumber) {
		Debug.Log("Estamos haciendo un refund del character: " + characterNumber);
		
		switch (characterNumber) {
			case 1:
				GameDataSingleton.GetInstance.HaveCharacter01 = 0;
				break;
			case 2:
				GameDataSingleton.GetInstance.HaveCharacter02 = 0;
				break;
			case 3:
				GameDataSingleton.GetInstance.HaveCharacter03 = 0;
				break;
			case 4:
				GameDataSingleton.GetInstance.HaveCharacter04 = 0;
				break;
			case 5:
				GameDataSingleton.GetInstance.HaveCharacter05 = 0;
				break;
			case 6:
				GameDataSingleton.GetInstance.HaveCharacter06 = 0;
				break;
			case 7:
				GameDataSingleton.GetInstance.HaveCharacter07 = 0;
				break;
			case 8:
				GameDataSingleton.GetInstance.HaveCharacter08 = 0;
				break;
			case 9:
				GameDataSingleton.GetInstance.HaveCharacter09 = 0;
				break;
			case 10:
				GameDataSingleton.GetInstance.HaveCharacter10 = 0;
				break;
			case 11:
				GameDataSingleton.GetInstance.HaveCharacter11 = 0;
				break;
		}
		UpdateBlackSprites();
		CheckIfCharEnabled();
		CheckIfDisableUnlockAll();
		GameDataSingleton.GetInstance.SaveData();
	}
	
	/// <summary>
	/// On mobile this method only starts a store purchase and changes no ownership flag; elsewhere
	/// the character unlocks at once through UnlockCharacter.
	/// </summary>
	public void TryPurchaseCharacterWithMoney () {
		//Si estamos en DEBUG entonces no le cobramos y se lo desbloqueamos
		if(AppEventHandler.isiOSorAndroid) {
			CharacterBuyRequest(GameDataSingleton.GetInstance.FocusedCharacter);
		}
		else {
			UnlockCharacter(GameDataSingleton.GetInstance.FocusedCharacter);
		}
	}
	
	/// <summary>
	/// Sets PlayerBuying before handing the matching product to the store. For a number outside 1
	/// to 11 the flag is still set, but nothing is bought.
	/// </summary>
	private void CharacterBuyRequest (int characterNumber) {
		GameDataSingleton.GetInstance.PlayerBuying = true;
		
		switch (characterNumber) {
			case 1:
				AlleTro.Bridge.buyProduct(AppEventHandler.Character01);
				break;
			case 2:
				AlleTro.Bridge.buyProduct(AppEventHandler.Character02);
				break;
			case 3:
				AlleTro.Bridge.buyProduct(AppEventHandler.Character03);
				break;
			case 4:
				AlleTro.Bridge.buyProduct(AppEventHandler.Character04);
				break;
			case 5:
				AlleTro.Bridge.buyProduct(AppEventHandler.Character05);
				break;
			case 6:
				AlleTro.Bridge.buyProduct(AppEventHandler.Character06);
				break;
			case 7:
				AlleTro.Bridge.buyProduct(AppEventHandler.Character07);
				break;
			case 8:
				AlleTro.Bridge.buyProduct(AppEventHandler.Character08);
				break;
			case 9:
				AlleTro.Bridge.buyProduct(AppEventHandler.Character09);
				break;
			case 10:
				AlleTro.Bridge.buyProduct(AppEventHandler.Character10);
				break;
			case 11:
				AlleTro.Bridge.buyProduct(AppEventHandler.Character11);
				break;
		}
	}
	
	/// <summary>
	/// Mobile starts the store purchase of the unlock-all product after setting PlayerBuying; other
	/// platforms unlock everything directly.
	/// </summary>
	public void TryToUnlockAllCharacters () {
		//Si estamos en DEBUG entonces no le cobramos y se lo desbloqueamos
		if(AppEventHandler.isiOSorAndroid) {
			GameDataSingleton.GetInstance.PlayerBuying = true;
			
			AlleTro.Bridge.buyProduct(AppEventHandler.UnlockAll);
		}
		else {
			UnlockAllCharacters();
		}
	}
	/// <summary>
	/// Sets AllCharsUnlocked and the flags for characters 1 to 11; character 00 is not touched.
	/// IsUnlockAllPurchased then disables the unlock-all button because the flag is now 1.
	/// </summary>
	public void UnlockAllCharacters () {
		GameDataSingleton.GetInstance.AllCharsUnlocked = 1;
		GameDataSingleton.GetInstance.HaveCharacter01 = 1;
		GameDataSingleton.GetInstance.HaveCharacter02 = 1;
		GameDataSingleton.GetInstance.HaveCharacter03 = 1;
		GameDataSingleton.GetInstance.HaveCharacter04 = 1;
		GameDataSingleton.GetInstance.HaveCharacter05 = 1;
		GameDataSingleton.GetInstance.HaveCharacter06 = 1;
		GameDataSingleton.GetInstance.HaveCharacter07 = 1;
		GameDataSingleton.GetInstance.HaveCharacter08 = 1;
		GameDataSingleton.GetInstance.HaveCharacter09 = 1;
		GameDataSingleton.GetInstance.HaveCharacter10 = 1;
		GameDataSingleton.GetInstance.HaveCharacter11 = 1;
		UpdateBlackSprites();
		CheckIfCharEnabled();
		IsUnlockAllPurchased();
		GameDataSingleton.GetInstance.audioManager.Play(unlockCharacterAudio, Vector3.zero, false);
		GameDataSingleton.GetInstance.SaveData();
	}
	
	/// <summary>
	/// Clears AllCharsUnlocked and the flags for characters 1 to 11. IsUnlockAllPurchased
	/// re-enables the unlock-all button; the sprites and character buttons are not refreshed here.
	/// </summary>
	public void RefundUnlockAllCharacters () {
		GameDataSingleton.GetInstance.AllCharsUnlocked = 0;
		GameDataSingleton.GetInstance.HaveCharacter01 = 0;
		GameDataSingleton.GetInstance.HaveCharacter02 = 0;
		GameDataSingleton.GetInstance.HaveCharacter03 = 0;
		GameDataSingleton.GetInstance.HaveCharacter04 = 0;
		GameDataSingleton.GetInstance.HaveCharacter05 = 0;
		GameDataSingleton.GetInstance.HaveCharacter06 = 0;
		GameDataSingleton.GetInstance.HaveCharacter07 = 0;
		GameDataSingleton.GetInstance.HaveCharacter08 = 0;
		GameDataSingleton.GetInstance.HaveCharacter09 = 0;
		GameDataSingleton.GetInstance.HaveCharacter10 = 0;
		GameDataSingleton.GetInstance.HaveCharacter11 = 0;
		IsUnlockAllPurchased();
		GameDataSingleton.GetInstance.SaveData();
	}
	
	/// <summary>
	/// Sets the unlock-all button in both directions, based on AllCharsUnlocked alone.
	/// </summary>
	private void IsUnlockAllPurchased () {
		if (GameDataSingleton.GetInstance.AllCharsUnlocked == 1) {
			DisableUnlockAllButton();
		}
		else {
			EnableUnlockAllButton();
		}
		
	}
	
	/// <summary>
	/// Recolours the button and disables both it and its tween so it cannot be pressed.
	/// </summary>
	private void DisableUnlockAllButton () {
		unlockAllButton.defaultColor = disabledButtons;
		unlockAllButton.enabled = false;
		unlockAllButton.GetComponent<UIPlayTween>().enabled = false;
	}
	
	private void EnableUnlockAllButton () {
		unlockAllButton.defaultColor = enabledButtons;
		unlockAllButton.enabled = true;
		unlockAllButton.GetComponent<UIPlayTween>().enabled = true;
	}
	
	/// <summary>
	/// Only ever disables the button; re-enabling goes through IsUnlockAllPurchased. The button is
	/// also disabled once characters 1 to 11 are all owned one by one, even while AllCharsUnlocked
	/// is 0.
	/// </summary>
	private void CheckIfDisableUnlockAll () {
		if (GameDataSingleton.GetInstance.AllCharsUnlocked == 1) {
			DisableUnlockAllButton();
			return;
		}
		if (GameDataSingleton.GetInstance.HaveCharacter01 == 1 && GameDataSingleton.GetInstance.HaveCharacter02 == 1 && GameDataSingleton.GetInstance.HaveCharacter03 == 1 && GameDataSingleton.GetInstance.HaveCharacter04 == 1 && GameDataSingleton.GetInstance.HaveCharacter05 == 1 && GameDataSingleton.GetInstance.HaveCharacter06 == 1 && GameDataSingleton.GetInstance.HaveCharacter07 == 1 && GameDataSingleton.GetInstance.HaveCharacter08 == 1 && GameDataSingleton.GetInstance.HaveCharacter09 == 1 && GameDataSingleton.GetInstance.HaveCharacter10 == 1 && GameDataSingleton.GetInstance.HaveCharacter11 == 1) {
			DisableUnlockAllButton();
		}
	}
	
	/// <summary>
	/// Same pattern as the other Try methods: on mobile, set PlayerBuying and start the store
	/// purchase; elsewhere, remove ads directly.
	/// </summary>
	public void TryToRemoveAds () {
		if(AppEventHandler.isiOSorAndroid) {
			GameDataSingleton.GetInstance.PlayerBuying = true;
			
			AlleTro.Bridge.buyProduct(AppEventHandler.RemoveAds);
		}
		else {
			RemoveAds();
		}
	}
	/// <summary>
	/// Sets AreAdsRemoved to 1, plays the unlock sound, greys out the remove-ads button and saves.
	/// </summary>
	public void RemoveAds () {
		GameDataSingleton.GetInstance.AreAdsRemoved = 1;
		
		GameDataSingleton.GetInstance.audioManager.Play(unlockCharacterAudio, Vector3.zero, false);
		IsRemoveAdsPurchased();
		GameDataSingleton.GetInstance.SaveData();
	}
	
	/// <summary>
	/// Sets AreAdsRemoved back to 0, re-enables the remove-ads button and saves.
	/// </summary>
	public void RefundRemoveAds () {
		GameDataSingleton.GetInstance.AreAdsRemoved = 0;
		IsRemoveAdsPurchased();
		GameDataSingleton.GetInstance.SaveData();
	}
	
	/// <summary>
	/// Disables the remove-ads button, its colour and its tween once AreAdsRemoved is 1, and
	/// enables all three for any other value.
	/// </summary>
	private void IsRemoveAdsPurchased () {
		if (GameDataSingleton.GetInstance.AreAdsRemoved == 1) {
			removeAdsButton.defaultColor = disabledButtons;
			removeAdsButton.enabled = false;
			removeAdsButton.GetComponent<UIPlayTween>().enabled = false;
		}
		else {
			removeAdsButton.defaultColor = enabledButtons;
			removeAdsButton.enabled = true;
			removeAdsButton.GetComponent<UIPlayTween>().enabled = true;
		}
	}
	
	/// <summary>
	/// Quits the application only when the dialog result is true.
	/// </summary>
	private void OnQuitDialogComplete (bool result) {
		if (result) Application.Quit();
	}
}
