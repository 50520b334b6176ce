/*
 * Keeps the preview of all parametric cross-section components in one Rhino view and fits that
 * view to their sections. Bounding boxes are gathered in a static dictionary keyed by section name
 * and shared by every instance. PolygonsGotFromDatabaseEventHandler and
 * GH_CS_Parametric_ObjectChanged add or remove this component's entries, GetCommonBBox merges
 * them, and the preview view is zoomed to the result. Showing a component finds or creates the
 * view and sets its construction grid; hiding the last shown component closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Rhino;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    partial class GH_CS_Parametric : GH_Component
    {
        public static string previewVpName = "AXISVM Parametrics CS";
        /// <summary>
        /// Static, so sections from every component share it; two sections with the same name
        /// occupy one entry, and the later update wins.
        /// </summary>
        public static Dictionary<string, BoundingBox> bboxDict = new Dictionary<string, BoundingBox>();

        /// <summary>
        /// True only when at least one section from the current solve has preview items.
        /// </summary>
        public override bool IsPreviewCapable => (crsList.Count == 0) ? false : crsList.Exists(x => x.Value.ghPreviewItems.Count > 0) ? true : false;
        public override BoundingBox ClippingBox
        {
            get
            {
                if (crsList.Count == 0) { return new BoundingBox(); }

                BoundingBox bbox = new BoundingBox();

                var minBBox = new List<Point3d>();
                var maxBBox = new List<Point3d>();
                // Empty default bounding boxes are dropped so unset sections do not pull the
                // clipping box toward the origin. If every box is empty, an empty box is
                // returned.
                var boundingBoxList = crsList.ConvertAll(x => x.Value.boundingBox);
                boundingBoxList.RemoveAll(x => x.Min == new BoundingBox().Min &&
                                               x.Max == new BoundingBox().Max);
                if (boundingBoxList.Count == 0) { return new BoundingBox(); }

                foreach (var item in boundingBoxList)
                {
                    minBBox.Add(item.Min);
                    maxBBox.Add(item.Max);
                }
                // Union in X and Y only; Z is set to 0 on both corners.
                var Bb_xMax = maxBBox.Select(x => x.X).Max();
                var Bb_yMax = maxBBox.Select(x => x.Y).Max();
                var Bb_xMin = minBBox.Select(x => x.X).Min();
                var Bb_yMin = minBBox.Select(x => x.Y).Min();
                bbox = new BoundingBox(Bb_xMin, Bb_yMin, 0, Bb_xMax, Bb_yMax, 0);

                return bbox;

            }
        }
        /// <summary>
        /// Last non-empty common box, written by GetCommonBBox and read by DrawViewportWires for
        /// text size; _previousBB copies it after each zoom.
        /// </summary>
        public static BoundingBox _commonBox;
        public static BoundingBox _previousBB;
        /// <summary>
        /// Recomputed on every read, which also refreshes _commonBox.
        /// </summary>
        public static BoundingBox CommonBBox => GetCommonBBox();
        /// <summary>
        /// Preview view shared by all instances. GH_CS_Parametric_ObjectChanged assigns it, and
        /// closes it there when no component is shown.
        /// </summary>
        public static RhinoView newView;
        public const int X_GAP = 20;
        public const int Y_GAP = 20;

        private const string outName = "AXISVM Cross-Section";

        private const string outNickName = "AxCS";

        public static BoundingBox GetCommonBBox()
        {
            BoundingBox bbox = new BoundingBox();
            // With an empty dictionary an empty box is returned, and _commonBox keeps its earlier
            // value.
            if (bboxDict.Count == 0) { bbox = new BoundingBox(); } else
            {
                var minBBox = new List<Point3d>();
                var maxBBox = new List<Point3d>();
                foreach (var item in bboxDict.Values)
                {
                    minBBox.Add(item.Min);
                    maxBBox.Add(item.Max);
                }
                var Bb_xMax = maxBBox.Select(x => x.X).Max();
                var Bb_yMax = maxBBox.Select(x => x.Y).Max();
                var Bb_xMin = minBBox.Select(x => x.X).Min();
                var Bb_yMin = minBBox.Select(x => x.Y).Min();
                bbox = new BoundingBox(Bb_xMin, Bb_yMin, 0, Bb_xMax, Bb_yMax, 0);

                _commonBox = bbox;
            }
            return bbox;
        }
        private void PolygonsGotFromDatabaseEventHandler(object sender, EventArgs e)
        {
            foreach (var item in crsList)
            {
                var csName = item.Value.csName;
                var bbox = item.Value.boundingBox;
                // A hidden component, or a section still at the default box, is taken out so the
                // view is not fitted to it.
                if (Hidden || (bbox.Min == new BoundingBox().Min && bbox.Max == new BoundingBox().Max))
                {
                    if (bboxDict.ContainsKey(csName)) bboxDict.Remove(csName);
                } else
                {
                    // Adds or replaces the entry for this name, then refits the view to all
                    // entries.
                    if (!bboxDict.ContainsKey(csName)) bboxDict.Add(csName, bbox); else bboxDict[csName] = bbox;

                    // newView is null until the preview view has been created or assigned.
                    if (newView != null) newView.ActiveViewport.ZoomBoundingBox(CommonBBox);
                    _previousBB = _commonBox;
                }

            }
            if (newView != null) newView.Redraw();
        }
        private void GH_CS_Parametric_ObjectChanged(IGH_DocumentObject sender, GH_ObjectChangedEventArgs e)
        {
            // Views other than the active one are indexed by viewport name; ToDictionary throws if
            // two of them share a name.
            var active_view_name = RhinoDoc.ActiveDoc.Views.ActiveView.ActiveViewport.Name;
            var View_dict = RhinoDoc.ActiveDoc.Views.
                Where(v => v.ActiveViewport.Name != active_view_name).
                ToDictionary(v => v.ActiveViewport.Name, v => v);

            // Hiding: this component's entries are removed, then the document is searched for
            // other shown parametric components.
            if (Hidden)
            {
                foreach (var item in crsList)
                {
                    var csName = item.Value.csName;
                    if (bboxDict.ContainsKey(csName)) bboxDict.Remove(csName);
                }
                var canvas = Instances.ActiveCanvas;
                if (canvas == null) return;
                var document = canvas.Document;
                if (document == null) return;
                int numberCS = 0;
                var components = document.FindObjects(new List<string> { this.Name }, 100);
                components.RemoveAll(x => (x.ComponentGuid == new GH_ENUM_CrossSectionProcess_ValueList().ComponentGuid));
                // Only GH_CS_Parametric objects that are not hidden are counted.
                foreach (var comp in components)
                {
                    if (comp is GH_CS_Parametric paramComp && paramComp.Hidden == false) numberCS += 1;
                }
                // The preview view is closed only when no other component is shown, whether or not
                // it is the active view.
                if (numberCS > 0) {
                    numberCS = 0;
                } else
                {
                    if (active_view_name == previewVpName)
                    {
                        newView = RhinoDoc.ActiveDoc.Views.ActiveView;
                        newView.Close();
                    }
                    else if (View_dict.ContainsKey(previewVpName))
                    {
                        newView = View_dict[previewVpName];
                        newView.Close();
                    }
                }
            } else
            {
                // Showing: the preview view is reused if it exists; otherwise it is created as a
                // floating 600 by 600 top view. Either way it becomes the active view.
                if (active_view_name == previewVpName)
                {
                    newView = RhinoDoc.ActiveDoc.Views.ActiveView;
                }
                else if (!View_dict.ContainsKey(previewVpName))
                {
                    newView = RhinoDoc.ActiveDoc.Views.Add(previewVpName,
                        DefinedViewportProjection.Top,
                        new System.Drawing.Rectangle(10, 10, 600, 600), true);
                    RhinoDoc.ActiveDoc.Views.ActiveView = newView;
                }
                else
                {
                    newView = View_dict[previewVpName];
                    RhinoDoc.ActiveDoc.Views.ActiveView = newView;
                }

                // set construction plane
                var cp = newView.ActiveViewport.GetConstructionPlane();

                // The view's own grid is captured once per component, before it is replaced below.
                if (defaultCPGridSpacing == 0) {
                    defaultCPGridSpacing = cp.GridSpacing;
                    defaultGridLineCount = cp.GridLineCount;
                }
                double minorGridSpacing = 0.01;
                cp.GridSpacing = minorGridSpacing;
                // The line count keeps the grid's extent with the finer spacing: spacing 1 and 70
                // lines give 1 * 70 / 0.01 = 7000 lines.
                cp.GridLineCount = (int)(defaultCPGridSpacing * defaultGridLineCount / minorGridSpacing);
                cp.Plane = new Rhino.Geometry.Plane(new Point3d(100, 0, 0), new Vector3d(0, 0, 1));
                newView.ActiveViewport.SetConstructionPlane(cp);

                // Same entry rules as PolygonsGotFromDatabaseEventHandler, without the hidden
                // check, since this branch runs only when the component is shown.
                foreach (var item in crsList)
                {
                    var csName = item.Value.csName;
                    var bbox = item.Value.boundingBox;
                    if (bbox.Min == new BoundingBox().Min && bbox.Max == new BoundingBox().Max)
                    {
                        if (bboxDict.ContainsKey(csName)) bboxDict.Remove(csName);
                    }
                    else
                    {
                        if (!bboxDict.ContainsKey(csName)) bboxDict.Add(csName, bbox); else bboxDict[csName] = bbox;
                    }
                }
                // Fitting to the common box covers the sections of every shown component, not just
                // this one.
                newView.ActiveViewport.ZoomBoundingBox(CommonBBox);
                _previousBB = _commonBox;

                newView.Redraw();

            }
        }
    }
}
