// Stand-in for the engine's SceneManager: loading a scene destroys every root object not kept by
// DontDestroyOnLoad and makes its index the active scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static int activeIndex;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = activeIndex };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject gameObject in Engine.objects.ToArray())
            {
                if (gameObject.transform.parent == null && !gameObject.kept)
                {
                    Object.Destroy(gameObject);
                }
            }
            activeIndex = sceneBuildIndex;
        }
    }
}
