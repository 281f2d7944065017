// Stand-in for Unity's scene management (UnityEngine.SceneManagement): the build's scene list, each
// name with the code that builds it (the example registers them), and the loading that
// Application.LoadLevel hands on to, at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly List<(string name, Action build)> buildScenes = new List<(string name, Action build)>();
        internal static int loaded = -1;
        static int pending = -1;

        public static void LoadScene(string name)
        {
            int index = buildScenes.FindIndex(s => s.name == name);
            if (index < 0) Debug.Log("Scene '" + name + "' is not in the build");
            else LoadScene(index);
        }

        public static void LoadScene(int index) => pending = index;

        // Replaces the scene; statics, PlayerPrefs and Time.timeScale carry over.
        internal static bool LoadPending()
        {
            if (pending < 0) return false;
            loaded = pending;
            pending = -1;
            Engine.Clear();
            buildScenes[loaded].build();
            return true;
        }
    }
}
