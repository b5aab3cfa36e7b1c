// Plain stand-in for Unity's UnityEngine.SceneManagement namespace: the game only names it in a using directive.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
