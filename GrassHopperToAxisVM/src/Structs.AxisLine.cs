/*
 * Defines one structural line object that can stand for a member (beam, truss, rib, cable, rigid
 * link, simple line), a gap or a spring, and supplies its constructors, value equality, deep copy,
 * readable summary, viewport preview and the Grasshopper input parameters that match its type.
 * Each constructor sets only the fields that matter for its kind and leaves the rest at their
 * defaults. Equals delegates the curve comparison to GeometryEquals and then compares every
 * property field. Clone feeds every field into a constructor and then copies the AxisVM ids and
 * UIDs by hand. ToString and GetIGHParamList both branch on lineType, so a null lineType stops
 * them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Grasshopper.Kernel.Special;
using GH_IO.Serialization;
using AxisVM;
using System.Linq;
using Rhino.Display;
using System.Drawing.Printing;
using Grasshopper.Kernel;
using Grasshopper;
using Grasshopper.Kernel.Data;
using static Grasshopper.Instances;
using Rhino.NodeInCode;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Collection of data structures for the AxisVM Rhino and Grasshopper plugins.
    /// </summary>
    public partial class Structs
    {
        public partial class AxisLine : AxisMember, IAXISVMItem
        {
            /// <summary>
            /// Extended constructor with all the parameters of a simple member in AxisVM.
            /// </summary>
            /// <param name="line"></param>
            /// <param name="lineType"></param>
            /// <param name="material"></param>
            /// <param name="crs_start"></param>
            /// <param name="crs_end"></param>
            /// <param name="localXOrientation"></param>
            /// <param name="start_release"></param>
            /// <param name="end_release"></param>
            /// <param name="reference"></param>
            /// <param name="eccentricity"></param>
            /// <param name="trussType"></param>
            /// <param name="resistance"></param>
            /// <param name="serviceClass"></param>
            /// <param name="kdef"></param>
            /// <param name="kx"></param>
            /// <param name="domain1"></param>
            /// <param name="domain2"></param>
            /// <param name="beam7DOF"></param>
            public AxisLine(
                List<Curve> line,
                ENUM_LineType lineType,
                Material material,
                CrossSection crs_start,
                CrossSection crs_end,
                ENUM_MemberLocXOrientation localXOrientation,
                AxReleases start_release,
                AxReleases end_release,
                AxReference reference,
                AxLineEccentricity eccentricity,
                ENUM_LineNonLinearity trussType,
                double resistance,
                int serviceClass,
                double kdef,
                double kx,
                AxisDomain domain1,
                AxisDomain domain2,
                bool beam7DOF,
                int materialcolor,
                int contourcolor) : base(-1)
            {
                // Fields are stored as given, with no copying; the caller's curve list and
                // property objects stay shared with this instance until Clone is used.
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

            /// <summary>
            /// Contructor for a gap element in AxisVM (line form)
            /// </summary>
            /// <param name="line"></param>
            /// <param name="localXOrientation"></param>
            /// <param name="gapType"></param>
            /// <param name="activeStiffness"></param>
            /// <param name="inactiveStiffness"></param>
            /// <param name="initialOpening"></param>
            public AxisLine(List<Curve> line, ENUM_MemberLocXOrientation localXOrientation, ENUM_GapType gapType, double activeStiffness, double inactiveStiffness, double initialOpening) : base(-1)
            {
                // The gap type is fixed here, so ToString and GetIGHParamList take their gap
                // branches; material, sections, releases and other member fields keep their
                // default values.
                this.lineType = new ENUM_LineType(ELineType.LT_GAP);
                this.line = line;
                this.localXOrientation = localXOrientation;
                this.gapType = gapType;
                this.activeStiffness = activeStiffness;
                this.inactiveStiffness = inactiveStiffness;
                this.initialOpening = initialOpening;
            }

            /// <summary>
            /// Constructor for a spring element in AxisVM (line form)
            /// </summary>
            /// <param name="line"></param>
            /// <param name="springDir"></param>
            /// <param name="stiffness"></param>
            public AxisLine(List<Curve> line, ENUM_SpringDirection springDir, XYZXXYYZZ_SC stiffness, int seismicIsolatorIndex, double isolatorD2) : base(-1)
            {
                // This spring form records a seismic isolator by number; ToString prints that
                // number only when it is above zero and the spring direction is the seismic
                // isolator one.
                this.lineType = new ENUM_LineType(ELineType.LT_SPRING);
                this.line = line;
                this.springType = springDir;
                this.springCharacteristics = stiffness;
                this.seismicIsolatorIndex = seismicIsolatorIndex;
                this.isolatorD2 = isolatorD2;
            }

            /// <summary>
            /// This spring form stores full isolator characteristics and leaves
            /// seismicIsolatorIndex at its default, so ToString falls through to the
            /// characteristics name or its axisid.
            /// </summary>
            public AxisLine(List<Curve> line, ENUM_SpringDirection springDir, XYZXXYYZZ_SC stiffness, AxSpringCharacteristics isolatorChar, double isolatorD2) : base(-1)
            {
                this.lineType = new ENUM_LineType(ELineType.LT_SPRING);
                this.line = line;
                this.springType = springDir;
                this.springCharacteristics = stiffness;
                this.isolatorChar = isolatorChar;
                this.isolatorD2 = isolatorD2;
            }

            /// <summary>
            /// Two lines are equal only when they have the exact same runtime type, equal geometry
            /// and equal values in every compared field; the checks are chained with &amp;&amp;, so
            /// the first mismatch decides the result.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType())
                {
                    return false;
                }
                else
                {
                    AxisLine other = (AxisLine)obj;
                    bool result = true;
                    // The geometry test runs first and covers the curves and the base class fields
                    // through GeometryEquals.
                    result = result && ((this != null && other != null && GeometryEquals(other)) || 
                        (this == null && other == null));
                    // Each reference field follows the same rule: equal when both sides are null,
                    // unequal when only one is null, and otherwise decided by that type's own
                    // Equals.
                    result = result && ((lineType != null && other.lineType != null && lineType.Equals(other.lineType)) || 
                        (lineType == null && other.lineType == null));
                    result = result && ((material != null && other.material != null && material.Equals(other.material)) || 
                        (material == null && other.material == null));
                    result = result && ((crs_start != null && other.crs_start != null && crs_start.Equals(other.crs_start)) ||
                        (crs_start == null && other.crs_start == null));
                    result = result && ((crs_end != null && other.crs_end != null && crs_end.Equals(other.crs_end)) ||
                        (crs_end == null && other.crs_end == null));
                    result = result && ((localXOrientation != null && other.localXOrientation != null && localXOrientation.Equals(other.localXOrientation)) ||
                        (localXOrientation == null && other.localXOrientation == null));
                    result = result && ((start_release != null && other.start_release != null && start_release.Equals(other.start_release)) ||
                        (start_release == null && other.start_release == null));
                    result = result && ((end_release != null && other.end_release != null && end_release.Equals(other.end_release)) ||
                        (end_release == null && other.end_release == null));
                    result = result && ((reference != null && other.reference != null && reference.Equals(other.reference)) || 
                        (reference == null && other.reference == null));
                    result = result && ((eccentricity != null && other.eccentricity != null && eccentricity.Equals(other.eccentricity)) ||
                        (eccentricity == null && other.eccentricity == null));
                    result = result && ((trussType != null && other.trussType != null && trussType.Equals(other.trussType)) ||
                        (trussType == null && other.trussType == null));
                    // Numeric fields use exact ==, so 0.1 + 0.2 and 0.3 count as different values
                    // even though they print the same when rounded.
                    result = result && resistance == other.resistance;
                    result = result && serviceClass == other.serviceClass;
                    result = result && kdef == other.kdef;
                    result = result && kx == other.kx;
                    result = result && ((domain1 != null && other.domain1 != null && domain1.Equals(other.domain1)) ||
                        (domain1 == null && other.domain1 == null));
                    result = result && ((domain2 != null && other.domain2 != null && domain2.Equals(other.domain2)) ||
                        (domain2 == null && other.domain2 == null));
                    result = result && beam7DOF == other.beam7DOF;
                    result = result && materialcolor == other.materialcolor;
                    result = result && contourcolor == other.contourcolor;
                    result = result && ((gapType != null && other.gapType != null && gapType.Equals(other.gapType)) ||
                        (gapType == null && other.gapType == null));
                    result = result && activeStiffness == other.activeStiffness;
                    result = result && inactiveStiffness == other.inactiveStiffness;
                    result = result && initialOpening == other.initialOpening;
                    result = result && minPenetration == other.minPenetration;
                    result = result && maxPenetration == other.maxPenetration;
                    result = result && adjusmtentRatio == other.adjusmtentRatio;
                    result = result && ((springType != null && other.springType != null && springType.Equals(other.springType)) ||
                        (springType == null && other.springType == null));
                    result = result && ((springCharacteristics != null && other.springCharacteristics != null && springCharacteristics.Equals(other.springCharacteristics)) ||
                        (springCharacteristics == null && other.springCharacteristics == null));

                    result = result && ((isolatorChar != null && other.isolatorChar != null && isolatorChar.Equals(other.isolatorChar)) ||
                        (isolatorChar == null && other.isolatorChar == null));

                    // meshExists takes part in equality, so two otherwise identical lines differ
                    // if only one of them has a mesh.
                    result = result && meshExists == other.meshExists;
                    return result;
                }
            }

            /// <summary>
            /// Compares the curves in order, so the same curves listed in a different order count
            /// as different geometry, and then asks the base class to compare its own part.
            /// </summary>
            public override bool GeometryEquals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType())
                {
                    return false;
                }
                else
                {
                    AxisLine other = (AxisLine)obj;
                    bool result = true;
                    // Both lists must be present with the same count; for example, two curves
                    // against three gives false here, before any curve is examined.
                    result = result && ((line != null && other.line != null && line.Count.Equals(other.line.Count)) ||
                        (line == null && other.line == null));

                    if (!result)
                        return false;
                    else
                    {
                        // Curves are paired by index and tested with Converter.CurveEquals; the
                        // loop keeps going after a mismatch, but the result stays false.
                        for (int i = 0; i < line.Count; i++)
                        {
                            result = result && Converter.CurveEquals(line[i], other.line[i]);
                        }
                        return result && base.Equals(other);
                    }
                }
            }

            /// <summary>
            /// The hash is the id alone, so every line that still has the same id lands in the same
            /// hash bucket, whatever its geometry.
            /// </summary>
            public override int GetHashCode()
            {
                return id;
            }

            public override AxisMember Clone()
            {
                AxisLine line = null;
                List<Curve> lClone = new List<Curve>();
                // Each curve is duplicated so that editing the copy's geometry leaves this line's
                // curves untouched.
                foreach (Curve c in this.line)
                {
                    lClone.Add(c.DuplicateCurve());
                }
                // Every property object is cloned through ?. so a null field stays null in the
                // copy; the two domains are cast back to AxisDomain because their Clone result has
                // a different static type.
                line = new AxisLine(lClone,
                this.lineType?.Clone(),
                this.material?.Clone(),
                this.crs_start?.Clone(),
                this.crs_end?.Clone(),
                this.localXOrientation?.Clone(),
                this.start_release?.Clone(),
                this.end_release?.Clone(),
                this.reference?.Clone(),
                this.eccentricity?.Clone(),
                this.trussType?.Clone(),
                this.resistance,
                this.serviceClass,
                this.kdef,
                this.kx,
                (AxisDomain)this.domain1?.Clone(),
                (AxisDomain)this.domain2?.Clone(),
                this.beam7DOF,
                this.materialcolor,
                this.contourcolor,
                this.gapType?.Clone(),
                this.activeStiffness,
                this.inactiveStiffness,
                this.initialOpening,
                this.minPenetration,
                this.maxPenetration,
                this.adjusmtentRatio,
                this.springType?.Clone(),
                this.springCharacteristics?.Clone(),
                this.seismicIsolatorIndex,
                this.isolatorD2,
                this.createMember,
                this.meshExists,
                this.isolatorChar?.Clone());
                // The AxisVM ids and UIDs are not constructor arguments, so they are copied after
                // construction to keep the copy linked to the same model objects.
                line.axisid_point = axisid_point;
                line.axisid_line = axisid_line;
                line.axisid_member = axisid_member;
                line.axisUID_point = axisUID_point;
                line.axisUID_line = axisUID_line;
                line.axisUID_member = axisUID_member;

                return line;
            }

            /// <summary>
            /// Builds a readable summary. The curve block comes first, then the sections depend on
            /// the line type: rigid links stop after the type, springs and gaps print their own
            /// fields, and every other type prints member properties.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // The heading is singular only for exactly one curve; an empty list prints
                // "Lines:" with no curve rows.
                sb.Append(line.Count == 1 ? "Line:\n" : "Lines:\n");
                for (int i = 0; i < line.Count; i++)
                {
                    Curve curve = line[i];
                    // The tests run in order and only the first match is printed, so a curve that
                    // passes the circle test never reaches the line or arc tests; a curve that
                    // passes none of them adds no row.
                    if (curve.IsCircle())
                    {
                        sb.Append(" Circle - ");
                        curve.TryGetCircle(out Circle circle);
                        sb.Append(string.Format("Center: ({0},{1},{2}), Radius: {3} m \n",
                            Math.Round(circle.Center.X, 3), Math.Round(circle.Center.Y, 3), Math.Round(circle.Center.Z, 3), Math.Round(circle.Radius, 3)));
                    }
                    else if (curve.IsLinear())
                    {
                        sb.Append(" Straight line - ");
                        // Coordinates and length are rounded to three decimals, so a start point
                        // at (1.23456, 0, 0) prints as (1.235,0,0).
                        sb.Append(string.Format("Nodes: ({0},{1},{2}), ({3},{4},{5}), Length: {6} m \n",
                            Math.Round(curve.PointAtStart.X, 3), Math.Round(curve.PointAtStart.Y, 3), Math.Round(curve.PointAtStart.Z, 3),
                            Math.Round(curve.PointAtEnd.X, 3), Math.Round(curve.PointAtEnd.Y, 3), Math.Round(curve.PointAtEnd.Z, 3),
                            Math.Round(curve.GetLength(), 3)));
                    }
                    else if (curve.IsArc())
                    {
                        sb.Append(" Arc - ");
                        curve.TryGetArc(out Arc arc);
                        sb.Append(string.Format("Center: ({0},{1},{2}), Radius: {3} m, Angle: {4}° \n",
                            Math.Round(arc.Center.X, 3), Math.Round(arc.Center.Y, 3), Math.Round(arc.Center.Z, 3),
                            Math.Round(arc.Radius, 3), Math.Round(arc.AngleDegrees, 3)));
                    }
                }
                // A 7DOF beam prints that label in place of its line type, and the sections below
                // are still chosen by lineType.
                if (beam7DOF) sb.Append("7DOF beam\n"); else sb.Append(lineType).Append("\n");
                // Rigid links print nothing beyond the curve block and the type.
                if (lineType.t == ELineType.LT_RIGIDLINK) return sb.ToString();
                else if (lineType.t == ELineType.LT_SPRING)
                {
                    sb.Append("Spring type: ").Append(springType).Append("\n");
                    // Stiffness values are printed only for global springs; a seismic isolator
                    // prints the source of its characteristics, and any other direction prints
                    // just the spring type.
                    if (springType.t == ESpringDirection.ESD_GLOBAL)
                        sb.Append("Spring characteristics: ").Append(springCharacteristics).Append("\n");

                    else if (springType.t == ESpringDirection.ESD_SEISMIC_ISOLATOR)
                    {
                        // The isolator source is chosen in priority order: a positive index first,
                        // then a characteristics object with a non-empty name, then one with a
                        // positive axisid; if none of these holds, no isolator row or D2 value is
                        // printed.
                        if (seismicIsolatorIndex > 0)
                            sb.Append("Seismic isolator index: ").Append(seismicIsolatorIndex).Append("\n").Append("Isolator D2: ").Append(isolatorD2).Append("\n");
                        else if(isolatorChar != null && isolatorChar.name != "")
                            sb.Append("Seismic isolator char.: ").Append(isolatorChar.name).Append("\n").Append("Isolator D2: ").Append(isolatorD2).Append("\n");
                        else if (isolatorChar != null && isolatorChar.axisid > 0)
                            sb.Append("Seismic isolator index: ").Append(isolatorChar.axisid).Append("\n").Append("Isolator D2: ").Append(isolatorD2).Append("\n");

                    }

                    return sb.ToString();
                }
                else if (lineType.t == ELineType.LT_GAP)
                {
                    // Gaps print their orientation, gap type, both stiffnesses and initial
                    // opening; the penetration limits and adjustment ratio are not printed.
                    sb.Append("Local X orientation: ").Append(localXOrientation).Append("\n").Append("Gap type: ").Append(gapType).Append("\n").Append("Active stiffness: ").Append(activeStiffness)
                        .Append("\n").Append("Inactive stiffness: ").Append(inactiveStiffness).Append("\n").Append("Initial opening: ").Append(initialOpening).Append("\n");
                    return sb.ToString();
                }
                else
                {
                    if (material != null)
                    {
                        sb.Append("Material: ").Append(material).Append("\n");
                        // The timber line appears only when serviceClass is 1, 2 or 3, with kdef
                        // rounded to three decimals; any other service class prints the material
                        // alone.
                        if (serviceClass == 1 || serviceClass == 2 || serviceClass == 3) sb.Append("For timber members, service class: Class ").Append(serviceClass).Append(", k_def: ").Append(Math.Round(kdef, 3)).Append("\n");
                    }
                    if (crs_start != null)
                    {
                        // One section is printed when the end section is missing, has an empty
                        // name, is named "Default" or is the same object as the start; only a
                        // distinct, named end section gives the start/end pair.
                        if (!(crs_end != null && (crs_end.csName != "" && crs_end.csName != "Default")) || crs_end == crs_start)
                            sb.Append("Cross-Section: ").Append(CSToString(crs_start));
                        else
                            sb.Append(string.Format("CS_start: {0} \nCS_end: {1}", CSToString(crs_start), CSToString(crs_end)));
                    }
                    sb.Append("Member local X dir.: ").Append(localXOrientation).Append("\n");
                    // An axisid of -100 is treated like a missing reference, so no reference row
                    // is printed for it.
                    if (!(reference == null || reference.axisid == -100))
                        sb.Append("Local Z Reference ID: ").Append(reference.axisid).Append("\n");
                    // Truss nonlinearity and resistance are printed only for trusses that are not
                    // 7DOF and whose truss type is nonzero.
                    if (lineType.t == ELineType.LT_TRUSS && !beam7DOF && trussType.t != 0)
                    {
                        sb.Append("Truss nonlin. type: ").Append(trussType).Append("\n").Append("Resistance: ").Append(resistance).Append("\n");
                    }
                    // The eccentricity block is added only when its end eccentricity type is
                    // nonzero, and it supplies its own text and line breaks.
                    if (eccentricity != null && eccentricity.endEccentricityType.t != 0)
                        sb.Append(eccentricity);
                    // Releases are printed for every member type that reaches this branch, even
                    // when the release objects are null, in which case the label is followed by an
                    // empty value.
                    sb.Append("Start release: ").Append(start_release).Append("\n");
                    sb.Append("End release: ").Append(end_release).Append("\n");
                    return sb.ToString();
                }
            }


            /// <summary>
            /// Produces the section label used by ToString and expects crs and its crs_draw to be
            /// non-null.
            /// </summary>
            private string CSToString(CrossSection crs)
            {
                // A drawn section with at least one polyline describes itself, so the catalog and
                // name fields are not consulted.
                if (crs.crs_draw.polylines.Count > 0) // if draw cs -> return ToString of the draw cs
                {
                    return crs.crs_draw.ToString();
                }
                else
                {
                    // Both null and empty shapes return the fixed message before any catalog
                    // lookup.
                    if (crs.csShape == "" || crs.csShape == null)
                        return "Empty AXISVM Cross-Section parameter.";
                    StringBuilder sb = new StringBuilder();
                    // Catalog sections use the long table name only when the catalog dictionaries
                    // have been filled; parametric sections, or any section before the catalog is
                    // loaded, print just the name.
                    if (!crs.sendAsParametric && AxCatalogTools.CSTreeViewAndDictFilled)
                    {
                        // The section name must be a key in csNameDict, and one of its entries
                        // must have the same table file name as the section.
                        List<CSTableData> csTDList = AxCatalogTools.csNameDict[crs.csName];
                        string longTableName = csTDList.Find(x => x.tableFileName == crs.tableFileName).tablePrgName;
                        // The shape string loses its prefix through CamelCaseStringTools, so the
                        // row reads as shape, then table, then section name, separated by slashes.
                        sb.Append(string.Format("{0} / {1} / {2}\n", CamelCaseStringTools.GetWordWithoutPrefix(crs.csShape), longTableName, crs.csName));
                    }
                    else
                        sb.Append("Name: ").Append(crs.csName).Append(" \n");
                    return sb.ToString();
                }
            }

            public override void DrawViewportWires(GH_PreviewWireArgs args)
            {
                // An empty curve list draws nothing at all, not even the reference preview.
                if (line.Count == 0) return;
                foreach (Curve c in line)
                    args.Pipeline.DrawCurve(c, args.Color, 2);
                // The reference has its own preview drawn only when it exists and its type is
                // neither RT_NONE nor RT_ANGLE.
                if (!(reference == null || reference.refType.t == EReferenceType.RT_NONE || reference.refType.t == EReferenceType.RT_ANGLE))
                    reference.DrawViewportWires(args);
            }

            /// <summary>
            /// Besides returning the matching component's input parameters, this stores the flag in
            /// deconstructAsExtended, so the choice stays on the instance after the call.
            /// </summary>
            public List<IGH_Param> GetIGHParamList(bool param = false)
            {
                // Setting the field before the switch means the extended check below reads the
                // value passed in this call, not an earlier one.
                deconstructAsExtended = param;
                List<IGH_Param> l = new List<IGH_Param>();
                GH_Component comp = null;
                switch (this.lineType.t)
                {
                    case ELineType.LT_BEAM:
                    case ELineType.LT_TRUSS:
                    case ELineType.LT_RIB:
                        // Beams, trusses and ribs use the basic line component only when the line
                        // is basic and extended output was not requested. Otherwise they use the
                        // extended component.
                        if (IsBasicLine && !deconstructAsExtended) comp = new GH_AxLine();
                        else comp = new GH_LineExtended();
                        break;
                    case ELineType.LT_SPRING:
                        comp = new GH_Spring();
                        break;
                    case ELineType.LT_GAP:
                        comp = new GH_Gap();
                        break;
                    // Node-to-node and line-to-line links have no matching line component, so the
                    // list stays empty for them.
                    case ELineType.LT_NN_LINK:
                    case ELineType.LT_LL_LINK:
                        break;
                    case ELineType.LT_RIGIDLINK:
                    case ELineType.LT_CABLE:
                    case ELineType.LT_SIMPLELINE:
                        // Rigid links, cables and simple lines skip the IsBasicLine check and choose
                        // between the two components by the flag alone.
                        if (!deconstructAsExtended) comp = new GH_AxLine();
                        else comp = new GH_LineExtended();
                        break;

                }
                // The returned list is the component's own Params.Input list; line types with no
                // component, and any type not listed in the switch, return the empty list created
                // above.
                if (comp != null) l = comp.Params.Input;
                return l;
            }
        }
    }
}
