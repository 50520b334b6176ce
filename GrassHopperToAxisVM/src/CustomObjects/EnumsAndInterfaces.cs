using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System.Drawing;

namespace CustomObjects
{
    /// <summary>
    /// Values are distinct powers of two, so several results can be combined with bitwise OR and
    /// tested with bitwise AND. None is zero and means no bit is set.
    /// </summary>
    public enum GHMouseEventResult
    {
        None = 0,
        /// <summary>
        /// When clicking for the first time, component needs to recompute.
        /// </summary>
        Invalidated = 1,
        /// <summary>
        /// Signals we should update the whole solution.
        /// </summary>
        UpdateSolution = 2,
        /// <summary>
        /// Signals the mouse up event has been handled.
        /// </summary>
        Handled = 4,
        /// <summary>
        /// Signals a componnent proxy has been highlighted
        /// </summary>
        Highlighted = 8,
    }
    #region Interfaces
    public interface IGHCustomControl
    {
        string Name { get; set; }
        string Description { get; set; }
        System.Drawing.RectangleF Bounds { get; set; }
        int Offset { get; }
        bool Enabled { get; set; }
        System.Drawing.Bitmap ToolTipDiagram { get; set; }
        void Refresh();
    }
    public enum Orientation { Horizontal, Vecrtical };
    public interface IGHPanel : IGHCustomControl
    {
        GHControl[] Items { get; set; }
        Orientation Orientation { get; set; }
    }
    #endregion
}
