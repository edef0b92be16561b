// Stand-in for UnityEngine.SceneManagement (Unity is not served by a registry here): one scene holding every live object.
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public GameObject[] GetRootGameObjects() { return GameObject.live.Where(g => g.transform.parent == null).ToArray(); }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene(); }
	}
}
