/*
 * Wraps a Structs.AxisLine as Grasshopper goo so lines can pass through parameters, be previewed,
 * be cast from Rhino lines and meshes, and be split back into output slots. Each overloaded
 * constructor hands its argument set to a matching Structs.AxisLine constructor, and the
 * parameterless one starts from Structs.AxisLine.Default. GetIGHGooList picks a slot layout from
 * the line type and the extended flag. CastFrom turns a line, or each mesh edge, into line curves.
 * Clipping box and wire preview pass through to the wrapped value.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Rhino;
using Rhino.Geometry;
using System.Drawing;

using AxisVM;
using static GrassHopperToAxisVM.Structs;
using GH_IO.Serialization;

namespace GrassHopperToAxisVM
{
    public class AxisLine : GH_Goo<Structs.AxisLine>, IGH_PreviewData, IAXISVMImport
    {
        /// <summary>
        /// Wraps a clone of the source's value rather than the source's own struct; Duplicate goes
        /// through here.
        /// </summary>
        public AxisLine(AxisLine cop) {
            Value = (Structs.AxisLine)cop.Value.Clone();
        }

        /// <summary>
        /// For BEAM, RIB or TRUSS
        /// </summary>
        public AxisLine(List<Curve> line, Structs.ENUM_LineType lineType, Structs.Material material, Structs.CrossSection crs_start, Structs.CrossSection crs_end, Structs.ENUM_MemberLocXOrientation localXOrientation, Structs.AxReleases start_release, Structs.AxReleases end_release, Structs.AxReference reference, Structs.AxLineEccentricity excentricity, Structs.ENUM_LineNonLinearity trussType, double resistance, Int32 serviceClass, double kdef, double kx, Structs.AxisDomain domain1, Structs.AxisDomain domain2, Boolean beam7DOF, int materialcolor, int contourcolor, Structs.ENUM_GapType gapType, double activeStiffness, double inactiveStiffness, double initialOpening, double minPenetration, double maxPenetration, double adjusmtentRatio, Structs.ENUM_SpringDirection springDir, Structs.XYZXXYYZZ_SC stiffness, int seismicIsolatorIndex, double isolatorD2, bool createMember, bool meshExists, Structs.AxSpringCharacteristics isolatorChar = null) {
            Value = new Structs.AxisLine(line, lineType, material, crs_start, crs_end, localXOrientation, start_release, end_release, reference, excentricity, trussType, resistance, serviceClass, kdef, kx, domain1, domain2, beam7DOF, materialcolor, contourcolor, gapType, activeStiffness, inactiveStiffness, initialOpening, minPenetration, maxPenetration, adjusmtentRatio, springDir, stiffness, seismicIsolatorIndex, isolatorD2, createMember, meshExists, isolatorChar);
        }

        public AxisLine(List<Curve> line, Structs.Material material, Structs.CrossSection crosssection, Structs.ENUM_LineType lineType) {
            // Passes -1 as the last struct argument, the same value CastFrom passes when building
            // from an AxisMesh.
            Value = new Structs.AxisLine(line, material, crosssection, lineType, -1);
        }

        public AxisLine(List<Curve> line, Structs.ENUM_LineType lineType, Structs.Material material, Structs.CrossSection crs_start, Structs.CrossSection crs_end, Structs.ENUM_MemberLocXOrientation localXOrientation, Structs.AxReleases start_release, Structs.AxReleases end_release, Structs.AxReference reference, Structs.AxLineEccentricity excentricity, Structs.ENUM_LineNonLinearity trussType, double resistance, Int32 serviceClass, double kdef, double kx, Structs.AxisDomain domain1, Structs.AxisDomain domain2, Boolean beam7DOF, int materialcolor, int contourcolor) {
            // Same as the full constructor, but without the gap, spring, isolator, createMember
            // and meshExists arguments.
            Value = new Structs.AxisLine(line, lineType, material, crs_start, crs_end, localXOrientation, start_release, end_release, reference, excentricity, trussType, resistance, serviceClass, kdef, kx, domain1, domain2, beam7DOF, materialcolor, contourcolor);
        }

        /// <summary>
        ///  For GAP
        /// </summary>
        public AxisLine(List<Curve> line, Structs.ENUM_MemberLocXOrientation localXOrientation, Structs.ENUM_GapType gapType, double activeStiffness, double inactiveStiffness, double initialOpening) {
            Value = new Structs.AxisLine(line, localXOrientation, gapType, activeStiffness, inactiveStiffness, initialOpening);
        }

        /// <summary>
        ///  For SEISMIC ISOLATORS as spring
        /// </summary>
        public AxisLine(List<Curve> line, Structs.ENUM_SpringDirection springDir, Structs.XYZXXYYZZ_SC stiffness, int seismicIsolatorIndex, double isolatorD2) {
            // This isolator form takes an integer isolator index as its fourth argument. The next
            // form takes a spring characteristics object in that position instead.
            Value = new Structs.AxisLine(line, springDir, stiffness, seismicIsolatorIndex, isolatorD2);
        }
        /// <summary>
        ///  For SEISMIC ISOLATORS
        /// </summary>
        public AxisLine(List<Curve> line, Structs.ENUM_SpringDirection springDir, Structs.XYZXXYYZZ_SC stiffness, Structs.AxSpringCharacteristics isolatorChar, double isolatorD2) {
            Value = new Structs.AxisLine(line, springDir, stiffness, isolatorChar, isolatorD2);
        }
        /// <summary>
        /// Returns the goo for one output slot as a list, because slot 0 yields one GH_Curve per
        /// curve in Value.line. The layout is chosen in this order: LT_SPRING (slots 0 to 4), then
        /// LT_GAP (0 to 5), then the extended layout (0 to 20) when deconstructAsExtended is set or
        /// the line is not basic, and otherwise the basic layout (0 to 4). Springs and gaps are
        /// tested first, so they never use the extended layout even with the flag set. An index
        /// outside the chosen range gives an empty list.
        /// </summary>
        public List<IGH_Goo> GetIGHGooList(int index) {
            List<IGH_Goo> gooList = new List<IGH_Goo>();

            if (Value.lineType.t == ELineType.LT_SPRING) {
                if (index == 0) {
                    gooList.AddRange(Value.line.ConvertAll(x => new GH_Curve(x)));
                }
                else if (index == 1) {
                    gooList.Add(new ENUM_SpringDirection(Value.springType.t));
                }
                else if (index == 2) {
                    // With ?. the whole member chain short-circuits, so a null
                    // springCharacteristics passes null for all six parts instead of calling Clone
                    // on nothing.
                    gooList.Add(new XYZXXYYZZ_SC(Value.springCharacteristics?.scX.Clone(), Value.springCharacteristics?.scY.Clone(), Value.springCharacteristics?.scZ.Clone(),
                        Value.springCharacteristics?.scXX.Clone(), Value.springCharacteristics?.scYY.Clone(), Value.springCharacteristics?.scZZ.Clone()));
                }
                else if (index == 3) {
                    // A null isolatorChar gives an AxSpringCharacteristics wrapping null, not an
                    // exception.
                    gooList.Add(new AxSpringCharacteristics() { Value = Value.isolatorChar?.Clone() });
                }
                else if (index == 4) {
                    gooList.Add(new GH_Number(Value.isolatorD2));
                }
            }
            else if (Value.lineType.t == ELineType.LT_GAP) {
                if (index == 0) {
                    gooList.AddRange(Value.line.ConvertAll(x => new GH_Curve(x)));
                }
                else if (index == 1) {
                    gooList.Add(new ENUM_MemberLocXOrientation(Value.localXOrientation.t));
                }
                else if (index == 2) {
                    gooList.Add(new ENUM_GapType(Value.gapType.t));
                }
                else if (index == 3) {
                    gooList.Add(new GH_Number(Value.activeStiffness));
                }
                else if (index == 4) {
                    gooList.Add(new GH_Number(Value.inactiveStiffness));
                }
                else if (index == 5) {
                    gooList.Add(new GH_Number(Value.initialOpening));
                }
            }
            else if (Value.deconstructAsExtended || !Value.IsBasicLine) {

                // LT_NN_LINK and LT_LL_LINK lines give an empty list for every slot in the
                // extended layout.
                if (Value.lineType.t == ELineType.LT_NN_LINK || Value.lineType.t == ELineType.LT_LL_LINK) {
                    return gooList;
                }

                // Extended slots do not follow the basic order: the start cross-section moves from
                // slot 2 to slot 4 and the line type from 3 to 6. A caller therefore has to know
                // which layout is in use before reading by index.
                if (index == 0) {
                    gooList.AddRange(Value.line.ConvertAll(x => new GH_Curve(x)));
                }
                else if (index == 1) {
                    gooList.Add(new Material() { Value = Value.material?.Clone() });
                }
                else if (index == 2) {
                    gooList.Add(new GH_Number(Value.serviceClass));
                }
                else if (index == 3) {
                    gooList.Add(new GH_Number(Value.kdef));
                }

                else if (index == 4) {
                    gooList.Add(new CrossSection() { Value = Value.crs_start?.Clone() });
                }
                else if (index == 5) {
                    gooList.Add(new CrossSection() { Value = Value.crs_end?.Clone() });
                }
                else if (index == 6) {
                    gooList.Add(new ENUM_LineType(Value.lineType.t));
                }
                else if (index == 7) {
                    gooList.Add(new GH_Boolean(Value.createMember));
                }
                else if (index == 8) {
                    gooList.Add(new GH_Boolean(Value.beam7DOF));
                }
                else if (index == 9) {
                    gooList.Add(new ENUM_MemberLocXOrientation(Value.localXOrientation.t));
                }
                else if (index == 10) {
                    gooList.Add(new AxReference() { Value = Value.reference?.Clone() });
                }
                else if (index == 11) {
                    gooList.Add(new ENUM_LineNonLinearity(Value.trussType.t));
                }
                else if (index == 12) {
                    gooList.Add(new GH_Number(Value.resistance));
                }
                else if (index == 13) {
                    gooList.Add(new AxLineEccentricity() { Value = Value.eccentricity?.Clone() });
                }
                else if (index == 14) {
                    // The clone is cast back with a direct cast; a null domain stays null, because
                    // ?. skips the Clone call.
                    gooList.Add(new AxisDomain() { Value = (Structs.AxisDomain)Value.domain1?.Clone() });
                }
                else if (index == 15) {
                    gooList.Add(new AxisDomain() { Value = (Structs.AxisDomain)Value.domain2?.Clone() });
                }
                else if (index == 16) {
                    gooList.Add(new GH_Number(Value.kx));
                }
                else if (index == 17) {
                    gooList.Add(new AxReleases() { Value = Value.start_release?.Clone() });
                }
                else if (index == 18) {
                    gooList.Add(new AxReleases() { Value = Value.end_release?.Clone() });
                }
                else if (index == 19) {
                    // Colours are stored as Win32 integers in 0x00BBGGRR order; for example 255
                    // becomes pure red and 16711680 (0xFF0000) becomes pure blue.
                    gooList.Add(new GH_Colour(ColorTranslator.FromWin32(Value.materialcolor)));
                }
                else if (index == 20) {
                    gooList.Add(new GH_Colour(ColorTranslator.FromWin32(Value.contourcolor)));
                }

            }
            else {

                // The basic layout exposes only curves, material, start cross-section, line type
                // and createMember; fields such as crs_end and the releases appear only in the
                // extended layout.
                if (index == 0) {
                    gooList.AddRange(Value.line.ConvertAll(x => new GH_Curve(x)));
                }
                else if (index == 1) {
                    gooList.Add(new Material() { Value = Value.material?.Clone() });
                }
                else if (index == 2) {
                    gooList.Add(new CrossSection() { Value = Value.crs_start?.Clone() });
                }
                else if (index == 3) {
                    gooList.Add(new ENUM_LineType(Value.lineType.t));
                }
                else if (index == 4) {
                    gooList.Add(new GH_Boolean(Value.createMember));
                }


            }

            return gooList;
        }

        public AxisLine() : base() {
            Value = Structs.AxisLine.Default;
        }
        public override IGH_Goo Duplicate() {
            return new AxisLine(this);
        }

        /// <summary>
        /// Always reports valid, so Grasshopper never marks an AxisLine as invalid whatever its
        /// contents.
        /// </summary>
        public override bool IsValid {
            get { return true; }
        }

        public override string TypeName {
            get { return ("AxLine"); }
        }
        public override string TypeDescription {
            get { return ("AXISVM Line"); }
        }

        public BoundingBox ClippingBox {
            get {
                if (Value == null) {
                    return (BoundingBox.Empty);
                }
                return (Value.ClippingBox);
            }
        }

        public override string ToString() {
            return (Value?.ToString());
        }

        public override bool Equals(object obj) {
            if (obj == null || GetType().Equals(obj.GetType()) == false) {
                return false;
            }
            AxisLine item = (AxisLine)obj;
            return (Value.Equals(item.Value));
        }

        /// <summary>
        /// Every instance hashes to 1, so hashed collections put all AxisLines in one bucket and
        /// rely on Equals to tell them apart.
        /// </summary>
        public override int GetHashCode() {
            return (1);
        }

        /// <summary>
        /// Only Structs.IAXISVMItem is supported; the wrapped struct is handed over through an
        /// object variable so the generic cast compiles.
        /// </summary>
        public override bool CastTo<Q>(ref Q target) {
            if (typeof(Q) == typeof(Structs.IAXISVMItem)) {
                object ptr = Value;
                target = (Q)ptr;
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Accepts three sources and returns false for anything else, including null. A GH_Line
        /// becomes one LineCurve, while an AxisMesh or GH_Mesh becomes one LineCurve per topology
        /// edge. For example, a mesh of two quads sharing a side has seven topology edges, because
        /// the shared edge is counted once, so it gives seven curves.
        /// </summary>
        public override bool CastFrom(object source) {
            if (source == null) {
                return (false);
            }
            else if (source is GH_Line) {
                var curveList = new List<Curve> { new LineCurve(((GH_Line)source).Value) };

                Value = new Structs.AxisLine(curveList);
                return (true);
            }
            else if (source is AxisMesh) {
                AxisMesh sourceMesh = source as AxisMesh;
                var curveList = new List<Curve>();
                var segments = sourceMesh.Value.mesh.TopologyEdges;

                for (int i = 0; i < segments.Count; i++) {
                    curveList.Add(new LineCurve(segments.EdgeLine(i)));
                }

                // From an AxisMesh the material, cross-section and line type carry over, and the
                // point and line ids and UIDs are copied onto the new value after construction.
                Value = new Structs.AxisLine(curveList, sourceMesh.Value.material, sourceMesh.Value.crs, sourceMesh.Value.lineType, -1);
                Value.axisid_point = sourceMesh.Value.axisid_point;
                Value.axisid_line = sourceMesh.Value.axisid_line;
                Value.axisUID_point = sourceMesh.Value.axisUID_point;
                Value.axisUID_line = sourceMesh.Value.axisUID_line;
                return true;
            }
            else if (source is GH_Mesh) {
                Mesh sourceMesh = ((GH_Mesh)source).Value;
                var curveList = new List<Curve>();
                var segments = sourceMesh.TopologyEdges;

                for (int i = 0; i < segments.Count; i++) {
                    curveList.Add(new LineCurve(segments.EdgeLine(i)));
                }

                // A plain Rhino mesh brings no material, cross-section or ids, so only the curve
                // list is passed.
                Value = new Structs.AxisLine(curveList);
                return (true);
            }
            return (false);
        }

        public void DrawViewportWires(GH_PreviewWireArgs args) {
            if (this.Value == null) {
                return;
            }
            this.Value.DrawViewportWires(args);
        }

        /// <summary>
        /// Lines draw only as wires; the mesh pass is left empty.
        /// </summary>
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }
}
