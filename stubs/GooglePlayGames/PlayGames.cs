// Stand-in for the games service's plugin (sign-in, leaderboards, app state): plain, it signs
// every user in and keeps the best score per board in memory. Not the service.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
		readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback)
		{
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			best[board] = best.TryGetValue(board, out long old) ? Math.Max(old, score) : score;
			Engine.Output("leaderboard " + board + " reported " + score);
			callback(true);
		}

		public void ShowLeaderboardUI(string board)
		{
			Engine.Output("leaderboard " + board + " best " + best[board]);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener
	{
	}

	public interface AppStateClient
	{
		void LoadState(int slot, OnStateLoadedListener listener);
		void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class Misc
	{
		public static T CheckNotNull<T>(T value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			return value;
		}
	}
}
