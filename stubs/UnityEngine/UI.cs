// Stand-in for the Unity engine's UI, scene management and networking namespaces: a plain
// replacement with the members the game's scripts use, not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            internal List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() => listeners.ToList().ForEach(call => call());
        }

        internal override Component Clone()
        {
            var copy = (Button)base.Clone();
            copy.onClick = new ButtonClickedEvent { listeners = onClick.listeners.ToList() };
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>The host registers how a scene is built, as the editor holds it.</summary>
        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>At the end of the frame every object not kept is destroyed and the scene is built.</summary>
        public static AsyncOperation LoadSceneAsync(string name)
        {
            var operation = new AsyncOperation();
            PlayerLoop.afterFrame.Add(() =>
            {
                foreach (var root in PlayerLoop.roots.Where(g => !g.kept).ToList()) PlayerLoop.Kill(root);
                scenes[name]();
                operation.isDone = true;
            });
            return operation;
        }
    }
}

namespace UnityEngine.Networking { }
