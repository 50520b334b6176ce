/*
 * Holds the structural elements that are handed from Grasshopper to AxisVM: line members, load
 * panels, materials, surface meshes, nodal loads and nodal supports, each with public fields and a
 * static Default instance. The line and mesh types derive from AxisMember, and their Clone copies
 * the AxisMember id bookkeeping (axisid_* and axisUID_*) onto the copy. A load panel composes a
 * line member, a mesh and a domain and passes equality and cloning on to those three. Most Equals
 * overrides compare field by field, where two null fields count as equal and one null field makes
 * the objects unequal. ToString builds the text shown to the user, and some sections appear only
 * for certain line or spring types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

using System.Text;
using System.Globalization;


using Grasshopper;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Parameters.Hints;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Types.Transforms;
using Grasshopper.Kernel.Expressions;

using Rhino.Geometry;
using Rhino.UI;

using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxisLine_OBSOLETE_V5p0 : Structs.AxisMember
        {
            //
            // Summary:
            //     Gets and sets the axis lines.
            public List<Line> line = new List<Line>();
            //
            // Summary:
            //     Gets and sets the axis line type.
            public ENUM_LineType lineType = new ENUM_LineType(7);
            //
            // Summary:
            //     Gets and sets the axis line material.
            public Material_OBSOLETE_V5p0 material = null;
            //
            // Summary:
            //     Gets and sets the axis line cross-Section at the start node.
            public CrossSection_OBSOLETE_V5p0 crs_start = null;
            //
            // Summary:
            //     Gets and sets the cross-section at the end node.
            //     If it is different than the CS at the start node, then the member will be tapered.
            public CrossSection_OBSOLETE_V5p0 crs_end = null;
            //
            // Summary:
            //     Gets and sets the orientation type of the local x-axis.
            public ENUM_MemberLocXOrientation localXOrientation = new ENUM_MemberLocXOrientation(1);
            //
            // Summary:
            //     Gets and sets the start release.
            public AxReleases_OBSOLETE_V5p0 start_release = AxReleases_OBSOLETE_V5p0.Default;
            //
            // Summary:
            //     Gets and sets the end release.
            public AxReleases_OBSOLETE_V5p0 end_release = AxReleases_OBSOLETE_V5p0.Default;
            //
            // Summary:
            //     Gets and sets the member's eccentricity.
            public AxLineEccentricity_OBSOLETE_V5p0 eccentricity = null;
            //
            // Summary:
            //     Gets and sets the nonlinearity type of truss members.
            public ENUM_LineNonLinearity trussType = new ENUM_LineNonLinearity(0);
            //
            // Summary:
            //      Gets and sets the clipping domain for the first node.
            public AxisDomain_OBSOLETE_V5p0 domain1 = null;
            //
            // Summary:
            //      Gets and sets the clipping domain for the second node.
            public AxisDomain_OBSOLETE_V5p0 domain2 = null;
            //
            // Summary:
            //      Gets and sets the gap type.
            public ENUM_GapType gapType = new ENUM_GapType(0);
            //
            // Summary:
            //      Gets and sets the spring type.
            public ENUM_SpringDirection springType = new ENUM_SpringDirection(0);
            //
            // Summary:
            //      Gets and sets the spring characteristics.
            public XYZXXYYZZ springCharacteristics = new XYZXXYYZZ();

            /// <summary>
            /// Full constructor, used by Clone. Every argument is stored as given without copying
            /// or checks, so the list and sub-objects are shared with the caller. The base id is
            /// always -1. springDir is stored in springType and stiffness in springCharacteristics,
            /// so the parameter names differ from the fields.
            /// </summary>
            public AxisLine_OBSOLETE_V5p0(List<Line> line, ENUM_LineType lineType, Material_OBSOLETE_V5p0 material, CrossSection_OBSOLETE_V5p0 crs_start, CrossSection_OBSOLETE_V5p0 crs_end, ENUM_MemberLocXOrientation localXOrientation, AxReleases_OBSOLETE_V5p0 start_release, AxReleases_OBSOLETE_V5p0 end_release, int reference, AxLineEccentricity_OBSOLETE_V5p0 eccentricity, ENUM_LineNonLinearity trussType, double resistance, int serviceClass, double kdef, double kx, AxisDomain_OBSOLETE_V5p0 domain1, AxisDomain_OBSOLETE_V5p0 domain2, bool beam7DOF, int materialcolor, int contourcolor, ENUM_GapType gapType, double activeStiffness, double inactiveStiffness, double initialOpening, double minPenetration, double maxPenetration, double adjusmtentRatio, ENUM_SpringDirection springDir, XYZXXYYZZ stiffness, int seismicIsolatorIndex, double isolatorD2) : base(-1)
            {
                // The list is kept by reference. Clone builds its own list before it calls this
                // constructor, so a copy never shares the original's list.
                this.line = line;
                this.lineType = lineType;
                this.material = material;
                this.crs_start = crs_start;
                this.crs_end = crs_end;
                this.localXOrientation = localXOrientation;
                this.start_release = start_release;
                this.end_release = end_release;
                this.reference = reference;
                this.eccentricity = eccentricity;
                this.trussType = trussType;
                this.resistance = resistance;
                this.serviceClass = serviceClass;
                this.kdef = kdef;
                this.kx = kx;
                this.domain1 = domain1;
                this.domain2 = domain2;
                this.beam7DOF = beam7DOF;
                this.materialcolor = materialcolor;
                this.contourcolor = contourcolor;
                this.gapType = gapType;
                this.activeStiffness = activeStiffness;
                this.inactiveStiffness = inactiveStiffness;
                this.initialOpening = initialOpening;
                this.minPenetration = minPenetration;
                this.maxPenetration = maxPenetration;
                this.adjusmtentRatio = adjusmtentRatio;
                // Spring direction and stiffness go into fields with different names than their
                // parameters. ToString and Equals read springType and springCharacteristics.
                this.springType = springDir;
                this.springCharacteristics = stiffness;
                this.seismicIsolatorIndex = seismicIsolatorIndex;
                this.isolatorD2 = isolatorD2;
            }

            //
            // Summary:
            //      Gets the default axis line.
            public static AxisLine_OBSOLETE_V5p0 Default { get; } = new AxisLine_OBSOLETE_V5p0(new List<Line>(), null, null, ENUM_LineType.Default, id: -1);
            //
            // Summary:
            //     Initializes a new instance of the AxisLine class.
            //
            // Parameters:
            //   line:
            //     The axis line.
            public AxisLine_OBSOLETE_V5p0(List<Line> line) : this(line, null, null, ENUM_LineType.Default, id: -1)
            {
            }
            //
            // Summary:
            //     Initializes a new instance of the AxisLine class.
            //
            // Parameters:
            //   line:
            //     The axis line.
            //
            //   material:
            //     The axis line material.
            //
            //   crosssection:
            //     The axis line cross-section.
            //
            //   lineType:
            //     The axis line type.
            public AxisLine_OBSOLETE_V5p0(List<Line> line, Material_OBSOLETE_V5p0 material, CrossSection_OBSOLETE_V5p0 crosssection, ENUM_LineType lineType, int id = -1) : base(id)
            {
                // Only the line list, material, start cross-section and line type are set here.
                // crs_end stays null, so ToString prints a single cross-section, and all other
                // fields keep their initial values.
                this.line = line;
                this.material = material;
                crs_start = crosssection;
                this.lineType = lineType;
                // serviceClass and kdef are -1 here. ToString prints the timber moisture line only
                // when serviceClass is 1, 2 or 3, so members built this way never show it.
                serviceClass = -1;
                kdef = -1;
            }

            /// <summary>
            /// Same assignments as the full constructor, minus the gap, penetration, spring and
            /// isolator arguments. Those fields keep their initial values, for example gapType
            /// ENUM_GapType(0) and springType ENUM_SpringDirection(0).
            /// </summary>
            public AxisLine_OBSOLETE_V5p0(List<Line> line, ENUM_LineType lineType, Material_OBSOLETE_V5p0 material, CrossSection_OBSOLETE_V5p0 crs_start, CrossSection_OBSOLETE_V5p0 crs_end, ENUM_MemberLocXOrientation localXOrientation, AxReleases_OBSOLETE_V5p0 start_release, AxReleases_OBSOLETE_V5p0 end_release, int reference, AxLineEccentricity_OBSOLETE_V5p0 eccentricity, ENUM_LineNonLinearity trussType, double resistance, int serviceClass, double kdef, double kx, AxisDomain_OBSOLETE_V5p0 domain1, AxisDomain_OBSOLETE_V5p0 domain2, bool beam7DOF, int materialcolor, int contourcolor) : base(-1)
            {
                this.line = line;
                this.lineType = lineType;
                this.material = material;
                this.crs_start = crs_start;
                this.crs_end = crs_end;
                this.localXOrientation = localXOrientation;
                this.start_release = start_release;
                this.end_release = end_release;
                this.reference = reference;
                this.eccentricity = eccentricity;
                this.trussType = trussType;
                this.resistance = resistance;
                this.serviceClass = serviceClass;
                this.kdef = kdef;
                this.kx = kx;
                this.domain1 = domain1;
                this.domain2 = domain2;
                this.beam7DOF = beam7DOF;
                this.materialcolor = materialcolor;
                this.contourcolor = contourcolor;
            }

            //
            // Summary:
            //     Initializes a new instance of the AxisLine class for gap members.
            //
            // Parameters:
            //   line:
            //     The axis line.
            //
            //   localXOrientation:
            //     The orientation type of the local x-axis.
            //
            //   gapType:
            //     The gap type.
            //
            //   activeStiffness:
            //     The active stiffness.
            //
            //   inactiveStiffness:
            //     The inactive stiffness.
            //
            //   initialOpening:
            //     The initial opening.
            public AxisLine_OBSOLETE_V5p0(List<Line> line, ENUM_MemberLocXOrientation localXOrientation, ENUM_GapType gapType, double activeStiffness, double inactiveStiffness, double initialOpening) : base(-1)
            {
                // Forces the gap line type over the field initializer. Material and cross-sections
                // stay null, but that does not matter for display because ToString returns right
                // after the gap section.
                lineType = new ENUM_LineType(ELineType.LT_GAP);
                this.line = line;
                this.localXOrientation = localXOrientation;
                this.gapType = gapType;
                this.activeStiffness = activeStiffness;
                this.inactiveStiffness = inactiveStiffness;
                this.initialOpening = initialOpening;
            }
            //
            // Summary:
            //     Initializes a new instance of the AxisLine class.
            //
            // Parameters:
            //   line:
            //     The axis line.
            //
            //   springDir:
            //     The spring type.
            //
            //   stiffness:
            //     The spring characteristics.
            public AxisLine_OBSOLETE_V5p0(List<Line> line, ENUM_SpringDirection springDir, XYZXXYYZZ stiffness, int seismicIsolatorIndex, double isolatorD2) : base(-1)
            {
                // Forces the spring line type. ToString then prints the spring section and
                // returns, so material, cross-section and release data are never shown for
                // springs.
                lineType = new ENUM_LineType(ELineType.LT_SPRING);
                this.line = line;
                springType = springDir;
                springCharacteristics = stiffness;
                this.seismicIsolatorIndex = seismicIsolatorIndex;
                this.isolatorD2 = isolatorD2;
            }

            //
            // Summary:
            //     The object compaison.
            public override bool Equals(object obj)
            {
                // The runtime types must match exactly, so an instance of a derived type never
                // equals an instance of this type.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                AxisLine_OBSOLETE_V5p0 axisLine = (AxisLine_OBSOLETE_V5p0)obj;
                bool flag = true;
                // SequenceEqual compares the Line values in order. The same lines in a different
                // order make the members unequal, and a null list equals only another null list.
                flag = flag && ((line != null && axisLine.line != null && line.SequenceEqual(axisLine.line)) || (line == null && axisLine.line == null));
                // Each reference field follows the same rule: both null counts as equal, exactly
                // one null is unequal, and otherwise the field's own Equals decides.
                flag = flag && (lineType != null && axisLine.lineType != null && lineType.Equals(axisLine.lineType) || lineType == null && axisLine.lineType == null);
                flag = flag && ((material != null && axisLine.material != null && material.Equals(axisLine.material)) || (material == null && axisLine.material == null));
                flag = flag && ((crs_start != null && axisLine.crs_start != null && crs_start.Equals(axisLine.crs_start)) || (crs_start == null && axisLine.crs_start == null));
                flag = flag && ((crs_end != null && axisLine.crs_end != null && crs_end.Equals(axisLine.crs_end)) || (crs_end == null && axisLine.crs_end == null));
                flag = flag && ((localXOrientation != null && axisLine.localXOrientation != null && localXOrientation.Equals(axisLine.localXOrientation)) || (localXOrientation == null && axisLine.localXOrientation == null));
                flag = flag && ((start_release != null && axisLine.start_release != null && start_release.Equals(axisLine.start_release)) || (start_release == null && axisLine.start_release == null));
                flag = flag && ((end_release != null && axisLine.end_release != null && end_release.Equals(axisLine.end_release)) || (end_release == null && axisLine.end_release == null));
                // Numeric fields are compared with ==, so doubles must match exactly. For example,
                // a kx computed as 0.1 + 0.2 does not equal a kx of 0.3, and a NaN value never
                // compares equal.
                flag = flag && reference == axisLine.reference;
                flag = flag && ((eccentricity != null && axisLine.eccentricity != null && eccentricity.Equals(axisLine.eccentricity)) || (eccentricity == null && axisLine.eccentricity == null));
                flag = flag && ((trussType != null && axisLine.trussType != null && trussType.Equals(axisLine.trussType)) || (trussType == null && axisLine.trussType == null));
                flag = flag && resistance == axisLine.resistance;
                flag = flag && serviceClass == axisLine.serviceClass;
                flag = flag && kdef == axisLine.kdef;
                flag = flag && kx == axisLine.kx;
                flag = flag && ((domain1 != null && axisLine.domain1 != null && domain1.Equals(axisLine.domain1)) || (domain1 == null && axisLine.domain1 == null));
                flag = flag && ((domain2 != null && axisLine.domain2 != null && domain2.Equals(axisLine.domain2)) || (domain2 == null && axisLine.domain2 == null));
                flag = flag && beam7DOF == axisLine.beam7DOF;
                flag = flag && materialcolor == axisLine.materialcolor;
                flag = flag && contourcolor == axisLine.contourcolor;
                flag = flag && ((gapType != null && axisLine.gapType != null && gapType.Equals(axisLine.gapType)) || (gapType == null && axisLine.gapType == null));
                flag = flag && activeStiffness == axisLine.activeStiffness;
                flag = flag && inactiveStiffness == axisLine.inactiveStiffness;
                flag = flag && initialOpening == axisLine.initialOpening;
                flag = flag && minPenetration == axisLine.minPenetration;
                flag = flag && maxPenetration == axisLine.maxPenetration;
                flag = flag && adjusmtentRatio == axisLine.adjusmtentRatio;
                flag = flag && ((springType != null && axisLine.springType != null && springType.Equals(axisLine.springType)) || (springType == null && axisLine.springType == null));
                flag = flag && ((springCharacteristics != null && axisLine.springCharacteristics != null && springCharacteristics.Equals(axisLine.springCharacteristics)) || (springCharacteristics == null && axisLine.springCharacteristics == null));
                return flag;
            }
            //
            // Summary:
            //     Geometry-specific object comparison.
            public override bool GeometryEquals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                AxisLine_OBSOLETE_V5p0 axisLine = (AxisLine_OBSOLETE_V5p0)obj;
                bool flag = true;
                // Only the line geometry is checked here. The rest of the decision comes from the
                // AxisMember comparison in base.Equals.
                flag = flag && ((line != null && axisLine.line != null && line.SequenceEqual(axisLine.line)) || (line == null && axisLine.line == null));
                return flag && base.Equals(axisLine);
            }
            //
            // Summary:
            //     Gets the hash code (basically the id).
            public override int GetHashCode()
            {
                // The hash is the AxisMember id. Every instance built through the constructors
                // that pass base(-1) shares the value -1.
                return id;
            }
            //
            // Summary:
            //     Overridden AxisMember class duplication method for AxisLine class.
            public override AxisMember Clone()
            {
                // Deep copy: each reference field is cloned when non-null and kept null otherwise.
                // The domains are cast back because their Clone returns a more general type.
                AxisLine_OBSOLETE_V5p0 axisLine = null;
                List<Line> list = new List<Line>();
                // The foreach needs a non-null line list. Rhino Line is a struct, so each Add
                // stores an independent copy of the endpoints.
                foreach (Line item in line)
                {
                    list.Add(item);
                }

                // The full constructor passes -1 to the base, so the copy's id is -1 whatever the
                // original's id was. The AxisMember ids and UIDs are then copied over separately.
                axisLine = new AxisLine_OBSOLETE_V5p0(list, (lineType == null) ? null : lineType.Clone(), (material == null) ? null : material.Clone(), (crs_start == null) ? null : crs_start.Clone(), (crs_end == null) ? null : crs_end.Clone(), (localXOrientation == null) ? null : localXOrientation.Clone(), (start_release == null) ? null : start_release.Clone(), (end_release == null) ? null : end_release.Clone(), reference, (eccentricity == null) ? null : eccentricity.Clone(), (trussType == null) ? null : trussType.Clone(), resistance, serviceClass, kdef, kx, (domain1 == null) ? null : (AxisDomain_OBSOLETE_V5p0)domain1.Clone(), (domain2 == null) ? null : (AxisDomain_OBSOLETE_V5p0)domain2.Clone(), beam7DOF, materialcolor, contourcolor, (gapType == null) ? null : gapType.Clone(), activeStiffness, inactiveStiffness, initialOpening, minPenetration, maxPenetration, adjusmtentRatio, (springType == null) ? null : springType.Clone(), (springCharacteristics == null) ? null : springCharacteristics.Clone(), seismicIsolatorIndex, isolatorD2);
                // The AxisVM id and UID fields are copied by plain assignment, so the copy refers
                // to the same AxisVM objects as the original.
                axisLine.axisid_point = axisid_point;
                axisLine.axisid_line = axisid_line;
                axisLine.axisid_meshSurface = axisid_meshSurface;
                axisLine.axisid_domain = axisid_domain;
                axisLine.axisUID_point = axisUID_point;
                axisLine.axisUID_line = axisUID_line;
                axisLine.axisUID_meshSurface = axisUID_meshSurface;
                axisLine.axisUID_domain = axisUID_domain;
                return axisLine;
            }

            /// <summary>
            /// An empty clipping box plus the empty DrawViewportWires below mean this object adds
            /// nothing to the Rhino viewport preview.
            /// </summary>
            public override BoundingBox ClippingBox => BoundingBox.Empty;

            public override void DrawViewportWires(GH_PreviewWireArgs args)
            {
            }

            /// <summary>
            /// The text is built in sections: geometry, type, then either an early return for rigid
            /// links, springs and gaps, or material, cross-section, orientation, reference, truss,
            /// eccentricity and releases. Coordinates and lengths use three decimals with the
            /// invariant culture, so a line from (0,0,0) to (3,4,0) prints as " Nodes:
            /// (0.000,0.000,0.000), (3.000,4.000,0.000),  Length: 5.000".
            /// </summary>
            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                // "Line:" is used only when there is exactly one line; an empty list or several
                // lines both print "Lines:". The list must not be null.
                stringBuilder.Append((line.Count == 1) ? "Line:\n" : "Lines:\n");
                for (int i = 0; i < line.Count; i++)
                {
                    stringBuilder.Append(string.Format(" Nodes: ({0},{1},{2}), ({3},{4},{5}),  Length: {6}\n", line[i].From.X.ToString("F3", CultureInfo.InvariantCulture), line[i].From.Y.ToString("F3", CultureInfo.InvariantCulture), line[i].From.Z.ToString("F3", CultureInfo.InvariantCulture), line[i].To.X.ToString("F3", CultureInfo.InvariantCulture), line[i].To.Y.ToString("F3", CultureInfo.InvariantCulture), line[i].To.Z.ToString("F3", CultureInfo.InvariantCulture), line[i].Length.ToString("F3", CultureInfo.InvariantCulture)));
                }

                // A 7DOF beam prints that label instead of its line type name. The type-specific
                // sections below still switch on lineType.
                if (beam7DOF)
                {
                    stringBuilder.Append("7DOF beam\n");
                }
                else
                {
                    stringBuilder.Append(lineType).Append("\n");
                }

                // Rigid links stop after the header, so material, cross-section and releases are
                // not printed for them. This check and the ones after it read lineType.t, so
                // lineType must be set.
                if (lineType.t == ELineType.LT_RIGIDLINK)
                {
                    return stringBuilder.ToString();
                }

                // For springs, extra detail is printed only for the global and seismic isolator
                // directions. Every other direction prints just the spring type.
                if (lineType.t == ELineType.LT_SPRING)
                {
                    stringBuilder.Append("Spring type: ").Append(springType).Append("\n");
                    if (springType.t == ESpringDirection.ESD_GLOBAL)
                    {
                        stringBuilder.Append("Spring characteristics: ").Append(springCharacteristics).Append("\n");
                    }
                    else if (springType.t == ESpringDirection.ESD_SEISMIC_ISOLATOR)
                    {
                        stringBuilder.Append("Seismic isolator index: ").Append(seismicIsolatorIndex).Append("\n").Append("Isolator D2: ").Append(isolatorD2).Append("\n");
                    }

                    return stringBuilder.ToString();
                }

                // Gap members print orientation and gap data only, then return.
                if (lineType.t == ELineType.LT_GAP)
                {
                    stringBuilder.Append("Local X orientation: ").Append(localXOrientation).Append("\n").Append("Gap type: ").Append(gapType).Append("\n").Append("Active stiffness: ").Append(activeStiffness).Append("\n").Append("Inactive stiffness: ").Append(inactiveStiffness).Append("\n").Append("Initial opening: ").Append(initialOpening).Append("\n");
                    return stringBuilder.ToString();
                }

                if (material != null)
                {
                    stringBuilder.Append("Material: ").Append(material).Append("\n");
                    // Service classes 1 to 3 are treated as timber members and get a moisture
                    // class and k_def line. Any other value, including the -1 set by some
                    // constructors, prints nothing here.
                    if (serviceClass == 1 || serviceClass == 2 || serviceClass == 3)
                    {
                        stringBuilder.Append("For timber members, moisture content: Class ").Append(serviceClass).Append(", k_def: ").Append(kdef).Append("\n");
                    }
                }

                if (crs_start != null)
                {
                    // A single cross-section is printed when crs_end is null, is named "Default",
                    // or is the same object as crs_start under ==. Otherwise the member is shown
                    // as tapered, and that branch adds no newline.
                    if (crs_end == null || crs_end.csName == "Default" || crs_end == crs_start)
                    {
                        stringBuilder.Append("Cross-Section: ").Append(crs_start).Append("\n");
                    }
                    else
                    {
                        stringBuilder.Append($"CS_start: {crs_start}, CS_end: {crs_end}");
                    }
                }

                stringBuilder.Append("Member local X dir.: ").Append(localXOrientation).Append("\n");
                // A reference of 0 means no local Z reference, and then the line is left out.
                if (reference != 0)
                {
                    stringBuilder.Append("Local Z Reference ID: ").Append(reference).Append("\n");
                }

                // The truss nonlinearity and resistance are printed only for plain truss members
                // whose trussType.t is non-zero. The initial ENUM_LineNonLinearity(0) therefore
                // prints nothing.
                if (lineType.t == ELineType.LT_TRUSS && !beam7DOF && trussType.t != 0)
                {
                    stringBuilder.Append("Truss nonlin. type: ").Append(trussType).Append("\n").Append("Resistance: ").Append(resistance).Append("\n");
                }

                if (eccentricity != null)
                {
                    // The eccentricity's own ToString supplies its text; no label or newline is
                    // added here.
                    stringBuilder.Append(eccentricity);
                }

                stringBuilder.Append("Start release: ").Append(start_release).Append("\n");
                stringBuilder.Append("End release: ").Append(end_release).Append("\n");
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Groups one line member, one mesh and one domain, with a list of AxisVM ids for the
        /// panel.
        /// </summary>
        public class AxLoadPanel_OBSOLETE_V5p0
        {
            public AxisLine_OBSOLETE_V5p0 lines;

            public AxisMesh_OBSOLETE_V5p0 mesh;

            public AxisDomain_OBSOLETE_V5p0 domain;

            public List<int> axisid = new List<int>();

            public AxLoadPanel_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0 lines, AxisMesh_OBSOLETE_V5p0 mesh, AxisDomain_OBSOLETE_V5p0 domain)
            {
                this.lines = lines;
                this.mesh = mesh;
                this.domain = domain;
            }

            /// <summary>
            /// Built from the AxisLine, AxisMesh and AxisDomain Default instances. For AxisLine and
            /// AxisMesh these are get-only properties created once, so changing this panel's lines
            /// or mesh in place also changes those shared defaults.
            /// </summary>
            public static AxLoadPanel_OBSOLETE_V5p0 Default { get; } = new AxLoadPanel_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0.Default, AxisMesh_OBSOLETE_V5p0.Default, AxisDomain_OBSOLETE_V5p0.Default);

            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                AxLoadPanel_OBSOLETE_V5p0 axLoadPanel = (AxLoadPanel_OBSOLETE_V5p0)obj;
                bool flag = true;
                // Equality is passed on to the line, mesh and domain Equals, using the
                // both-null-is-equal rule. axisid is not compared.
                flag = flag && ((lines != null && axLoadPanel.lines != null && lines.Equals(axLoadPanel.lines)) || (lines == null && axLoadPanel.lines == null));
                flag = flag && ((mesh != null && axLoadPanel.mesh != null && mesh.Equals(axLoadPanel.mesh)) || (mesh == null && axLoadPanel.mesh == null));
                flag = flag && ((domain != null && axLoadPanel.domain != null && domain.Equals(axLoadPanel.domain)) || (domain == null && axLoadPanel.domain == null));
                return flag;
            }

            public override int GetHashCode()
            {
                // A constant hash is consistent with Equals, but every panel lands in the same
                // hash bucket, so hashed lookups degrade to a linear scan.
                return 1;
            }

            public AxLoadPanel_OBSOLETE_V5p0 Clone()
            {
                // The three parts are cloned and cast back from their general Clone return types.
                // All three must be non-null, or the call throws.
                AxLoadPanel_OBSOLETE_V5p0 axLoadPanel = new AxLoadPanel_OBSOLETE_V5p0((AxisLine_OBSOLETE_V5p0)lines.Clone(), (AxisMesh_OBSOLETE_V5p0)mesh.Clone(), (AxisDomain_OBSOLETE_V5p0)domain.Clone());
                // The id list is assigned, not copied, so the clone and the original share one
                // List<int>, and adding an id to one shows up in both.
                axLoadPanel.axisid = axisid;
                return axLoadPanel;
            }

            public override string ToString()
            {
                return "AXISVM Load Panel";
            }
        }

        /// <summary>
        /// A material as a pair of design code name and material name strings, either of which may
        /// be null.
        /// </summary>
        public class Material_OBSOLETE_V5p0
        {
            //
            // Summary:
            //     Gets and sets the design code.
            public string designCode;

            //
            // Summary:
            //     Gets and sets the material name.
            public string name;

            //
            // Summary:
            //     Initializes a new instance of the AxisMaterial class.
            //
            // Parameters:
            //   designCode:
            //     The design code.
            //
            //   name:
            //     The material name.
            public Material_OBSOLETE_V5p0(string designCode, string name)
            {
                
                // string.Copy gives the object its own string instances. A null argument stays
                // null instead of throwing.
                this.designCode = designCode == null ? null : string.Copy(designCode);
                this.name = name == null ? null : string.Copy(name);
            }
            //
            // Summary:
            //     Initializes a new instance of the AxisMaterial class.
            public Material_OBSOLETE_V5p0() : this(null, null)
            {
            }
            //
            // Summary:
            //     Gets the default AxisMaterial.
            public static Material_OBSOLETE_V5p0 Default
            {
                get
                {
                    // Unlike the other Default members in this file, this getter builds a new
                    // instance on each read, so a caller can change the result without affecting
                    // later reads.
                    return new Material_OBSOLETE_V5p0("ndcEuroCode", "S 235");
                }
            }

            //
            // Summary:
            //     The object comparison.
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                Material_OBSOLETE_V5p0 axisMaterial = (Material_OBSOLETE_V5p0)obj;
                // name and designCode may be null, as from the parameterless constructor; both
                // null counts as equal.
                return string.Equals(name, axisMaterial.name) && string.Equals(designCode, axisMaterial.designCode);
            }
            //
            // Summary:
            //     Overridden AxisMember class duplication method for AxisMaterial class.
            public Material_OBSOLETE_V5p0 Clone()
            {
                // The constructor copies the strings and keeps a null designCode or name as null.
                return new Material_OBSOLETE_V5p0(designCode, name);
            }

            //
            // Summary:
            //     Gets the hash code.
            public override int GetHashCode()
            {
                // A constant hash stays consistent with the name and designCode comparison in
                // Equals, at the cost of hashed lookups.
                return 1;
            }

            //
            // Summary:
            //     Converts the element to a string.
            public override string ToString()
            {
                // Without a design code, only the name is shown after " / ". A null name prints as
                // an empty string.
                if (designCode == null) return string.Format(" / {0}", name);
                // CamelCaseStringTools takes its input through a static Word property. Setting
                // Word and then calling the two methods must happen without another caller
                // changing Word in between.
                CamelCaseStringTools.Word = designCode.ToString();
                // The first separated part of the design code is passed to GetWordWithoutPrefix,
                // and that result is shown before the material name.
                return string.Format("{0} / {1}", CamelCaseStringTools.GetWordWithoutPrefix(CamelCaseStringTools.GetAllSeparatorsToList()[0]), name);
            }
        }

        /// <summary>
        /// A surface member made of a Rhino mesh with thickness, material, an optional
        /// cross-section and a line type. Clone copies the AxisMember ids along with the extra
        /// AxisVM data arrays.
        /// </summary>
        public class AxisMesh_OBSOLETE_V5p0 : AxisMember
        {
            //
            // Summary:
            //      Gets the mesh.
            public Mesh mesh;
            //
            // Summary:
            //      Gets the material.
            public Material_OBSOLETE_V5p0 material;
            //
            // Summary:
            //      Gets and sets the mesh thicknesses
            public double thickness;
            //
            // Summary:
            //      Gets and sets the CS, if not mono lined
            public CrossSection_OBSOLETE_V5p0 crs;
            
            
            //
            // Summary:
            //     Gets and sets the semi-interactive list of RSurface data.
            public RSurface[] rSurfaceDataList = null;

            /// <summary>
            /// Not compared in Equals. Clone copies it by reference, so the copy shares the same
            /// array.
            /// </summary>
            public int[] lineCount1 = null;

            /// <summary>
            /// Clone assigns this list to the copy, so both share it.
            /// </summary>
            public List<int> axisid_SPECline = new List<int>();

            public ENUM_LineType lineType = new ENUM_LineType(7);
            
            
            //
            // Summary:
            //     Initializes a new instance of the AxisMesh class.
            //
            // Parameters:
            //   mesh:
            //     The mesh.
            //
            //   thickness:
            //     The thickness.
            //
            //   material:
            //     The material.
            public AxisMesh_OBSOLETE_V5p0(Mesh mesh, double thickness, Material_OBSOLETE_V5p0 material, CrossSection_OBSOLETE_V5p0 crs, ENUM_LineType lineType, int id = -1) : base(id)
            {
                // The mesh and the other references are stored as given. Clone is what duplicates
                // the mesh with DuplicateMesh.
                this.mesh = mesh;
                this.thickness = thickness;
                this.material = material;
                this.crs = crs;
                this.lineType = lineType;
            }
            //
            // Summary:
            //     Initializes a new instance of the AxisMesh class.
            //
            // Parameters:
            //   mesh:
            //     The mesh.
            public AxisMesh_OBSOLETE_V5p0(Mesh mesh) : this(mesh, 0.0, null, null, ENUM_LineType.Default, id: -1)
            {
            }
            //
            // Summary:
            //     Initializes a new instance of the AxisMesh class.
            //
            // Parameters:
            //   mesh:
            //     The mesh.
            //
            //   thickness:
            //     The thickness.
            //
            //   material:
            //     The material.
            public AxisMesh_OBSOLETE_V5p0(Mesh mesh, double thickness, Material_OBSOLETE_V5p0 material) : this(mesh, thickness, material, null, ENUM_LineType.Default, id: -1)
            {
            }
            //
            // Summary:
            //     Initializes a new instance of the AxisMesh class.
            //
            // Parameters:
            //   mesh:
            //     The mesh.
            //
            //   crossSection:
            //     The mesh crosssection, if not mono lined
            //
            //   material:
            //     The material.
            public AxisMesh_OBSOLETE_V5p0(Mesh mesh, CrossSection_OBSOLETE_V5p0 crossSection, Material_OBSOLETE_V5p0 material, ENUM_LineType lineType) : this(mesh, 0.0, material, crossSection, lineType, id: -1)
            {
            }

            //
            // Summary:
            //     Gets the default AxisMesh.
            public static AxisMesh_OBSOLETE_V5p0 Default { get; } = new AxisMesh_OBSOLETE_V5p0(null, AxDomainThickness.Default.thicknesses.x, null, null, ENUM_LineType.Default, id: -1);

            //
            // Summary:
            //     Object comparison.
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                AxisMesh_OBSOLETE_V5p0 axisMesh = (AxisMesh_OBSOLETE_V5p0)obj;
                bool flag = true;
                // Compares cross-section, material, mesh geometry through Converter.MeshEquals,
                // the AxisMember part through base.Equals, line type and exact thickness.
                // rSurfaceDataList, lineCount1 and axisid_SPECline are not part of the comparison.
                flag = flag && ((crs != null && axisMesh.crs != null && crs.Equals(axisMesh.crs)) || (crs == null && axisMesh.crs == null));
                flag = flag && ((material != null && axisMesh.material != null && material.Equals(axisMesh.material)) || (material == null && axisMesh.material == null));
                flag = flag && ((mesh != null && axisMesh.mesh != null && Converter.MeshEquals(mesh, axisMesh.mesh)) || (mesh == null && axisMesh.mesh == null));
                return flag && base.Equals(axisMesh) && (lineType == null && axisMesh.lineType == null || lineType.Equals(axisMesh.lineType)) && thickness == axisMesh.thickness;
            }
            //
            // Summary:
            //     Geometry-specific object comparison.
            public override bool GeometryEquals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                AxisMesh_OBSOLETE_V5p0 axisMesh = (AxisMesh_OBSOLETE_V5p0)obj;
                bool flag = true;
                // Geometry equality ignores material, thickness and cross-section, and checks only
                // the mesh and the AxisMember part.
                flag = flag && ((mesh != null && axisMesh.mesh != null && Converter.MeshEquals(mesh, axisMesh.mesh)) || (mesh == null && axisMesh.mesh == null));
                return flag && base.Equals(axisMesh);
            }
            //
            // Summary:
            //     Gets the hash code (basically the id).
            public override int GetHashCode()
            {
                // The hash is the AxisMember id, which the constructors default to -1.
                return id;
            }
            //
            // Summary:
            //     Overridden AxisMember class duplication method for AxisMesh class.
            public override AxisMember Clone()
            {
                AxisMesh_OBSOLETE_V5p0 axisMesh = null;
                // The four branches differ only in whether material and crs are cloned or passed
                // as null. A null Mesh, such as in Default, stays null in the copy; lineType is
                // always dereferenced.
                if (material != null && crs != null)
                    axisMesh = new AxisMesh_OBSOLETE_V5p0(mesh?.DuplicateMesh(), thickness, material.Clone(), crs.Clone(), lineType.Clone(), id);
                else if (material != null)
                    axisMesh = new AxisMesh_OBSOLETE_V5p0(mesh?.DuplicateMesh(), thickness, material.Clone(), null, lineType.Clone(), id);
                else if (crs != null)
                    axisMesh = new AxisMesh_OBSOLETE_V5p0(mesh?.DuplicateMesh(), thickness, null, crs.Clone(), lineType.Clone(), id);
                else
                    axisMesh = new AxisMesh_OBSOLETE_V5p0(mesh?.DuplicateMesh(), thickness, null, null, lineType.Clone(), id);

                // The ids and the three extra data fields below are plain assignments, so arrays
                // and lists are shared between the copy and the original.
                axisMesh.axisid_point = axisid_point;
                axisMesh.axisid_line = axisid_line;
                axisMesh.axisid_meshSurface = axisid_meshSurface;
                axisMesh.axisid_domain = axisid_domain;
                axisMesh.axisUID_point = axisUID_point;
                axisMesh.axisUID_line = axisUID_line;
                axisMesh.axisUID_meshSurface = axisUID_meshSurface;
                axisMesh.axisUID_domain = axisUID_domain;
                axisMesh.rSurfaceDataList = rSurfaceDataList;
                axisMesh.lineCount1 = lineCount1;
                axisMesh.axisid_SPECline = axisid_SPECline;
                return axisMesh;
            }

            /// <summary>
            /// As with AxisLine, there is no clipping box and no wire preview.
            /// </summary>
            public override BoundingBox ClippingBox => BoundingBox.Empty;

            public override void DrawViewportWires(GH_PreviewWireArgs args)
            {
            }

            //
            // Summary:
            //     Converts the element to a string.
            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                // The mesh text comes from Rhino's Mesh.ToString.
                stringBuilder.Append("Mesh: ").Append(mesh.ToString()).Append("\n");
                // A missing material is displayed as a fresh Material Default, but the field
                // itself stays null.
                if (material == null)
                {
                    stringBuilder.Append("Material: ").Append(Material_OBSOLETE_V5p0.Default).Append("\n");
                }
                else
                {
                    stringBuilder.Append("Material: ").Append(material).Append("\n");
                }

                // The cross-section and line type are shown only when a cross-section is set and
                // its name is not "Default".
                if (crs != null && crs.csName != "Default")
                {
                    stringBuilder.Append("CS: ").Append(crs).Append("\n")
                        .Append("LineType: ").Append(lineType).Append("\n");
                }

                // A thickness of exactly 0.0, which the mesh-only and cross-section constructors
                // pass, is displayed as the default domain thickness. The field itself keeps 0.0.
                if (thickness == 0.0)
                {
                    stringBuilder.Append("Thickness: ").Append(AxDomainThickness.Default.thicknesses.x).Append(" m").Append("\n");
                }
                else
                {
                    stringBuilder.Append("Thickness: ").Append(thickness).Append(" m").Append("\n");
                }
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// A nodal load made of a point, a force vector, a moment vector and a reference id.
        /// </summary>
        public class AxNodalLoad_OBSOLETE_V5p0 : AxisLoad
        {
            public AxisPoint_OBSOLETE_V5p0 points;

            public XYZ forces = new XYZ();
            public XYZ moments = new XYZ();
            public int referenceID = 0;

            /// <summary>
            /// The point and both vectors are stored by reference; Clone is what copies them.
            /// </summary>
            public AxNodalLoad_OBSOLETE_V5p0(AxisPoint_OBSOLETE_V5p0 points, XYZ forces, XYZ moments, int referenceID, int id = -1) : base(id)
            {
                this.points = points;
                this.forces = forces;
                this.moments = moments;
                this.referenceID = referenceID;
            }

            /// <summary>
            /// Built from the point and XYZ defaults with reference id 0, and created once because
            /// it is a get-only property.
            /// </summary>
            public static AxNodalLoad_OBSOLETE_V5p0 Default { get; } = new AxNodalLoad_OBSOLETE_V5p0(AxisPoint_OBSOLETE_V5p0.Default, XYZ.Default, XYZ.Default, 0, id: -1);

            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                AxNodalLoad_OBSOLETE_V5p0 axNodalLoad = (AxNodalLoad_OBSOLETE_V5p0)obj;
                bool flag = true;
                flag = flag && ((points != null && axNodalLoad.points != null && points.Equals(axNodalLoad.points)) || (points == null && axNodalLoad.points == null));
                flag = flag && ((forces != null && axNodalLoad.forces != null && forces.Equals(axNodalLoad.forces)) || (forces == null && axNodalLoad.forces == null));
                flag = flag && ((moments != null && axNodalLoad.moments != null && moments.Equals(axNodalLoad.moments)) || (moments == null && axNodalLoad.moments == null));
                // Vectors and point follow the both-null-is-equal rule. The reference ids must
                // match exactly, and the AxisLoad id is not compared.
                return flag && referenceID == axNodalLoad.referenceID;
            }

            public override int GetHashCode()
            {
                return id;
            }

            public override AxisLoad Clone()
            {
                // Unlike AxisLine, the copy keeps the original id. points, forces and moments must
                // all be non-null, or the call throws.
                AxNodalLoad_OBSOLETE_V5p0 axNodalLoad = new AxNodalLoad_OBSOLETE_V5p0((AxisPoint_OBSOLETE_V5p0)points.Clone(), forces.Clone(), moments.Clone(), referenceID, id);
                return axNodalLoad;
            }

            public override string ToString()
            {
                // With reference id 0, all six force and moment components are printed; otherwise
                // only the x components and the reference id. For example, forces (1,2,3) and
                // moments (4,5,6) with reference 0 give "Magnitudes: 1, 2, 3, 4, 5, 6" after the
                // point text. The numbers use the current culture's format.
                if (referenceID == 0)
                    return string.Format("{0}Magnitudes: {1}, {2}, {3}, {4}, {5}, {6}", points.ToString(), forces.x, forces.y, forces.z, moments.x, moments.y, moments.z);
                else
                    return string.Format("{0}Force: {1}, Moment {2}\nReferenceID: {3}\n", points.ToString(), forces.x, moments.x, referenceID);
            }
        }

        public partial class AxisNodalSupport_OBSOLETE_V5p0
        {
            /// <summary>
            /// Assigned once by the static constructor below, and not settable from outside.
            /// </summary>
            public static AxisNodalSupport_OBSOLETE_V5p0 Default { get; }

            public AxisPoint_OBSOLETE_V5p0 point = null;

            /// <summary>
            /// All six stiffness values start at -1.0, which is what the parameterless constructor
            /// leaves in place.
            /// </summary>
            public XYZXXYYZZ stiffness = new XYZXXYYZZ(-1.0, -1.0, -1.0, -1.0, -1.0, -1.0);

            /// <summary>
            /// AxisVM ids for the support, starting as an empty list.
            /// </summary>
            public List<int> axisid = new List<int>();

            /// <summary>
            /// The point and stiffness are stored by reference; the parameter is spelled pont.
            /// </summary>
            public AxisNodalSupport_OBSOLETE_V5p0(AxisPoint_OBSOLETE_V5p0 pont, XYZXXYYZZ stiffness)
            {
                point = pont;
                this.stiffness = stiffness;
            }

            public AxisNodalSupport_OBSOLETE_V5p0()
            {
            }

            static AxisNodalSupport_OBSOLETE_V5p0()
            {
                // Runs once before the first use of the type, so Default has a null point and the
                // -1.0 stiffness values.
                Default = new AxisNodalSupport_OBSOLETE_V5p0();
            }

            public override int GetHashCode()
            {
                // Convert.ToInt32 rounds stiffness.z to the nearest integer, with ties going to
                // the even value: 2.5 gives 2 and 3.5 gives 4, and the initial -1.0 gives -1. NaN
                // or a value outside the int range throws OverflowException.
                return Convert.ToInt32(stiffness.z);
            }
        }


    }

}
