/*
 * Builds viewport preview geometry for polyline domain and panel loads, and defines a distributed
 * surface load carried on a mesh and a load case that holds one list per load kind. For preview,
 * ClippingBox unions the bounding boxes of whichever geometry parts are present, and
 * DrawViewportWires draws those same parts under the same null and count checks, plus arrows along
 * the normal vector. The surface load and the load case compare their fields one by one in Equals,
 * treating two nulls as equal and one null as different, and hash on one field that Equals also
 * checks. The load case stores the list references handed to its constructor, so callers and the
 * load case share those lists.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.GUI;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxDomainPanelPolyLineLoad : AxisLoad
        {
            /// <summary>
            /// Box for the preview: it starts empty and is grown by each geometry part that exists,
            /// so a load with only some parts still gets a box around what it has.
            /// </summary>
            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox clip = new BoundingBox();
                    // The mesh wrapper and its inner mesh must both be non-null before the
                    // wrapper's box is used, so a wrapper with no geometry adds nothing.
                    if (mesh?.mesh != null) { clip.Union(mesh.ClippingBox); }

                    if (domain != null) { clip.Union(domain.ClippingBox); }

                    if (loadPanel != null) { clip.Union(loadPanel.ClippingBox); }

                    if (polyline.Count > 0)
                    {
                        // GetBoundingBox(true) asks for the accurate box around the curve rather
                        // than the looser box around its control points.
                        foreach (Curve c in polyline) { clip.Union(c.GetBoundingBox(true)); }
                    }

                    if (axLines.Count > 0)
                    {
                        // Null axis lines and axis lines with no curves are skipped, so
                        // ClippingBox is only read from lines that have geometry.
                        foreach (AxisLine cu in axLines) { if (cu != null && cu.line.Count > 0) { clip.Union(cu.ClippingBox); } }
                    }

                    // Arrows exist only for a set, non-zero normal; an unset or zero vector adds
                    // nothing to the box here and draws no arrows below.
                    if (normalVector != Vector3d.Unset && normalVector != Vector3d.Zero) 
                    { 
                        //Add vectors for surface
                        foreach(Curve c in polyline)
                        {
                            // The segment runs from each curve's start point along the normal, so
                            // the box reaches the arrow tip; for a start at (0,0,0) and a normal
                            // of (0,0,5) the box extends up to z = 5.
                            Line l = new Line(c.PointAtStart, normalVector + c.PointAtStart);
                            clip.Union(l.BoundingBox);
                        }
                    }


                    return clip;
                }
            }

            /// <summary>
            /// Draws the same parts as ClippingBox under the same conditions, then adds normal
            /// arrows at the start of every polyline curve and axis-line curve.
            /// </summary>
            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (mesh?.mesh != null) { mesh.DrawViewportWires(args); }

                if (domain != null) { domain.DrawViewportWires(args); }

                if (loadPanel != null) { loadPanel.DrawViewportWires(args); }

                if (polyline.Count > 0)
                {
                    // Polyline curves are drawn in the preview colour with a thickness of 2.
                    foreach (Curve c in polyline) { args.Pipeline.DrawCurve(c, args.Color, 2); }
                }

                if (axLines.Count > 0)
                {
                    foreach (AxisLine cu in axLines) { if (cu != null && cu.line.Count > 0) { cu.DrawViewportWires(args); } }
                }

                if (normalVector != Vector3d.Unset && normalVector != Vector3d.Zero)
                {
                    //Add vectors for surface
                    foreach (Curve c in polyline)
                    {
                        Line l = new Line(c.PointAtStart, normalVector + c.PointAtStart);
                        // DrawLineArrow draws with thickness 2 and an arrow head size of 0.3, the
                        // same values used for every arrow in this method.
                        args.Pipeline.DrawLineArrow(l, args.Color, 2, 0.3);
                    }//At END
                    // One more arrow goes at the end of the last curve, because the loop above
                    // only marks start points.
                    if (polyline.Count > 0)
                    {
                        Point3d start = polyline[0].PointAtStart;
                        Point3d end = polyline[polyline.Count - 1].PointAtEnd;

                        // If the chain closes back on its first point, an arrow there already
                        // exists, so it is skipped; for curves (0,0)->(1,0) and (1,0)->(1,1) the
                        // end (1,1) differs from (0,0) and gets a third arrow. Point equality here
                        // is exact, with no tolerance.
                        if (!start.Equals(end))
                        {
                            Line lx = new Line(end, normalVector + end);
                            args.Pipeline.DrawLineArrow(lx, args.Color, 2, 0.3);
                        }
                    }
                    //Axis lines
                    foreach (AxisLine cu in axLines) 
                    {
                        //Add at START
                        if (cu == null) continue;
                        // Every curve of every non-null axis line gets an arrow at its start
                        // point.
                        foreach (Curve cu2 in cu.line)
                        {
                            Line l = new Line(cu2.PointAtStart, normalVector + cu2.PointAtStart);
                            args.Pipeline.DrawLineArrow(l, args.Color, 2, 0.3);
                        }
                    }//At END
                    // With ?. a null first or last axis line gives null, and null > 0 is false, so
                    // the block is skipped; this guard is what makes the [0] and Count - 1
                    // indexing below safe for the outer ends.
                    if (axLines.FirstOrDefault()?.line.Count > 0 && axLines.LastOrDefault()?.line.Count > 0)
                    {
                        Point3d start = axLines[0].line[0].PointAtStart;
                        AxisLine cu = axLines[axLines.Count - 1];
                        Point3d end = cu.line[cu.line.Count - 1].PointAtEnd;

                        // Same closing-chain check as for the polylines: the start of the first
                        // axis line is compared with the end of the last.
                        if (!start.Equals(end))
                        {
                            Line lx = new Line(end, normalVector + end);
                            args.Pipeline.DrawLineArrow(lx, args.Color, 2, 0.3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load spread over a mesh, described by a coordinate system type, a direction axis and an
        /// intensity.
        /// </summary>
        public class AxDistributedSurfaceLoad : AxisLoad
        {
            public AxisMesh mesh;
            public ENUM_System typ;
            public ENUM_Axis dir;
            public double intensity = 0;

            public AxDistributedSurfaceLoad(AxisMesh mesh, ENUM_System typ, ENUM_Axis dir, double intensity, int id = -1) : base(id)
            {
                this.mesh = mesh;
                this.typ = typ;
                this.dir = dir;
                this.intensity = intensity;
            }

            /// <summary>
            /// Every read of Default returns the same instance, and its fields are public, so
            /// changing a field on it changes it for every caller.
            /// </summary>
            public static AxDistributedSurfaceLoad Default { get; } = new AxDistributedSurfaceLoad(AxisMesh.Default, ENUM_System.Default, ENUM_Axis.Default, 0, -1);


            /// <summary>
            /// Requires the exact same runtime type, so an instance of a subclass is never equal to
            /// an instance of this class.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType()
                                .Equals(obj.GetType())
                )
                {
                    return false;
                }

                AxDistributedSurfaceLoad other = (AxDistributedSurfaceLoad)obj;
                var isSame = true;
                // Two null meshes count as equal; a null on only one side makes the loads
                // different. The same rule is applied to typ and dir.
                isSame = isSame && ((mesh != null && other.mesh != null && mesh.Equals(other.mesh)) || (mesh == null && other.mesh == null));
                isSame = isSame && ((typ != null && other.typ != null && typ.Equals(other.typ)) || (typ == null && other.typ == null));
                isSame = isSame && ((dir != null && other.dir != null && dir.Equals(other.dir)) || (dir == null && other.dir == null));
                // Intensity is compared exactly, with no tolerance, so values that differ only by
                // rounding are not equal.
                isSame = isSame && intensity == other.intensity;
                return isSame;

            }

            /// <summary>
            /// The hash uses only intensity, which Equals also compares, so loads that are equal
            /// by content get equal hashes.
            /// </summary>
            public override int GetHashCode()
            {
                return intensity.GetHashCode();
            }

            public override AxisLoad Clone()
            {
                // The mesh, typ and dir are cloned through their own Clone methods, with a null
                // field staying null, and id is carried over. The clone therefore does not share
                // those objects with the original.
                AxDistributedSurfaceLoad clone = new AxDistributedSurfaceLoad((AxisMesh)mesh?.Clone(), typ?.Clone(), dir?.Clone(), intensity, id);

                return clone;
            }

            /// <summary>
            /// Writes three labelled lines, each ending in a newline; typ and dir are written
            /// through their own ToString. An intensity of 2.5 gives the line "Intensity: 2.5".
            /// </summary>
            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("Distr. surface load:\n")
                  .Append("Coord.system: ")
                  .Append(typ)
                  .Append("\n")
                  .Append("Direction: ")
                  .Append(dir)
                  .Append("\n")
                  .Append("Intensity: ")
                  .Append(intensity)
                  .Append("\n");
                return sb.ToString();
            }

            /// <summary>
            /// Only the mesh contributes, and only when its inner geometry exists; otherwise the
            /// box stays empty.
            /// </summary>
            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox clip = new BoundingBox();
                    if (mesh?.mesh != null) { clip.Union(mesh.ClippingBox); }
                    return clip;
                }
            }

            /// <summary>
            /// Draws the mesh only when its inner geometry exists, matching the check in
            /// ClippingBox.
            /// </summary>
            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (mesh?.mesh != null) { mesh.DrawViewportWires(args); }
            }
        }

        public partial class AxLoadCase
        {
            /// <summary>
            /// id is set by each constructor, but axisid and axisUID keep -100 unless code outside
            /// the constructors sets them.
            /// </summary>
            public int id = -100;
            public int axisid = -100;
            public int axisUID = -100;

            /// <summary>
            /// Both constructors overwrite this default with the name argument, which may be null,
            /// as it is for Default.
            /// </summary>
            public string lcName = "ST1";
            public ENUM_LoadCaseType lcType = new ENUM_LoadCaseType(0);

            /// <summary>
            /// Stays null unless the constructor that takes a load group is used.
            /// </summary>
            public AxLoadGroup axLG = null;
            /// <summary>
            /// Each list starts empty, but both constructors replace it with the argument, so any
            /// of these lists can end up null if null is passed.
            /// </summary>
            public List<AxNodalLoad> NL = new List<AxNodalLoad>();
            public List<AxLineConcentratedLoad> CLL = new List<AxLineConcentratedLoad>();
            public List<AxDistributedLineLoad> DLL = new List<AxDistributedLineLoad>();
            public List<AxSelfWeight> SW = new List<AxSelfWeight>();
            public List<AxDistributedSurfaceLoad> DSL = new List<AxDistributedSurfaceLoad>();
            public List<AxDistributedDomainLoad> DDL = new List<AxDistributedDomainLoad>();
            public List<AxDomainPanelAreaLoad> DAL = new List<AxDomainPanelAreaLoad>();
            public List<AxDomainPanelFluidLoad> DFL = new List<AxDomainPanelFluidLoad>();
            public List<AxDomainConcentratedLoad> DCL = new List<AxDomainConcentratedLoad>();
            public List<AxThermalLoad> TL = new List<AxThermalLoad>();
            public List<AxLoadPanel> LP = new List<AxLoadPanel>();
            public List<AxSnowLoad> SL = new List<AxSnowLoad>();
            public List<AxWindLoad> WL = new List<AxWindLoad>();
            public List<AxSupportDisplacement> SD = new List<AxSupportDisplacement>();
            public List<AxNodalMass> NM = new List<AxNodalMass>();
            public List<AxLineFaultOrTC> LFTC = new List<AxLineFaultOrTC>();
            public List<AxInfluenceLine> IL = new List<AxInfluenceLine>();
            public List<AxMovingLoad> ML = new List<AxMovingLoad>();
            public List<AxSurfaceEdgeLoad> SEL = new List<AxSurfaceEdgeLoad>();

            public List<AxPanelConncentratedLoad> PCL = new List<AxPanelConncentratedLoad>();
            public List<AxDomainPanelAreaLoad> PAL = new List<AxDomainPanelAreaLoad>();
            public List<AxDomainPanelPolyLineLoad> PPLL = new List<AxDomainPanelPolyLineLoad>();
            public List<AxDomainPanelPolyLineLoad> DPLL = new List<AxDomainPanelPolyLineLoad>();

            /// <summary>
            /// Keeps each list argument by reference, without copying, so later changes to those
            /// lists are seen by this load case. It does not set the load group.
            /// </summary>
            public AxLoadCase(List<AxNodalLoad> NL, List<AxLineConcentratedLoad> CLL, List<AxDistributedLineLoad> DLL, List<AxSelfWeight> SW, List<AxDistributedSurfaceLoad> DSL, List<AxDistributedDomainLoad> DDL, List<AxDomainPanelAreaLoad> DAL, List<AxDomainPanelFluidLoad> DFL, List<AxDomainConcentratedLoad> DCL, List<AxThermalLoad> TL, List<AxLoadPanel> LP, List<AxPanelConncentratedLoad> PCL, List<AxDomainPanelAreaLoad> PAL, List<AxDomainPanelPolyLineLoad> PPLL, List<AxDomainPanelPolyLineLoad> DPLL, List<AxSnowLoad> SL, List<AxWindLoad> WL, List<AxSupportDisplacement> SD, List<AxNodalMass> NM, List<AxLineFaultOrTC> LFTC, List<AxInfluenceLine> IL, List<AxMovingLoad> ML, List<AxSurfaceEdgeLoad> SEL, string name, ENUM_LoadCaseType lcType, int id = -1)
            {
                this.id = id;
                this.lcName = name;
                this.lcType = lcType;
                this.NL = NL;
                this.CLL = CLL;
                this.DLL = DLL;
                this.SW = SW;
                this.DSL = DSL;
                this.DDL = DDL;
                this.DAL = DAL;
                this.DFL = DFL;
                this.DCL = DCL;
                this.TL = TL;
                this.LP = LP;
                this.PCL = PCL;
                this.PAL = PAL;
                this.PPLL = PPLL;
                this.DPLL = DPLL;
                this.SL = SL;
                this.WL = WL;
                this.SD = SD;
                this.NM = NM;
                this.LFTC = LFTC;
                this.IL = IL;
                this.ML = ML;
                this.SEL = SEL;
            }

            /// <summary>
            /// Same as the other constructor, but also sets the load group.
            /// </summary>
            public AxLoadCase(List<AxNodalLoad> NL, List<AxLineConcentratedLoad> CLL, List<AxDistributedLineLoad> DLL, List<AxSelfWeight> SW, List<AxDistributedSurfaceLoad> DSL, List<AxDistributedDomainLoad> DDL, List<AxDomainPanelAreaLoad> DAL, List<AxDomainPanelFluidLoad> DFL, List<AxDomainConcentratedLoad> DCL, List<AxThermalLoad> TL, List<AxLoadPanel> LP, List<AxPanelConncentratedLoad> PCL, List<AxDomainPanelAreaLoad> PAL, List<AxDomainPanelPolyLineLoad> PPLL, List<AxDomainPanelPolyLineLoad> DPLL, List<AxSnowLoad> SL, List<AxWindLoad> WL, List<AxSupportDisplacement> SD, List<AxNodalMass> NM, List<AxLineFaultOrTC> LFTC, List<AxInfluenceLine> IL, List<AxMovingLoad> ML, List<AxSurfaceEdgeLoad> SEL, string name, ENUM_LoadCaseType lcType, AxLoadGroup axLG, int id = -1)
            {
                this.id = id;
                this.lcName = name;
                this.lcType = lcType;
                this.NL = NL;
                this.CLL = CLL;
                this.DLL = DLL;
                this.SW = SW;
                this.DSL = DSL;
                this.DDL = DDL;
                this.DAL = DAL;
                this.DFL = DFL;
                this.DCL = DCL;
                this.TL = TL;
                this.LP = LP;
                this.axLG = axLG;
                this.PCL = PCL;
                this.PAL = PAL;
                this.PPLL = PPLL;
                this.DPLL = DPLL;
                this.SL = SL;
                this.WL = WL;
                this.SD = SD;
                this.NM = NM;
                this.LFTC = LFTC;
                this.IL = IL;
                this.ML = ML;
                this.SEL = SEL;
                this.axLG = axLG;


            }

            /// <summary>
            /// A single shared instance with empty lists, a null name, the default load case type
            /// and id -1. Adding to its lists changes Default for every caller.
            /// </summary>
            public static AxLoadCase Default { get; } = new AxLoadCase(new List<AxNodalLoad>(), new List<AxLineConcentratedLoad>(), new List<AxDistributedLineLoad>(), new List<AxSelfWeight>(), new List<AxDistributedSurfaceLoad>(), new List<AxDistributedDomainLoad>(), new List<AxDomainPanelAreaLoad>(), new List<AxDomainPanelFluidLoad>(), new List<AxDomainConcentratedLoad>(), new List<AxThermalLoad>(), new List<AxLoadPanel>(), new List<AxPanelConncentratedLoad>(), new List<AxDomainPanelAreaLoad>(), new List<AxDomainPanelPolyLineLoad>(), new List<AxDomainPanelPolyLineLoad>(), new List<AxSnowLoad>(), new List<AxWindLoad>(), new List<AxSupportDisplacement>(), new List<AxNodalMass>(), new List<AxLineFaultOrTC>(), new List<AxInfluenceLine>(), new List<AxMovingLoad>(), new List<AxSurfaceEdgeLoad>(), null, ENUM_LoadCaseType.Default, -1 );

            /// <summary>
            /// Compares the name, each load list element by element, the load group and the type.
            /// id, axisid and axisUID are not compared.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType()
                                .Equals(obj.GetType())
                )
                {
                    return false;
                }

                AxLoadCase other = (AxLoadCase)obj;
                var isSame = true;
                // lcName is compared with string.Equals, so a null name on either side is allowed.
                isSame = isSame && string.Equals(lcName, other.lcName);
                // SequenceEqual checks order and each element's Equals, so the same loads in a
                // different order make two cases unequal. Two null lists are equal, and one null
                // list makes the cases differ. The same rule holds for every list below.
                isSame = isSame && ((DAL != null && other.DAL != null && DAL.SequenceEqual(other.DAL)) || (DAL == null && other.DAL == null));
                isSame = isSame && ((CLL != null && other.CLL != null && CLL.SequenceEqual(other.CLL)) || (CLL == null && other.CLL == null));
                isSame = isSame && ((DLL != null && other.DLL != null && DLL.SequenceEqual(other.DLL)) || (DLL == null && other.DLL == null));
                isSame = isSame && ((DSL != null && other.DSL != null && DSL.SequenceEqual(other.DSL)) || (DSL == null && other.DSL == null));
                isSame = isSame && ((DAL != null && other.DAL != null && DAL.SequenceEqual(other.DAL)) || (DAL == null && other.DAL == null));
                isSame = isSame && ((DFL != null && other.DFL != null && DFL.SequenceEqual(other.DFL)) || (DFL == null && other.DFL == null));
                isSame = isSame && ((DDL != null && other.DDL != null && DDL.SequenceEqual(other.DDL)) || (DDL == null && other.DDL == null));
                isSame = isSame && ((DCL != null && other.DCL != null && DCL.SequenceEqual(other.DCL)) || (DCL == null && other.DCL == null));
                isSame = isSame && ((NL != null && other.NL != null && NL.SequenceEqual(other.NL)) || (NL == null && other.NL == null));
                isSame = isSame && ((SW != null && other.SW != null && SW.SequenceEqual(other.SW)) || (SW == null && other.SW == null));
                isSame = isSame && ((TL != null && other.TL != null && TL.SequenceEqual(other.TL)) || (TL == null && other.TL == null));
                isSame = isSame && ((LP != null && other.LP != null && LP.SequenceEqual(other.LP)) || (LP == null && other.LP == null));
                isSame = isSame && ((SL != null && other.SL != null && SL.SequenceEqual(other.SL)) || (SL == null && other.SL == null));
                isSame = isSame && ((WL != null && other.WL != null && WL.SequenceEqual(other.WL)) || (WL == null && other.WL == null));
                isSame = isSame && ((SD != null && other.SD != null && SD.SequenceEqual(other.SD)) || (SD == null && other.SD == null));
                isSame = isSame && ((NM != null && other.NM != null && NM.SequenceEqual(other.NM)) || (NM == null && other.NM == null));
                isSame = isSame && ((LFTC != null && other.LFTC != null && LFTC.SequenceEqual(other.LFTC)) || (LFTC == null && other.LFTC == null));
                isSame = isSame && ((IL != null && other.IL != null && IL.SequenceEqual(other.IL)) || (IL == null && other.IL == null));
                isSame = isSame && ((ML != null && other.ML != null && ML.SequenceEqual(other.ML)) || (ML == null && other.ML == null));
                isSame = isSame && ((SEL != null && other.SEL != null && SEL.SequenceEqual(other.SEL)) || (SEL == null && other.SEL == null));
                // The load group is compared with its own Equals, and two null groups count as
                // equal.
                isSame = isSame && ((axLG != null && other.axLG != null && axLG.Equals(other.axLG)) || (axLG == null && other.axLG == null));
                isSame = isSame && ((PCL != null && other.PCL != null && PCL.SequenceEqual(other.PCL)) || (PCL == null && other.PCL == null));
                isSame = isSame && ((PAL != null && other.PAL != null && PAL.SequenceEqual(other.PAL)) || (PAL == null && other.PAL == null));
                isSame = isSame && ((PPLL != null && other.PPLL != null && PPLL.SequenceEqual(other.PPLL)) || (PPLL == null && other.PPLL == null));
                isSame = isSame && ((DPLL != null && other.DPLL != null && DPLL.SequenceEqual(other.DPLL)) || (DPLL == null && other.DPLL == null));

                // The type uses the same null rule as the lists, with the null case tested first.
                isSame = isSame && ((lcType == null && other.lcType == null) || (lcType != null && other.lcType != null && lcType.Equals(other.lcType)));
                return isSame;

            }

            /// <summary>
            /// The hash is taken from lcName alone, which Equals also compares, so load cases that
            /// are equal by content hash the same.
            /// </summary>
            public override int GetHashCode()
            {
                // A null name hashes to 0, which matches the null-tolerant name comparison in
                // Equals.
                return lcName?.GetHashCode() ?? 0;
            }
        }
    }
}
