// Stand-in for Unity's UnityEngine.SceneManagement, not its code: a scene load is handed to the
// loader that the program hosting the scenes registers.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<int> loader;

        public static void LoadScene(int sceneBuildIndex)
        {
            loader(sceneBuildIndex);
        }
    }
}
