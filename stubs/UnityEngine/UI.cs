// Stand-in for the game engine's UI (UnityEngine.UI) and for the ad service
// (UnityEngine.Advertisements). The UI holds what a screen would show; nothing is drawn. The ad
// service shows no ad: it prints one line where an ad would show.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            internal readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call)
            {
                calls.Add(call);
            }
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId)
        {
        }

        public static void Show()
        {
            Console.WriteLine("[ad] an ad would show here");
        }
    }
}
