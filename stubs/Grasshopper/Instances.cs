// Stand-in for Grasshopper: the application-wide instances (component server, active canvas) and settings.
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;

namespace Grasshopper
{
    public static class Instances
    {
        public static GH_ComponentServer ComponentServer { get; } = new GH_ComponentServer();

        /// <summary>The canvas the user works on; the host sets it (null until then).</summary>
        public static GH_Canvas ActiveCanvas { get; set; }
    }

    public static class CentralSettings
    {
        public delegate void CanvasFullNamesChangedEventHandler();

        private static bool s_canvasFullNames;

        /// <summary>Whether the canvas shows full names instead of nicknames; a change raises CanvasFullNamesChanged.</summary>
        public static bool CanvasFullNames
        {
            get { return s_canvasFullNames; }
            set
            {
                if (s_canvasFullNames == value) return;
                s_canvasFullNames = value;
                CanvasFullNamesChanged?.Invoke();
            }
        }

        public static event CanvasFullNamesChangedEventHandler CanvasFullNamesChanged;
    }
}
