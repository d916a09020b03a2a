// Stand-in for Unity's scene manager: loads scenes from the host's registry at the end of the
// frame.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName) { Engine.pending = sceneName; }

		public static AsyncOperation LoadSceneAsync (string sceneName) { return Engine.loading = new AsyncOperation { scene = sceneName }; }
	}
}
