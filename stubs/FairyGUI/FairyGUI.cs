// Stand-in for the FairyGUI UI library (not the library): the members the game's scripts and
// bindings call. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public class Container
    {
        public RenderMode renderMode;
    }

    public class Stage : Container
    {
        public static Stage inst { get; } = new Stage();

        /// <summary>
        /// Set by the host: whether the current touch is on the UI.
        /// </summary>
        public static bool isTouchOnUI { get; set; }

        public float soundVolume { get; set; } = 1;
    }

    public static class StageCamera
    {
        public static Camera main;
    }

    public enum AlignType
    {
        Left,
        Center,
        Right
    }

    public enum AutoSizeType
    {
        None,
        Both,
        Height,
        Shrink
    }

    public class TextFormat
    {
    }

    public class GTextField
    {
        readonly TextFormat format = new TextFormat();

        public Dictionary<string, string> templateVars { get; set; }
        public Color strokeColor { get; set; }
        public Color color { get; set; }
        public AlignType align { get; set; }
        public TextFormat textFormat { get { return format; } }
        public AutoSizeType autoSize { get; set; }

        public GTextField SetVar(string name, string value)
        {
            if (templateVars == null)
            {
                templateVars = new Dictionary<string, string>();
            }
            templateVars[name] = value;
            return this;
        }

        // The text would be redrawn with templateVars; nothing is drawn here.
        public void FlushVars()
        {
        }
    }

    public class GTextInput : GTextField
    {
        public int selectionStart { get; private set; }
        public int selectionLength { get; private set; }

        public void SetSelection(int start, int length)
        {
            selectionStart = start;
            selectionLength = length;
        }
    }
}
