// Stand-in for the Android Native plug-in: GooglePlayManager, Google Play leaderboards and achievements.
// The service's side (the best score per board, the unlocked achievements) is kept here.
using System.Collections.Generic;
using UnityEngine;
using UnionAssets.FLE;

public enum GPBoardTimeSpan
{
	ALL_TIME
}

public enum GPCollectionType
{
	GLOBAL,
}

public class GooglePlayResult
{
	public bool isSuccess;

	public GooglePlayResult(bool isSuccess)
	{
		this.isSuccess = isSuccess;
	}
}

public class GPScore
{
	public long score;

	public GPScore(long score)
	{
		this.score = score;
	}
}

public class GPLeaderBoard
{
	public string id;
	private Dictionary<string, GPScore> currentPlayerScores = new Dictionary<string, GPScore>();

	public GPLeaderBoard(string id)
	{
		this.id = id;
	}

	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection)
	{
		GPScore score;
		currentPlayerScores.TryGetValue(timeSpan + "/" + collection, out score);
		return score;
	}

	internal void SetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection, GPScore score)
	{
		currentPlayerScores[timeSpan + "/" + collection] = score;
	}
}

public class GooglePlayManager : EventDispatcher
{
	private static GooglePlayManager _instance;

	// The service: the best score submitted per board, and the achievements unlocked.
	public Dictionary<string, long> scores = new Dictionary<string, long>();
	public HashSet<string> achievements = new HashSet<string>();

	// The boards loaded on this device (by LoadPlayerCenteredScores).
	private Dictionary<string, GPLeaderBoard> leaderBoards = new Dictionary<string, GPLeaderBoard>();

	static GooglePlayManager()
	{
		Host.Resetting += () => _instance = null;
	}

	public static GooglePlayManager instance {
		get {
			if(_instance == null) {
				_instance = new GooglePlayManager();
			}
			return _instance;
		}
	}

	public void SubmitScoreById(string leaderboardId, long score)
	{
		long best;
		if(!scores.TryGetValue(leaderboardId, out best) || score > best) {
			scores[leaderboardId] = score;
		}
		Host.Print("[score] " + leaderboardId + ": " + score);
	}

	/// <summary>
	/// maxResults is ignored and only the player's own best score is loaded, while Google Play
	/// returns up to that many scores around the player.
	/// </summary>
	public void LoadPlayerCenteredScores(string leaderboardId, GPBoardTimeSpan timeSpan, GPCollectionType collection, int maxResults)
	{
		Host.NextFrame(() => {
			bool signedIn = GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED;
			long best;
			if(signedIn && scores.TryGetValue(leaderboardId, out best)) {
				GPLeaderBoard board = GetLeaderBoard(leaderboardId);
				if(board == null) {
					board = new GPLeaderBoard(leaderboardId);
					leaderBoards[leaderboardId] = board;
				}
				board.SetCurrentPlayerScore(timeSpan, collection, new GPScore(best));
			}
			dispatch("score_request_received", new GooglePlayResult(signedIn));
		});
	}

	public GPLeaderBoard GetLeaderBoard(string leaderboardId)
	{
		GPLeaderBoard board;
		leaderBoards.TryGetValue(leaderboardId, out board);
		return board;
	}

	/// <summary>
	/// Prints the best score instead of opening the Google Play leaderboard screen.
	/// </summary>
	public void ShowLeaderBoardById(string leaderboardId)
	{
		Host.Print("[leaderboard] " + BoardLine(leaderboardId));
	}

	public void ShowLeaderBoardsUI()
	{
		List<string> lines = new List<string>();
		foreach(string id in scores.Keys) {
			lines.Add(BoardLine(id));
		}
		Host.Print("[leaderboard] all: " + (lines.Count > 0 ? string.Join(", ", lines) : "no scores"));
	}

	public void UnlockAchievement(string achievementId)
	{
		if(achievements.Add(achievementId)) {
			Host.Print("[achievement] " + achievementId);
		}
	}

	private string BoardLine(string leaderboardId)
	{
		long best;
		return leaderboardId + ": " + (scores.TryGetValue(leaderboardId, out best) ? best.ToString() : "no score");
	}
}
