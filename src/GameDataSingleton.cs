/*
 * Keeps the game's player data in one lazily created shared object: scores, coins, game counters,
 * character ownership and purchase flags, ad and audio settings, achievements and cross-promotion
 * values. The first read of GetInstance builds the object and runs LoadData, which, key by key,
 * either pulls a stored PlayerPrefs value into a field or seeds PlayerPrefs with the field's
 * current default. Callers change values through the properties and must call SaveData to write
 * them back and flush them to disk. ResetData writes fresh-start values, flushes them and reloads
 * them. Score of the last game, selected and focused character, the Transform, the login and ad
 * flags and the three view references are never written by SaveData, so they last only for the
 * session.
 */
using System.Xml.Serialization;

using UnityEngine;

public class GameDataSingleton{

	/// <summary>
	/// Private so that the only way to get an object is GetInstance, which also guarantees LoadData
	/// has run on it.
	/// </summary>
	private GameDataSingleton(){}
	
	/// <summary>
	/// The one shared object; null until GetInstance is first read, then kept for the rest of the
	/// run.
	/// </summary>
	static GameDataSingleton instance=null;
	/// <summary>
	/// Lazy accessor: the first read creates the object and loads stored data, and every later read
	/// returns the same object without touching PlayerPrefs.
	/// </summary>
	public static GameDataSingleton GetInstance
	{
		get{
			if(instance==null){
				instance = new GameDataSingleton();
				// LoadData runs after construction so the field initializers (character 00 owned,
				// audio on, empty icon strings) already hold the values it writes for missing
				// keys.
				instance.LoadData();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// For each key, a stored value overwrites the field, and a missing key is created from the
	/// field's current value. On a first launch with no "HaveCharacter00" key, 1 from the
	/// initializer is written; on later launches the stored value is read instead. Seeded keys are
	/// only set here, not flushed; they reach disk at the next PlayerPrefs.Save.
	/// </summary>
	public void LoadData()
	{
		// Goes through the property setters, so each property's own conversion (such as the
		// achievement bool mapping) applies to loaded values.
		if(PlayerPrefs.HasKey("BestScore")){BestScore = PlayerPrefs.GetInt("BestScore");}
		else{PlayerPrefs.SetInt("BestScore",BestScore);}
		
		if(PlayerPrefs.HasKey("TotalCoins")){TotalCoins = PlayerPrefs.GetInt("TotalCoins");}
		else{PlayerPrefs.SetInt("TotalCoins",TotalCoins);}
		
		if(PlayerPrefs.HasKey("TotalGamesPlayed")){TotalGamesPlayed = PlayerPrefs.GetInt("TotalGamesPlayed");}
		else{PlayerPrefs.SetInt("TotalGamesPlayed",TotalGamesPlayed);}
		
		if(PlayerPrefs.HasKey("GamesPlayedAfterFreeCoins")){GamesPlayedAfterFreeCoins = PlayerPrefs.GetInt("GamesPlayedAfterFreeCoins");}
		else{PlayerPrefs.SetInt("GamesPlayedAfterFreeCoins",GamesPlayedAfterFreeCoins);}
		
		// Stored and read back as a plain int; any nonzero value stays as it is, since no check or
		// clamp is applied.
		if(PlayerPrefs.HasKey("CanRecieveFreeCoins")){CanRecieveFreeCoins = PlayerPrefs.GetInt("CanRecieveFreeCoins");}
		else{PlayerPrefs.SetInt("CanRecieveFreeCoins",CanRecieveFreeCoins);}
		
		if(PlayerPrefs.HasKey("GamesPlayedAfterVideo")){GamesPlayedAfterVideo = PlayerPrefs.GetInt("GamesPlayedAfterVideo");}
		else{PlayerPrefs.SetInt("GamesPlayedAfterVideo",GamesPlayedAfterVideo);}
		
		if(PlayerPrefs.HasKey("CanSeeNewVideo")){CanSeeNewVideo = PlayerPrefs.GetInt("CanSeeNewVideo");}
		else{PlayerPrefs.SetInt("CanSeeNewVideo",CanSeeNewVideo);}
		
		if(PlayerPrefs.HasKey("AllCharsUnlocked")){AllCharsUnlocked = PlayerPrefs.GetInt("AllCharsUnlocked");}
		else{PlayerPrefs.SetInt("AllCharsUnlocked",AllCharsUnlocked);}
		
		// Character 00 is the only ownership key whose seed value is 1; characters 01 to 11 seed
		// as 0.
		if(PlayerPrefs.HasKey("HaveCharacter00")){HaveCharacter00 = PlayerPrefs.GetInt("HaveCharacter00");}
		else{PlayerPrefs.SetInt("HaveCharacter00",HaveCharacter00);}
		
		if(PlayerPrefs.HasKey("HaveCharacter01")){HaveCharacter01 = PlayerPrefs.GetInt("HaveCharacter01");}
		else{PlayerPrefs.SetInt("HaveCharacter01",HaveCharacter01);}
		
		if(PlayerPrefs.HasKey("HaveCharacter02")){HaveCharacter02 = PlayerPrefs.GetInt("HaveCharacter02");}
		else{PlayerPrefs.SetInt("HaveCharacter02",HaveCharacter02);}
		
		if(PlayerPrefs.HasKey("HaveCharacter03")){HaveCharacter03 = PlayerPrefs.GetInt("HaveCharacter03");}
		else{PlayerPrefs.SetInt("HaveCharacter03",HaveCharacter03);}
		
		if(PlayerPrefs.HasKey("HaveCharacter04")){HaveCharacter04 = PlayerPrefs.GetInt("HaveCharacter04");}
		else{PlayerPrefs.SetInt("HaveCharacter04",HaveCharacter04);}
		
		if(PlayerPrefs.HasKey("HaveCharacter05")){HaveCharacter05 = PlayerPrefs.GetInt("HaveCharacter05");}
		else{PlayerPrefs.SetInt("HaveCharacter05",HaveCharacter05);}
		
		if(PlayerPrefs.HasKey("HaveCharacter06")){HaveCharacter06 = PlayerPrefs.GetInt("HaveCharacter06");}
		else{PlayerPrefs.SetInt("HaveCharacter06",HaveCharacter06);}
		
		if(PlayerPrefs.HasKey("HaveCharacter07")){HaveCharacter07 = PlayerPrefs.GetInt("HaveCharacter07");}
		else{PlayerPrefs.SetInt("HaveCharacter07",HaveCharacter07);}
		
		if(PlayerPrefs.HasKey("HaveCharacter08")){HaveCharacter08 = PlayerPrefs.GetInt("HaveCharacter08");}
		else{PlayerPrefs.SetInt("HaveCharacter08",HaveCharacter08);}
		
		if(PlayerPrefs.HasKey("HaveCharacter09")){HaveCharacter09 = PlayerPrefs.GetInt("HaveCharacter09");}
		else{PlayerPrefs.SetInt("HaveCharacter09",HaveCharacter09);}
		
		if(PlayerPrefs.HasKey("HaveCharacter10")){HaveCharacter10 = PlayerPrefs.GetInt("HaveCharacter10");}
		else{PlayerPrefs.SetInt("HaveCharacter10",HaveCharacter10);}
		
		if(PlayerPrefs.HasKey("HaveCharacter11")){HaveCharacter11 = PlayerPrefs.GetInt("HaveCharacter11");}
		else{PlayerPrefs.SetInt("HaveCharacter11",HaveCharacter11);}
		
		if(PlayerPrefs.HasKey("AreAdsRemoved")){AreAdsRemoved = PlayerPrefs.GetInt("AreAdsRemoved");}
		else{PlayerPrefs.SetInt("AreAdsRemoved",AreAdsRemoved);}

        // Purchase counters exist for characters 01 to 11 only; there is no key for character 00.
        if (PlayerPrefs.HasKey("Char01InGamePurchased")) { Char01InGamePurchased = PlayerPrefs.GetInt("Char01InGamePurchased"); }
        else { PlayerPrefs.SetInt("Char01InGamePurchased", Char01InGamePurchased); }

        if (PlayerPrefs.HasKey("Char02InGamePurchased")) { Char02InGamePurchased = PlayerPrefs.GetInt("Char02InGamePurchased"); }
        else { PlayerPrefs.SetInt("Char02InGamePurchased", Char02InGamePurchased); }

        if (PlayerPrefs.HasKey("Char03InGamePurchased")) { Char03InGamePurchased = PlayerPrefs.GetInt("Char03InGamePurchased"); }
        else { PlayerPrefs.SetInt("Char03InGamePurchased", Char03InGamePurchased); }

        if (PlayerPrefs.HasKey("Char04InGamePurchased")) { Char04InGamePurchased = PlayerPrefs.GetInt("Char04InGamePurchased"); }
        else { PlayerPrefs.SetInt("Char04InGamePurchased", Char04InGamePurchased); }

        if (PlayerPrefs.HasKey("Char05InGamePurchased")) { Char05InGamePurchased = PlayerPrefs.GetInt("Char05InGamePurchased"); }
        else { PlayerPrefs.SetInt("Char05InGamePurchased", Char05InGamePurchased); }

        if (PlayerPrefs.HasKey("Char06InGamePurchased")) { Char06InGamePurchased = PlayerPrefs.GetInt("Char06InGamePurchased"); }
        else { PlayerPrefs.SetInt("Char06InGamePurchased", Char06InGamePurchased); }

        if (PlayerPrefs.HasKey("Char07InGamePurchased")) { Char07InGamePurchased = PlayerPrefs.GetInt("Char07InGamePurchased"); }
        else { PlayerPrefs.SetInt("Char07InGamePurchased", Char07InGamePurchased); }

        if (PlayerPrefs.HasKey("Char08InGamePurchased")) { Char08InGamePurchased = PlayerPrefs.GetInt("Char08InGamePurchased"); }
        else { PlayerPrefs.SetInt("Char08InGamePurchased", Char08InGamePurchased); }

        if (PlayerPrefs.HasKey("Char09InGamePurchased")) { Char09InGamePurchased = PlayerPrefs.GetInt("Char09InGamePurchased"); }
        else { PlayerPrefs.SetInt("Char09InGamePurchased", Char09InGamePurchased); }

        if (PlayerPrefs.HasKey("Char10InGamePurchased")) { Char10InGamePurchased = PlayerPrefs.GetInt("Char10InGamePurchased"); }
        else { PlayerPrefs.SetInt("Char10InGamePurchased", Char10InGamePurchased); }

        if (PlayerPrefs.HasKey("Char11InGamePurchased")) { Char11InGamePurchased = PlayerPrefs.GetInt("Char11InGamePurchased"); }
        else { PlayerPrefs.SetInt("Char11InGamePurchased", Char11InGamePurchased); }

        // PlayerPrefs has no long setter, so the value is kept as a decimal string. The seed
        // writes "0" (default long concatenated with an empty string), and long.Parse throws a
        // FormatException if the stored text is not a whole number in long range.
        if (PlayerPrefs.HasKey("LastTimeCrossPromotion")) { LastTimeCrossPromotion = long.Parse(PlayerPrefs.GetString("LastTimeCrossPromotion")); }
        else { PlayerPrefs.SetString("LastTimeCrossPromotion",""+ LastTimeCrossPromotion); }

        // Stored with PlayerPrefs' float type, so it round-trips without string conversion.
        if (PlayerPrefs.HasKey("LastCheckTimeCrossPromotion")) { LastCheckTimeCrossPromotion = PlayerPrefs.GetFloat("LastCheckTimeCrossPromotion"); }
        else { PlayerPrefs.SetFloat("LastCheckTimeCrossPromotion", LastCheckTimeCrossPromotion); }

        // The six icon keys seed as empty strings from the field initializers, so a first launch
        // stores "" rather than null.
        if (PlayerPrefs.HasKey("Icon00Url")) { Icon00Url = PlayerPrefs.GetString("Icon00Url"); }
        else { PlayerPrefs.SetString("Icon00Url", Icon00Url); }

        if (PlayerPrefs.HasKey("Icon01Url")) { Icon01Url = PlayerPrefs.GetString("Icon01Url"); }
        else { PlayerPrefs.SetString("Icon01Url", Icon01Url); }

        if (PlayerPrefs.HasKey("Icon02Url")) { Icon02Url = PlayerPrefs.GetString("Icon02Url"); }
        else { PlayerPrefs.SetString("Icon02Url", Icon02Url); }

        if (PlayerPrefs.HasKey("Icon00Name")) { Icon00Name = PlayerPrefs.GetString("Icon00Name"); }
        else { PlayerPrefs.SetString("Icon00Name", Icon00Name); }

        if (PlayerPrefs.HasKey("Icon01Name")) { Icon01Name = PlayerPrefs.GetString("Icon01Name"); }
        else { PlayerPrefs.SetString("Icon01Name", Icon01Name); }

        if (PlayerPrefs.HasKey("Icon02Name")) { Icon02Name = PlayerPrefs.GetString("Icon02Name"); }
        else { PlayerPrefs.SetString("Icon02Name", Icon02Name); }

        // Stored as int; any value above 0 reads as true. A stored 5 becomes true, and the setter
        // then keeps 1 in the backing field, which SaveData writes back as 1.
        if (PlayerPrefs.HasKey("Achievement00")) { Achievement00 = (PlayerPrefs.GetInt("Achievement00") > 0); }
        else { PlayerPrefs.SetInt("Achievement00", (Achievement00 ? 1 : 0)); }

        if (PlayerPrefs.HasKey("Achievement01")) { Achievement01 = (PlayerPrefs.GetInt("Achievement01") > 0); }
        else { PlayerPrefs.SetInt("Achievement01", (Achievement01 ? 1 : 0)); }

        if (PlayerPrefs.HasKey("Achievement02")) { Achievement02 = (PlayerPrefs.GetInt("Achievement02") > 0); }
        else { PlayerPrefs.SetInt("Achievement02", (Achievement02 ? 1 : 0)); }

        if (PlayerPrefs.HasKey("Achievement03")) { Achievement03 = (PlayerPrefs.GetInt("Achievement03") > 0); }
        else { PlayerPrefs.SetInt("Achievement03", (Achievement03 ? 1 : 0)); }

        if (PlayerPrefs.HasKey("Achievement04")) { Achievement04 = (PlayerPrefs.GetInt("Achievement04") > 0); }
        else { PlayerPrefs.SetInt("Achievement04", (Achievement04 ? 1 : 0)); }

        // Seeds as 1 from the initializer, so a first launch starts with audio on.
        if (PlayerPrefs.HasKey("IsAudioEnabled")){IsAudioEnabled = PlayerPrefs.GetInt("IsAudioEnabled");}
		else{PlayerPrefs.SetInt("IsAudioEnabled",IsAudioEnabled);}
		
	}
	
	/// <summary>
	/// Writes every persistent field, the cross-promotion values included, and then flushes to disk.
	/// </summary>
	public void SaveData()
	{
		// Every persistent key is set again from the current fields, whether or not it changed;
		// the order does not matter because nothing is flushed until the final Save.
		PlayerPrefs.SetInt("BestScore",BestScore);
		PlayerPrefs.SetInt("TotalCoins",TotalCoins);
		
		PlayerPrefs.SetInt("TotalGamesPlayed",TotalGamesPlayed);
		PlayerPrefs.SetInt("GamesPlayedAfterFreeCoins",GamesPlayedAfterFreeCoins);
		PlayerPrefs.SetInt("CanRecieveFreeCoins",CanRecieveFreeCoins);
		PlayerPrefs.SetInt("GamesPlayedAfterVideo",GamesPlayedAfterVideo);
		PlayerPrefs.SetInt("CanSeeNewVideo",CanSeeNewVideo);
		PlayerPrefs.SetInt("AllCharsUnlocked",AllCharsUnlocked);
		
		PlayerPrefs.SetInt("HaveCharacter00",HaveCharacter00);
		PlayerPrefs.SetInt("HaveCharacter01",HaveCharacter01);
		PlayerPrefs.SetInt("HaveCharacter02",HaveCharacter02);
		PlayerPrefs.SetInt("HaveCharacter03",HaveCharacter03);
		PlayerPrefs.SetInt("HaveCharacter04",HaveCharacter04);
		PlayerPrefs.SetInt("HaveCharacter05",HaveCharacter05);
		PlayerPrefs.SetInt("HaveCharacter06",HaveCharacter06);
		PlayerPrefs.SetInt("HaveCharacter07",HaveCharacter07);
		PlayerPrefs.SetInt("HaveCharacter08",HaveCharacter08);
		PlayerPrefs.SetInt("HaveCharacter09",HaveCharacter09);
		PlayerPrefs.SetInt("HaveCharacter10",HaveCharacter10);
		PlayerPrefs.SetInt("HaveCharacter11",HaveCharacter11);
		
		PlayerPrefs.SetInt("AreAdsRemoved",AreAdsRemoved);

        // Same character 01 to 11 range as LoadData.
        PlayerPrefs.SetInt("Char01InGamePurchased", Char01InGamePurchased);
        PlayerPrefs.SetInt("Char02InGamePurchased", Char02InGamePurchased);
        PlayerPrefs.SetInt("Char03InGamePurchased", Char03InGamePurchased);
        PlayerPrefs.SetInt("Char04InGamePurchased", Char04InGamePurchased);
        PlayerPrefs.SetInt("Char05InGamePurchased", Char05InGamePurchased);
        PlayerPrefs.SetInt("Char06InGamePurchased", Char06InGamePurchased);
        PlayerPrefs.SetInt("Char07InGamePurchased", Char07InGamePurchased);
        PlayerPrefs.SetInt("Char08InGamePurchased", Char08InGamePurchased);
        PlayerPrefs.SetInt("Char09InGamePurchased", Char09InGamePurchased);
        PlayerPrefs.SetInt("Char10InGamePurchased", Char10InGamePurchased);
        PlayerPrefs.SetInt("Char11InGamePurchased", Char11InGamePurchased);

        // Bool to 1/0, the inverse of the "greater than 0" test in LoadData.
        PlayerPrefs.SetInt("Achievement00", (Achievement00 ? 1 : 0));
        PlayerPrefs.SetInt("Achievement01", (Achievement01 ? 1 : 0));
        PlayerPrefs.SetInt("Achievement02", (Achievement02 ? 1 : 0));
        PlayerPrefs.SetInt("Achievement03", (Achievement03 ? 1 : 0));
        PlayerPrefs.SetInt("Achievement04", (Achievement04 ? 1 : 0));

        PlayerPrefs.SetInt("IsAudioEnabled",IsAudioEnabled);

        // Written as a decimal string so that long.Parse in LoadData can read it back; 1234 is
        // stored as "1234".
        PlayerPrefs.SetString("LastTimeCrossPromotion", "" + LastTimeCrossPromotion);
        PlayerPrefs.SetFloat("LastCheckTimeCrossPromotion", LastCheckTimeCrossPromotion);
        PlayerPrefs.SetString("Icon00Url", Icon00Url);
        PlayerPrefs.SetString("Icon01Url", Icon01Url);
        PlayerPrefs.SetString("Icon02Url", Icon02Url);
        PlayerPrefs.SetString("Icon00Name", Icon00Name);
        PlayerPrefs.SetString("Icon01Name", Icon01Name);
        PlayerPrefs.SetString("Icon02Name", Icon02Name);
		
		// Flushes all the values set above to disk; until this call they are only held by
		// PlayerPrefs in memory.
		PlayerPrefs.Save();		
	}

    /// <summary>
    /// Overwrites the stored keys with fresh-start values, flushes them and loads them into the
    /// fields of this instance, so a later SaveData keeps the reset.
    /// </summary>
    public void ResetData()
    {
        // Scores, coins and every counter and flag go back to 0, apart from the two keys set to 1
        // below.
        PlayerPrefs.SetInt("BestScore", 0);
        PlayerPrefs.SetInt("TotalCoins", 0);
        PlayerPrefs.SetInt("TotalGamesPlayed",0);
		PlayerPrefs.SetInt("GamesPlayedAfterFreeCoins",0);
		PlayerPrefs.SetInt("CanRecieveFreeCoins",0);
		PlayerPrefs.SetInt("GamesPlayedAfterVideo",0);
		PlayerPrefs.SetInt("CanSeeNewVideo",0);
		PlayerPrefs.SetInt("AllCharsUnlocked",0);
        // Character 00 stays owned after a reset, matching its field initializer.
        PlayerPrefs.SetInt("HaveCharacter00", 1);
        PlayerPrefs.SetInt("HaveCharacter01", 0);
        PlayerPrefs.SetInt("HaveCharacter02", 0);
        PlayerPrefs.SetInt("HaveCharacter03", 0);
        PlayerPrefs.SetInt("HaveCharacter04", 0);
        PlayerPrefs.SetInt("HaveCharacter05", 0);
        PlayerPrefs.SetInt("HaveCharacter06", 0);
        PlayerPrefs.SetInt("HaveCharacter07", 0);
        PlayerPrefs.SetInt("HaveCharacter08", 0);
        PlayerPrefs.SetInt("HaveCharacter09", 0);
        PlayerPrefs.SetInt("HaveCharacter10", 0);
        PlayerPrefs.SetInt("HaveCharacter11", 0);
        PlayerPrefs.SetInt("AreAdsRemoved", 0);
        PlayerPrefs.SetInt("Char01InGamePurchased", 0);
        PlayerPrefs.SetInt("Char02InGamePurchased", 0);
        PlayerPrefs.SetInt("Char03InGamePurchased", 0);
        PlayerPrefs.SetInt("Char04InGamePurchased", 0);
        PlayerPrefs.SetInt("Char05InGamePurchased", 0);
        PlayerPrefs.SetInt("Char06InGamePurchased", 0);
        PlayerPrefs.SetInt("Char07InGamePurchased", 0);
        PlayerPrefs.SetInt("Char08InGamePurchased", 0);
        PlayerPrefs.SetInt("Char09InGamePurchased", 0);
        PlayerPrefs.SetInt("Char10InGamePurchased", 0);
        PlayerPrefs.SetInt("Char11InGamePurchased", 0);
        // Cross-promotion keys are not reset here, so the time, check time, icon URLs and names
        // keep their stored values.
        PlayerPrefs.SetInt("Achievement00", 0);
        PlayerPrefs.SetInt("Achievement01", 0);
        PlayerPrefs.SetInt("Achievement02", 0);
        PlayerPrefs.SetInt("Achievement03", 0);
        PlayerPrefs.SetInt("Achievement04", 0);
        // Audio is switched back on, the same as the first-launch default.
        PlayerPrefs.SetInt("IsAudioEnabled", 1);
        PlayerPrefs.Save();
        // Every key now exists, so each LoadData branch reads and the fields take the reset
        // values; without this the old field values would survive and a later SaveData would write
        // them back over the reset.
        LoadData();
    }
	
	/* GETTERS AND SETTERS TO USE SINGLETON */	
	int bestScore;
	/// <summary>
	/// Session only: no key is read or written for it.
	/// </summary>
	int lastScore;
	int totalCoins;
	/// <summary>
	/// Session only, like lastScore.
	/// </summary>
	int lastGameCoins;
	
	int totalGamesPlayed;
	int gamesPlayedAfterFreeCoins;
	/// <summary>
	/// Used as an int flag and persisted like the counters above it.
	/// </summary>
	int canRecieveFreeCoins;
	int gamesPlayedAfterVideo;
	int canSeeNewVideo;
	
	int allCharsUnlocked;
    /// <summary>
    /// A stored "HaveCharacter00" value replaces this initializer during LoadData.
    /// </summary>
    int haveCharacter00 = 1; // Always available
	int haveCharacter01;
	int haveCharacter02;
	int haveCharacter03;
	int haveCharacter04;
	int haveCharacter05;
	int haveCharacter06;
	int haveCharacter07;
	int haveCharacter08;
	int haveCharacter09;
    int haveCharacter10;
    int haveCharacter11;

	/// <summary>
	/// Kept as an int and persisted under "AreAdsRemoved".
	/// </summary>
	int areAdsRemoved;

    /// <summary>
    /// Persisted purchase values for characters 01 to 11, stored and loaded as raw ints.
    /// </summary>
    int char01InGamePurchased;
    int char02InGamePurchased;
    int char03InGamePurchased;
    int char04InGamePurchased;
    int char05InGamePurchased;
    int char06InGamePurchased;
    int char07InGamePurchased;
    int char08InGamePurchased;
    int char09InGamePurchased;
    int char10InGamePurchased;
    int char11InGamePurchased;

    //CROSS-PROMOTION VALUES
    long LastTimeCrossPromotion;
    /// <summary>
    /// Persisted with PlayerPrefs' float type under "LastCheckTimeCrossPromotion".
    /// </summary>
    float LastCheckTimeCrossPromotion;
    /// <summary>
    /// The empty-string initializers are the values LoadData seeds for missing icon keys.
    /// </summary>
    string Icon00Url = string.Empty;
    string Icon01Url = string.Empty;
    string Icon02Url = string.Empty;
    string Icon00Name = string.Empty;
    string Icon01Name = string.Empty;
    string Icon02Name = string.Empty;

    /// <summary>
    /// Int backing for the Achievement properties; the bool setters only ever store 0 or 1 here.
    /// </summary>
    int achievement00;
    int achievement01;
    int achievement02;
    int achievement03;
    int achievement04;

	/// <summary>
	/// Starts at 1 so a missing key is seeded with audio on.
	/// </summary>
	int isAudioEnabled = 1;
	/// <summary>
	/// Not persisted, so it returns to 0 in each new run.
	/// </summary>
	int selectedCharacter;
	int focusedCharacter;
	/// <summary>
	/// Runtime reference only; nothing in this class saves or sets it apart from the Character
	/// property.
	/// </summary>
	Transform character;

    /// <summary>
    /// Public fields that this class never assigns; they stay null until written through these
    /// fields.
    /// </summary>
    public AudioManager audioManager;
    public ShopView shopView;
    public ScoreView scoreView;

    /// <summary>
    /// Session flags that always start from the values given here, because none of them is saved.
    /// </summary>
    bool gameCenterAuth = false;
    /// <summary>
    /// Counter held for the session and never persisted.
    /// </summary>
    int playerConnectionAttemps = 0;
    bool shouldShowLeaderboard = false;
    bool showingAd = false;
    bool playerBuying = false;

	/// <summary>
	/// Plain accessor: it does not compare against LastScore, so any value set, lower or higher, is
	/// kept and saved.
	/// </summary>
	public int BestScore{
		get{
			return bestScore;
		}
		set{ bestScore = value; }
	}
	
	/// <summary>
	/// Not persisted, unlike BestScore.
	/// </summary>
	public int LastScore{
		get{
			return lastScore;
		}
		set{ lastScore = value; }
	}
	
	/// <summary>
	/// No bounds check, so negative totals are accepted and saved as given.
	/// </summary>
	public int TotalCoins{
		get{
			return totalCoins;
		}
		set{ totalCoins = value; }
	}
	
	public int LastGameCoins{
		get{
			return lastGameCoins;
		}
		set{ lastGameCoins = value; }
	}

    /// <summary>
    /// Int flag persisted under "AllCharsUnlocked".
    /// </summary>
    public int AllCharsUnlocked
    {
        get
        {
            return allCharsUnlocked;
        }
        set { allCharsUnlocked = value; }
    }

    /// <summary>
    /// Setting this changes the stored value only after SaveData; ResetData always restores it to
    /// 1.
    /// </summary>
    public int HaveCharacter00
    {
        get
        {
            return haveCharacter00;
        }
        set { haveCharacter00 = value; }
    }

    /// <summary>
    /// Ownership flag for character 01; characters 02 to 11 follow the same plain pattern.
    /// </summary>
    public int HaveCharacter01{
		get{
			return haveCharacter01;
		}
		set{ haveCharacter01 = value; }
	}
	
	public int HaveCharacter02{
		get{
			return haveCharacter02;
		}
		set{ haveCharacter02 = value; }
	}
	
	public int HaveCharacter03{
		get{
			return haveCharacter03;
		}
		set{ haveCharacter03 = value; }
	}
	
	public int HaveCharacter04{
		get{
			return haveCharacter04;
		}
		set{ haveCharacter04 = value; }
	}
	
	public int HaveCharacter05{
		get{
			return haveCharacter05;
		}
		set{ haveCharacter05 = value; }
	}
	
	public int HaveCharacter06{
		get{
			return haveCharacter06;
		}
		set{ haveCharacter06 = value; }
	}
	
	public int HaveCharacter07{
		get{
			return haveCharacter07;
		}
		set{ haveCharacter07 = value; }
	}
	
	public int HaveCharacter08{
		get{
			return haveCharacter08;
		}
		set{ haveCharacter08 = value; }
	}
	
	public int HaveCharacter09{
		get{
			return haveCharacter09;
		}
		set{ haveCharacter09 = value; }
	}

    public int HaveCharacter10
    {
        get
        {
            return haveCharacter10;
        }
        set { haveCharacter10 = value; }
    }

    public int HaveCharacter11
    {
        get
        {
            return haveCharacter11;
        }
        set { haveCharacter11 = value; }
    }

    /// <summary>
    /// Persisted int; ResetData returns it to 0.
    /// </summary>
    public int AreAdsRemoved{
		get{
			return areAdsRemoved;
		}
		set{ areAdsRemoved = value; }
	}

    /// <summary>
    /// Purchase flag for character 01; the same pattern repeats through character 11.
    /// </summary>
    public int Char01InGamePurchased
    {
        get { return char01InGamePurchased; }
        set { char01InGamePurchased = value; }
    }

    public int Char02InGamePurchased
    {
        get { return char02InGamePurchased; }
        set { char02InGamePurchased = value; }
    }

    public int Char03InGamePurchased
    {
        get { return char03InGamePurchased; }
        set { char03InGamePurchased = value; }
    }

    public int Char04InGamePurchased
    {
        get { return char04InGamePurchased; }
        set { char04InGamePurchased = value; }
    }

    public int Char05InGamePurchased
    {
        get { return char05InGamePurchased; }
        set { char05InGamePurchased = value; }
    }

    public int Char06InGamePurchased
    {
        get { return char06InGamePurchased; }
        set { char06InGamePurchased = value; }
    }

    public int Char07InGamePurchased
    {
        get { return char07InGamePurchased; }
        set { char07InGamePurchased = value; }
    }

    public int Char08InGamePurchased
    {
        get { return char08InGamePurchased; }
        set { char08InGamePurchased = value; }
    }

    public int Char09InGamePurchased
    {
        get { return char09InGamePurchased; }
        set { char09InGamePurchased = value; }
    }

    public int Char10InGamePurchased
    {
        get { return char10InGamePurchased; }
        set { char10InGamePurchased = value; }
    }

    public int Char11InGamePurchased
    {
        get { return char11InGamePurchased; }
        set { char11InGamePurchased = value; }
    }

    /// <summary>
    /// Public name for the field that LoadData parses from a string and SaveData stores as one.
    /// </summary>
    public long TimeCrossPromotion
    {
        get { return LastTimeCrossPromotion; }
        set { LastTimeCrossPromotion = value; }
    }

    /// <summary>
    /// Accessor for the float check time persisted as a PlayerPrefs float.
    /// </summary>
    public float CheckTimeCrossPromotion
    {
        get { return LastCheckTimeCrossPromotion; }
        set { LastCheckTimeCrossPromotion = value; }
    }

    /// <summary>
    /// Icon URL slot 0 of 3; assigning null here would be passed straight to SetString by SaveData.
    /// </summary>
    public string UrlIcon00CrossPromotion
    {
        get { return Icon00Url; }
        set { Icon00Url = value; }
    }

    public string UrlIcon01CrossPromotion
    {
        get { return Icon01Url; }
        set { Icon01Url = value; }
    }

    public string UrlIcon02CrossPromotion
    {
        get { return Icon02Url; }
        set { Icon02Url = value; }
    }

    /// <summary>
    /// Name slots match the URL slots by number, 00 to 02.
    /// </summary>
    public string NameIcon00CrossPromotion
    {
        get { return Icon00Name; }
        set { Icon00Name = value; }
    }

    public string NameIcon01CrossPromotion
    {
        get { return Icon01Name; }
        set { Icon01Name = value; }
    }

    public string NameIcon02CrossPromotion
    {
        get { return Icon02Name; }
        set { Icon02Name = value; }
    }

    /// <summary>
    /// Reads true for any backing value above 0 and writes 1 or 0; the same mapping is used for
    /// achievements 01 to 04.
    /// </summary>
    public bool Achievement00
    {
        get { return achievement00 > 0; }
        set { achievement00 = (value ? 1 : 0); }
    }

    public bool Achievement01
    {
        get { return achievement01 > 0; }
        set { achievement01 = (value ? 1 : 0); }
    }

    public bool Achievement02
    {
        get { return achievement02 > 0; }
        set { achievement02 = (value ? 1 : 0); }
    }

    public bool Achievement03
    {
        get { return achievement03 > 0; }
        set { achievement03 = (value ? 1 : 0); }
    }

    public bool Achievement04
    {
        get { return achievement04 > 0; }
        set { achievement04 = (value ? 1 : 0); }
    }

    /// <summary>
    /// Int rather than bool; 1 is the first-launch and post-reset value.
    /// </summary>
    public int IsAudioEnabled{
		get{
			return isAudioEnabled;
		}
		set{ isAudioEnabled = value; }
	}
	
	/// <summary>
	/// Plain counter with no increment logic here; callers set the new total before SaveData.
	/// </summary>
	public int TotalGamesPlayed{
		get{
			return totalGamesPlayed;
		}
		set{ totalGamesPlayed = value; }		
	}
	
	public int GamesPlayedAfterFreeCoins{
		get{
			return gamesPlayedAfterFreeCoins;
		}
		set{ gamesPlayedAfterFreeCoins = value; }		
	}
	
	/// <summary>
	/// Persisted flag paired with GamesPlayedAfterFreeCoins; neither is updated by this class.
	/// </summary>
	public int CanRecieveFreeCoins{
		get{
			return canRecieveFreeCoins;
		}
		set{ canRecieveFreeCoins = value; }		
	}
	
	/// <summary>
	/// Persisted counter; ResetData returns it to 0.
	/// </summary>
	public int GamesPlayedAfterVideo{
		get{
			return gamesPlayedAfterVideo;
		}
		set{ gamesPlayedAfterVideo = value; }		
	}
	
	public int CanSeeNewVideo{
		get{
			return canSeeNewVideo;
		}
		set{ canSeeNewVideo = value; }		
	}
	
	/// <summary>
	/// Not persisted, so every run starts with character 0 selected.
	/// </summary>
	public int SelectedCharacter{
		get{
			return selectedCharacter;
		}
		set{ selectedCharacter = value; }		
	}
	
	/// <summary>
	/// Session-only value, like SelectedCharacter.
	/// </summary>
	public int FocusedCharacter{
		get{
			return focusedCharacter;
		}
		set{ focusedCharacter = value; }		
	}

    /// <summary>
    /// Starts false in every run since it is never saved.
    /// </summary>
    public bool GameCenterAuth
    {
        get { return gameCenterAuth; }
        set { gameCenterAuth = value; }
    }

    /// <summary>
    /// Session-only count that starts at 0 for each new instance.
    /// </summary>
    public int PlayerConnectionAttemps
    {
        get { return playerConnectionAttemps; }
        set { playerConnectionAttemps = value; }
    }

    public bool ShouldShowLeaderboard
    {
        get { return shouldShowLeaderboard; }
        set { shouldShowLeaderboard = value; }
    }

    /// <summary>
    /// Session-only flag; never read or written by SaveData.
    /// </summary>
    public bool ShowingAd
    {
        get { return showingAd; }
        set { showingAd = value; }
    }

    /// <summary>
    /// Session-only flag, reset only by a new run.
    /// </summary>
    public bool PlayerBuying
    {
        get { return playerBuying; }
        set { playerBuying = value; }
    }

    /// <summary>
    /// Holds whatever Transform is assigned; nothing here loads, saves or clears it.
    /// </summary>
    public Transform Character{
		get{
			return character;
		}
		set{ character = value; }		
	}
	
}
