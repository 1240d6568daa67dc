// Stand-in for Unity's UI components that the game's scripts use: Text, Image and Button.
using System;
using System.Globalization;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";

        public override string State => "text \"" + text + "\"";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;

        public override string State => (enabled ? "image" : "image hidden") + string.Format(CultureInfo.InvariantCulture, ", fill {0:0.##}", fillAmount);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;

        // What the scene wires the button to; the host taps it.
        public Action onClick;

        public override string State => interactable ? "button" : "button locked";
    }
}
