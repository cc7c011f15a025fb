// Stand-in for the Unity engine: Social, a sign-in service whose local user is never signed in, and its interfaces.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public enum UserState { Online, OnlineAndAway, OnlineAndBusy, Offline, Playing }

	public interface IUserProfile
	{
		string userName { get; }
		UserState state { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; }
		bool completed { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public string userName { get { return ""; } }
			public UserState state { get { return UserState.Offline; } }
			/// <summary>
			/// Sign-in always fails here, so callers never see an authenticated user, unlike a
			/// platform where sign-in can succeed.
			/// </summary>
			public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
		}

		sealed class Platform : ISocialPlatform
		{
			readonly LocalUser user = new LocalUser();
			public ILocalUser localUser { get { return user; } }
		}

		static readonly Platform platform = new Platform();

		public static ISocialPlatform Active { get { return platform; } }
		public static ILocalUser localUser { get { return platform.localUser; } }

		// Not signed in: no achievements come back.
		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			if (callback != null) callback(new IAchievement[0]);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null) callback(false);
		}
	}
}
