/*
 * Stand-in for Facebook sign-in: signs a local user in and out. The backend stand-in links the
 * signed-in user's id.
 */
using System;

namespace Facebook.Unity
{
	public static class FB
	{
		public static bool IsLoggedIn { get; private set; }
		public static string UserId { get; private set; }

		public static void LogIn(Action<bool> callback)
		{
			IsLoggedIn = true;
			UserId = "fb-local-user";
			callback(true);
		}

		public static void LogOut()
		{
			IsLoggedIn = false;
			UserId = null;
		}
	}
}
