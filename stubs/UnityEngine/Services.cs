// Stand-ins for the ad, sign-in/leaderboard and analytics services: plain, they print what they do.
// Not the services.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
	}

	/// <summary>Ads: ready once initialized; Show plays a one-second "ad" in game time.</summary>
	public static class Advertisement
	{
		static bool initialized;
		static float showingUntil = -1;

		/// <summary>
		/// Always true here; Unity's reports whether the platform supports ads.
		/// </summary>
		public static bool isSupported { get { return true; } }
		public static bool allowPrecache { get; set; }
		public static bool isShowing { get { return Time.time < showingUntil; } }

		internal static void Reset()
		{
			initialized = false;
			showingUntil = -1;
		}

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
			Engine.Output("ads initialized");
		}

		/// <summary>
		/// The zone is ignored, while the ads library checks readiness for each zone.
		/// </summary>
		public static bool isReady(string zoneId)
		{
			return initialized;
		}

		public static void Show(string zoneId, ShowOptions options = null)
		{
			showingUntil = Time.time + 1;
			Engine.Output("ad shown " + zoneId);
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active;

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void StartSDK(string projectId)
		{
			Engine.Output("analytics started " + projectId);
		}
	}
}
