// Stand-in for the Android Native plug-in's Google Play games manager: leaderboards kept in memory,
// seeded from the file that PLAY_DATA names (a line "player NAME", then lines
// "score BOARD_ID NAME SCORE"), real ranking and best-score keeping, achievements recorded, and the
// Google Play screens printed. Not the plug-in's code: written from its callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class GooglePlayerTemplate
{
	public string name;
}

public class GooglePlayResult
{
	public bool IsSucceeded;
	public string Message;
}

public class GPScore
{
	public long LongScore;
	public int Rank;
	public GooglePlayerTemplate Player;
}

public class GPLeaderBoard
{
	public string id;
	/// <summary>Each player's best.</summary>
	internal Dictionary<string, long> best = new Dictionary<string, long>();

	/// <summary>Best first, ranks from 1.</summary>
	public List<GPScore> GetScoresList(GPBoardTimeSpan timeSpan, GPCollectionType collection)
	{
		// Time span and collection are ignored in this stub, so every query gives the same list of
		// each player's best. Google Play instead keeps separate daily, weekly and all-time lists,
		// each in public and social collections.
		return best.OrderByDescending(kv => kv.Value).ThenBy(kv => kv.Key, StringComparer.Ordinal)
			.Select((kv, i) => new GPScore { LongScore = kv.Value, Rank = i + 1, Player = new GooglePlayerTemplate { name = kv.Key } })
			.ToList();
	}

	/// <summary>The signed-in player's score, or null when the player has none here.</summary>
	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection)
	{
		string me = GooglePlayManager.Instance.player.name;
		return GetScoresList(timeSpan, collection).FirstOrDefault(s => s.Player.name == me);
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public static event Action<GooglePlayResult> ActionLeaderboardsLoaded;
	public static event Action<GooglePlayResult> ActionScoresListLoaded;

	GooglePlayerTemplate mPlayer;
	Dictionary<string, GPLeaderBoard> boards;
	readonly List<string> achievements = new List<string>();
	string seededFrom;

	public GooglePlayerTemplate player { get { Seed(); return mPlayer; } }

	/// <summary>Read again whenever PLAY_DATA names another file.</summary>
	void Seed()
	{
		string file = Environment.GetEnvironmentVariable("PLAY_DATA") ?? "";
		if (boards != null && file == seededFrom)
			return;
		seededFrom = file;
		boards = new Dictionary<string, GPLeaderBoard>();
		mPlayer = new GooglePlayerTemplate { name = "Player" };
		if (file.Length == 0 || !File.Exists(file))
			return;
		foreach (string line in File.ReadAllLines(file))
		{
			string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 2 && w[0] == "player")
				mPlayer.name = w[1];
			else if (w.Length == 4 && w[0] == "score")
				Board(w[1]).best[w[2]] = long.Parse(w[3]);
		}
	}

	GPLeaderBoard Board(string id)
	{
		GPLeaderBoard board;
		if (!boards.TryGetValue(id, out board))
			boards[id] = board = new GPLeaderBoard { id = id };
		return board;
	}

	static bool SignedIn { get { return GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED; } }

	static GooglePlayResult Result(string error)
	{
		return new GooglePlayResult { IsSucceeded = error == null, Message = error ?? "OK" };
	}

	public void LoadLeaderBoards()
	{
		Seed();
		GooglePlayResult result = Result(SignedIn ? null : "not signed in");
		Debug.Log("[google play] load leaderboards: " + result.Message);
		if (ActionLeaderboardsLoaded != null)
			ActionLeaderboardsLoaded(result);
	}

	public void LoadPlayerCenteredScores(string leaderboardId, GPBoardTimeSpan timeSpan, GPCollectionType collection, int maxResults)
	{
		Seed();
		// This stub ignores maxResults and fetches nothing: it only checks sign-in and that the
		// board is already known. Google Play instead loads up to maxResults scores around the
		// player.
		GooglePlayResult result = Result(!SignedIn ? "not signed in" : boards.ContainsKey(leaderboardId) ? null : "unknown leaderboard " + leaderboardId);
		Debug.Log("[google play] load scores of " + leaderboardId + ": " + result.Message);
		if (ActionScoresListLoaded != null)
			ActionScoresListLoaded(result);
	}

	public GPLeaderBoard GetLeaderBoard(string leaderboardId)
	{
		Seed();
		GPLeaderBoard board;
		return boards.TryGetValue(leaderboardId, out board) ? board : null;
	}

	/// <summary>Keeps the player's best on that board.</summary>
	public void SubmitScoreById(string leaderboardId, long score)
	{
		Seed();
		GPLeaderBoard board = Board(leaderboardId);
		long best;
		if (!board.best.TryGetValue(mPlayer.name, out best) || score > best)
			board.best[mPlayer.name] = score;
		Debug.Log("[google play] score " + score + " submitted to " + leaderboardId);
	}

	public void UnlockAchievementById(string achievementId)
	{
		// This stub unlocks even when no one is signed in, unlike Google Play, which needs a
		// signed-in player.
		if (!achievements.Contains(achievementId))
			achievements.Add(achievementId);
		Debug.Log("[google play] achievement unlocked " + achievementId);
	}

	public void ShowLeaderBoardsUI()
	{
		Seed();
		Debug.Log("[google play] leaderboards:");
		foreach (GPLeaderBoard board in boards.Values)
			Debug.Log("  " + board.id + ": " + string.Join(", ", board.GetScoresList(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL)
				.Select(s => s.Rank + ". " + s.Player.name + " " + s.LongScore)));
	}

	public void ShowAchievementsUI()
	{
		Debug.Log("[google play] achievements unlocked: " + string.Join(", ", achievements));
	}
}
