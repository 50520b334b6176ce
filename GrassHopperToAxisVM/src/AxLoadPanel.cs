/*
 * Holds one load panel: its source geometry (lines, mesh, domain and polyline curves), the edges
 * given a special edge type with that type's height, angle and width, the members the load applies
 * to, and two optional references. The constructor stores what it is given, Clone builds a
 * separate copy for editing, and Equals compares the panel contents. ClippingBox and
 * DrawViewportWires let a Grasshopper preview frame the panel and draw it. ToString gives a short
 * text summary that includes the edge settings only when special edges exist.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        //===========================================================================
        public class AxLoadPanel
        //===========================================================================
        {
            /// <summary>
            /// At most one of lines, mesh or domain needs to be present; ClippingBox and
            /// DrawViewportWires skip any that is null or empty, so every one may be null.
            /// </summary>
            public AxisLine lines;
            public AxisMesh mesh;
            public AxisDomain domain;
            public List<Curve> polyline;
            public ENUM_LoadPanelEdgeType specEdgeType;
            public double specEdgeHeight, specEdgeAngle, specEdgeWidth;

            /// <summary>
            /// The constructor never sets these two lists, so they start empty and are filled after
            /// construction; Clone copies them over by hand for the same reason.
            /// </summary>
            public List<int> axisid = new List<int>();
            public List<int> axisUID = new List<int>();

            /// <summary>
            /// The empty list made here is replaced in the constructor by the caller's list, which
            /// may be null.
            /// </summary>
            public List<int> specEdgeIDs = new List<int>();
            public List<AxisMember> applyLoadOn = new List<AxisMember>();
            /// <summary>
            /// specEdgeCurves is not a constructor parameter and is not compared in Equals, so two
            /// panels that differ only here are equal; it is drawn thicker in DrawViewportWires but
            /// not counted in ClippingBox.
            /// </summary>
            public List<Curve> specEdgeCurves = new List<Curve>();

            public Structs.AxReference refX = null, refZ = null;

            public AxLoadPanel(AxisLine lines, AxisMesh mesh, AxisDomain domain, List<Curve> polyline, List<int> specEdgeIDs,
                ENUM_LoadPanelEdgeType specEdgeType, double specEdgeHeight, double specEdgeAngle, double specEdgeWidth,
                List<AxisMember> applyLoadOn, AxReference refX, AxReference refZ)
            //===========================================================================
            {
                // Every list argument is stored as the same object, not a copy, so later changes
                // the caller makes to those lists show up in this panel.
                this.lines = lines;
                this.mesh = mesh;
                this.domain = domain;
                this.polyline = polyline;
                this.specEdgeIDs = specEdgeIDs;
                this.specEdgeType = specEdgeType;
                this.specEdgeHeight = specEdgeHeight;
                this.specEdgeAngle = specEdgeAngle;
                this.specEdgeWidth = specEdgeWidth;
                this.applyLoadOn = applyLoadOn;
                this.refX = refX;
                this.refZ = refZ;
            }

            /// <summary>
            /// Static default AxPSLoadPanel
            /// </summary>
            public static AxLoadPanel Default { get; }

            /// <summary>
            /// Static constructor for the default AxPSLoadPanel
            /// </summary>
            static AxLoadPanel()
            //===========================================================================
            {
                // Default is one shared static instance; any change made through a reference to it
                // shows up in every later use of Default, so take a Clone before editing.
                Default = new AxLoadPanel(
                    AxisLine.Default, AxisMesh.Default, AxisDomain.Default, new List<Curve>(),
                    new List<int>(), ENUM_LoadPanelEdgeType.Default,
                    0.0, 0.0, 0.0, new List<AxisMember>(),
                    null, null)
                {
                    specEdgeCurves = new List<Curve>()
                };
            }

            /// <summary>
            /// Overrides the Object.Equals
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override bool Equals(object obj)
            //===========================================================================
            {
                // The 'is not' test rejects null, and the GetType comparison also rejects objects
                // of a derived type, so only exact AxLoadPanel instances can be equal.
                if (obj is not AxLoadPanel || !this.GetType().Equals(obj.GetType()))
                    return false;

                AxLoadPanel x = (AxLoadPanel)obj;
                bool isEqual = true;
                // Because && binds tighter than ||, each field passes when both sides are non-null
                // and equal or both are null; &= needs every field to pass, and one null beside
                // one non-null fails.
                isEqual &= lines != null && x.lines != null && lines.Equals(x.lines) || lines == null && x.lines == null;
                isEqual &= mesh != null && x.mesh != null && mesh.Equals(x.mesh) || mesh == null && x.mesh == null;
                isEqual &= domain != null && x.domain != null && domain.Equals(x.domain) || domain == null && x.domain == null;
                // SequenceEqual compares the curves element by element in order, so the same
                // curves in a different order make the panels unequal.
                isEqual &= polyline != null && x.polyline != null && polyline.SequenceEqual(x.polyline) || polyline == null && x.polyline == null;
                isEqual &= specEdgeIDs != null && x.specEdgeIDs != null && specEdgeIDs.SequenceEqual(x.specEdgeIDs) || specEdgeIDs == null && x.specEdgeIDs == null;
                isEqual &= specEdgeType != null && x.specEdgeType != null && specEdgeType.Equals(x.specEdgeType) || specEdgeType == null && x.specEdgeType == null;
                // The doubles are compared exactly, so a height of 0.30000000000000004 (from 0.1 +
                // 0.2) does not equal 0.3.
                isEqual &= specEdgeHeight == x.specEdgeHeight && specEdgeAngle == x.specEdgeAngle && specEdgeWidth == x.specEdgeWidth;
                isEqual &= applyLoadOn != null && x.applyLoadOn != null && applyLoadOn.SequenceEqual(x.applyLoadOn) || applyLoadOn == null && x.applyLoadOn == null;
                isEqual &= refX != null && x.refX != null && refX.Equals(x.refX) || refX == null && x.refX == null;
                isEqual &= refZ != null && x.refZ != null && refZ.Equals(x.refZ) || refZ == null && x.refZ == null;
                return isEqual;
            }

            public override int GetHashCode()
            {
                // The hash is a constant, so equal panels always share a hash and every panel
                // lands in the same bucket of a hash set or dictionary.
                int hashCode = 1;
                return hashCode;
            }

            public AxLoadPanel Clone()
            {
                // DuplicateCurve gives separate curve objects, the int lists are copied value by
                // value, and each member is copied through its own Clone.
                var copypolyline = polyline.Select(t => t.DuplicateCurve()).ToList();
                var copyaxisid = axisid.Select(t => t).ToList();
                var copyaxisUID = axisUID.Select(t => t).ToList();
                var copyspecEdgeIDs = specEdgeIDs.Select(t => t).ToList();
                var copyapplyLoadOn = applyLoadOn.Select(t => t.Clone()).ToList();

                // The ?. calls keep a null lines, mesh, domain, edge type or reference as null in
                // the copy instead of throwing.
                var ex = new AxLoadPanel(
                (AxisLine)lines?.Clone(), (AxisMesh)mesh?.Clone(), (AxisDomain)domain?.Clone(), copypolyline,
                copyspecEdgeIDs, specEdgeType?.Clone(), specEdgeHeight, specEdgeAngle, specEdgeWidth,
                copyapplyLoadOn, refX?.Clone(), refZ?.Clone());
                // This list is new, but it holds the same Curve objects as the source, so editing
                // one of those curves affects both panels.
                ex.specEdgeCurves = specEdgeCurves.Select(t=> t).ToList();
                ex.axisid = copyaxisid;
                ex.axisUID = copyaxisUID;
                return ex;
            }

            public override string ToString()
            {
                StringBuilder b = new StringBuilder();
                b.Append($"Load panel \n");
                // The edge type and its sizes are printed only when at least one special edge ID
                // is set.
                if (specEdgeIDs.Count > 0)
                {
                    b.Append($"{specEdgeIDs.Count} spec. edge(s) \n");
                    b.Append($"Type: {specEdgeType} \n");
                    // Only a parapet (height) and a canopy (height, angle, width) print sizes; the
                    // other edge types add nothing beyond their type line.
                    switch (specEdgeType.t)
                    {
                        case AxisVM.ELoadPanelEdgeType.E_LPET_FREEEDGE:
                            break;
                        case AxisVM.ELoadPanelEdgeType.E_LPET_PARAPET:
                            b.Append($"Parapet height: {specEdgeHeight} \n");
                            break;
                        case AxisVM.ELoadPanelEdgeType.E_LPET_CANOPYREF:
                            b.Append($"Height: {specEdgeHeight} \n");
                            b.Append($"Angle: {specEdgeAngle} \n");
                            b.Append($"Width: {specEdgeWidth} \n");
                            break;
                        case AxisVM.ELoadPanelEdgeType.E_LPET_AIRFOIL:
                            break;
                        case AxisVM.ELoadPanelEdgeType.E_LPET_AIRCONE:
                            break;
                        default:
                            break;
                    }
                }
                if (refX != null) b.Append($"{refX}").AppendLine();
                if (refZ != null) b.Append($"{refZ}").AppendLine();
                return b.ToString();
            }

            public BoundingBox ClippingBox
            {
                get
                {
                    // The box starts empty and is grown by each geometry part that is present plus
                    // every polyline curve, so a panel with no geometry gives the empty box.
                    BoundingBox bb = new BoundingBox();
                    if (lines != null && lines.line.Count > 0) bb.Union(lines.ClippingBox);
                    if (mesh?.mesh != null) bb.Union(mesh.ClippingBox);
                    if (domain != null && domain.polyline.Count > 0) bb.Union(domain.ClippingBox);
                    foreach (var tmpCurve in polyline) bb.Union(tmpCurve.GetBoundingBox(true));
                    return bb;
                }
            }

            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (lines != null && lines.line.Count > 0) lines.DrawViewportWires(args);
                if (mesh?.mesh != null) mesh.DrawViewportWires(args);
                if (domain != null && domain.polyline.Count > 0) domain.DrawViewportWires(args);
                // Polyline curves are drawn 2 pixels thick and special edge curves 4, so the
                // special edges stand out.
                foreach (var tmpCurve in polyline) args.Pipeline.DrawCurve(tmpCurve, args.Color, 2);
                foreach (var tmpCurve in specEdgeCurves) args.Pipeline.DrawCurve(tmpCurve, args.Color, 4);
            }
        }

    }
}
