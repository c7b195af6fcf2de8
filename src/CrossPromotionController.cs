/*
 * Shows one cross-promotion icon chosen at random and opens its store URL when tapped. Start hides
 * the widget and runs DownloadCrossPromotion. That coroutine loads the three icons saved on disk,
 * unless a file is missing or the saved time has expired. In that case it queries the Parse class
 * CrossAndroid for rows with show equal to yes, ordered by order, downloads each icon, and saves
 * icons, URLs, titles and a timestamp through GameDataSingleton. Clicks read URLs from
 * GameDataSingleton, so saved icons and URLs must keep the same 0–2 order.
 */
using Parse;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using AlleTro;

public class CrossPromotionController : MonoBehaviour 
{
	public UITexture crossPromotionBackground;
	public UITexture iconCrossPromotion;

	public const string crossParse = "CrossAndroid";
	
	private bool gamePendingReview = false;
	/// <summary>
	/// Index 0–2 of the icon on screen; OnClickCrossPromotion uses it to pick the matching saved
	/// URL.
	/// </summary>
	private int currentPromo;
	
	public List<Texture2D> dummyIconsCrossPromotion = new List<Texture2D>();
	public List<string> dummyUrlsCrossPromotion = new List<string>();
	public List<string> dummyNamesCrossPromotion = new List<string>();
	
	private List<Texture2D> iconsCrossPromotion = new List<Texture2D>();
	private List<string> urlsCrossPromotion = new List<string>() ;
	private List<string> namesCrossPromotion = new List<string>() ;

	void Start()
	{
		// Hidden first so nothing shows until the three icons are ready.
		HideCrossPromotion();
		StartCoroutine (DownloadCrossPromotion());
	}
	
	IEnumerator DownloadCrossPromotion()
	{
		iconsCrossPromotion.Clear ();
		urlsCrossPromotion.Clear ();
		namesCrossPromotion.Clear ();

		gamePendingReview = false;
		IEnumerable<ParseObject> results = null;

		if(!gamePendingReview) 
		{
			if ( !File.Exists(Path.Combine(Application.persistentDataPath, "iconTop.png")) || 
			     !File.Exists(Path.Combine(Application.persistentDataPath, "iconMid.png")) || 
			     !File.Exists(Path.Combine(Application.persistentDataPath, "iconBot.png")) || 
			     ExpiredTimeCrossPromotion(GameDataSingleton.GetInstance.TimeCrossPromotion)
			   ) 
			{
				ParseQuery<ParseObject> query = ParseObject.GetQuery(crossParse).WhereEqualTo("show", "yes").OrderBy("order");
				Task<IEnumerable<ParseObject>> task = query.FindAsync();
				// Polls the Parse task once per frame instead of blocking the main thread.
				while(!task.IsCompleted) 
				{  yield return null; }
				
				// A failed query leaves results null, so the widget stays hidden and nothing is
				// saved.
				try { results = task.Result; }
				catch { }
				
				if (results != null)
				{
					foreach(ParseObject obj in results) 
					{
						urlsCrossPromotion.Add(obj.Get<string>("url"));
						namesCrossPromotion.Add(obj.Get<string>("title"));
						// Overwritten for each row, so the expiry limit, in hours, ends up as the
						// time value of the last row returned.
						GameDataSingleton.GetInstance.CheckTimeCrossPromotion = obj.Get<float>("time");
						ParseFile file = obj.Get<ParseFile>("icon");
						
						WWW webResource = new WWW (file.Url.ToString());
						yield return webResource;
						
						if(string.IsNullOrEmpty(webResource.error))
						{ 
							iconsCrossPromotion.Add(webResource.texture); 
						}
						webResource.Dispose();
					}
				
					// Display and saving happen only when exactly three icons were downloaded;
					// with any other count, the previous files, URLs and timestamp stay as they
					// were.
					if(iconsCrossPromotion.Count == 3) 
					{
						ShowCrossPromotion();
						SaveTextureInDisk(iconsCrossPromotion[0],0);
						SaveTextureInDisk(iconsCrossPromotion[1],1);
						SaveTextureInDisk(iconsCrossPromotion[2],2);
						GameDataSingleton.GetInstance.UrlIcon00CrossPromotion = urlsCrossPromotion[0];
						GameDataSingleton.GetInstance.UrlIcon01CrossPromotion = urlsCrossPromotion[1];
						GameDataSingleton.GetInstance.UrlIcon02CrossPromotion = urlsCrossPromotion[2];
						GameDataSingleton.GetInstance.NameIcon00CrossPromotion = namesCrossPromotion[0];
						GameDataSingleton.GetInstance.NameIcon01CrossPromotion = namesCrossPromotion[1];
						GameDataSingleton.GetInstance.NameIcon02CrossPromotion = namesCrossPromotion[2];	
						// Stored in UTC ticks, which is what ExpiredTimeCrossPromotion subtracts
						// from.
						GameDataSingleton.GetInstance.TimeCrossPromotion = System.DateTime.UtcNow.Ticks;
						GameDataSingleton.GetInstance.SaveData();
					}
				}
			} 
			else 
			{
				// Cache hit: textures are read back from disk without any network request.
				iconsCrossPromotion.Add(ReadTextureFromDisk(0));
				iconsCrossPromotion.Add(ReadTextureFromDisk(1));
				iconsCrossPromotion.Add(ReadTextureFromDisk(2));
				ShowCrossPromotion();
			}
		} 
		else 
		{
			ShowDummyCrossPromotion();
		}
	}
	
	public void HideCrossPromotion()
	{
		iconCrossPromotion.GetComponent<UITexture> ().mainTexture = null;
		crossPromotionBackground.enabled = false; 
	}
	
	public void ShowCrossPromotion()
	{
		// Integer Random.Range excludes the maximum, so currentPromo is 0, 1 or 2 and
		// iconsCrossPromotion must hold three entries.
		currentPromo = UnityEngine.Random.Range (0 , 3);
		iconCrossPromotion.mainTexture = iconsCrossPromotion [currentPromo];
		crossPromotionBackground.enabled = true; 
	}
	
	private void ShowDummyCrossPromotion()
	{
		iconCrossPromotion.mainTexture = dummyIconsCrossPromotion [0];
		crossPromotionBackground.enabled = true; 
	}
	
	public void OnClickCrossPromotion()
	{
		if(gamePendingReview) 
		{
			Debug.Log ("OnClickCrossPromotion: " + dummyUrlsCrossPromotion[0]);
			Bridge.viewStoreProduct (dummyUrlsCrossPromotion[0]);
		}
		else 
		{
			switch (currentPromo) 
			{
			case 0:
				Debug.Log ("OnClickCrossPromotion: " + GameDataSingleton.GetInstance.UrlIcon00CrossPromotion);
				Bridge.viewStoreProduct (GameDataSingleton.GetInstance.UrlIcon00CrossPromotion);
				break;
				
			case 1:
				Debug.Log ("OnClickCrossPromotion: " + GameDataSingleton.GetInstance.UrlIcon01CrossPromotion);
				Bridge.viewStoreProduct (GameDataSingleton.GetInstance.UrlIcon01CrossPromotion);
				break;
				
			case 2:
				Debug.Log ("OnClickCrossPromotion: " + GameDataSingleton.GetInstance.UrlIcon02CrossPromotion);
				Bridge.viewStoreProduct (GameDataSingleton.GetInstance.UrlIcon02CrossPromotion);
				break;
			}
		}
	}
	
	public void SaveTextureInDisk(Texture2D texture, int index)
	{
		byte[] bytes = texture.EncodeToPNG();
		// The index picks the file name, and the same names are read back by ReadTextureFromDisk;
		// any index outside 0–2 writes nothing.
		if(index == 0) 
		{
			File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "iconTop.png"), bytes);
		} 
		else if(index == 1) 
		{
			File.WriteAllBytes(Path.Combine(Application.persistentDataPath,  "iconMid.png"), bytes);
		}
		else if(index == 2) 
		{
			File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "iconBot.png"), bytes);
		}
	}
	
	public Texture2D ReadTextureFromDisk(int index)
	{
		// LoadImage replaces this size and content with the PNG's; an index outside 0–2 returns
		// the blank 192x192 texture.
		Texture2D texture = new Texture2D (192, 192, TextureFormat.RGB24, false);
		if(index == 0) 
		{
			byte[] bytes = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "iconTop.png"));
			texture.LoadImage(bytes);
			return texture;
		} 
		else if(index == 1) 
		{
			byte[] bytes = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "iconMid.png"));
			texture.LoadImage(bytes);
			return texture;
		}
		else if(index == 2) 
		{
			byte[] bytes = File.ReadAllBytes(Path.Combine(Application.persistentDataPath,  "iconBot.png"));
			texture.LoadImage(bytes);
			return texture;
		}
		return texture;
	}
	
	public bool ExpiredTimeCrossPromotion(long time)
	{
		// Example: if the timestamp was saved 30 hours ago and CheckTimeCrossPromotion is 24,
		// TotalHours is 30, which is greater than 24, so the cache is expired and
		// DownloadCrossPromotion queries Parse again.
		TimeSpan span = new TimeSpan (DateTime.UtcNow.Ticks - time);
		if (span.TotalHours > GameDataSingleton.GetInstance.CheckTimeCrossPromotion)
		{ return true; } 
		return false;
	}
}
