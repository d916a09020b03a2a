// Stand-in for Prime31's Play Games plug-in (a sign-in service): a local player signs in,
// achievements and what would be shown are written to the console, snapshots are kept by key.
using System.Text;
using UnityEngine;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { MostRecentlyModified }

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;

		internal static void authenticationSucceeded (string playerId) { authenticationSucceededEvent?.Invoke (playerId); }

		internal static void Reset ()
		{
			authenticationSucceededEvent = null;
			authenticationFailedEvent = null;
		}
	}

	public static class PlayGameServices
	{
		static bool signedIn;
		static Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]> ();

		internal static void Reset ()
		{
			signedIn = false;
			snapshots.Clear ();
			GPGManager.Reset ();
		}

		public static void authenticate ()
		{
			// Succeeds at once and raises the success event before returning, where the real
			// plug-in signs in through Google Play and reports later through GPGManager's events.
			signedIn = true;
			Debug.Log ("Play Games: local player signed in");
			GPGManager.authenticationSucceeded ("local player");
		}

		public static bool isSignedIn () { return signedIn; }

		public static void unlockAchievement (string achievementId, bool showsPopup) { Debug.Log ("Play Games: achievement unlocked " + achievementId); }

		public static void showAchievements () { Debug.Log ("Play Games: shows the achievements"); }

		public static void showLeaderboard (string leaderboardId) { Debug.Log ("Play Games: shows leaderboard " + leaderboardId); }

		public static void showSnapshotList (int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete) { Debug.Log ("Play Games: shows " + title); }

		public static void saveSnapshot (string snapshotName, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy policy)
		{
			snapshots [snapshotName] = data;
			Debug.Log ("Play Games: saved " + snapshotName + ": " + description);
		}

		public static void loadSnapshot (string snapshotName)
		{
			Debug.Log ("Play Games: snapshot " + snapshotName + (snapshots.TryGetValue (snapshotName, out var data) ? " holds " + Encoding.UTF8.GetString (data) : " is empty"));
		}
	}
}
