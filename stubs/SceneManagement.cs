// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): loads through the Engine stand-in.
namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager
	{
		public static void LoadScene(string name) { Application.LoadLevel(name); }
		public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName }; }
	}
}
