/*
 * Converts between AxisVM API data and RhinoCommon geometry, and fills Grasshopper value lists for
 * the plug-in's components. Every member is static and keeps no state of its own. The
 * enum-to-value-list methods do share one piece of state: they set the static
 * CamelCaseStringTools.Word before asking for its separators, so two such calls must not
 * interleave. The geometry readers turn AxisVM line records (node ids, arc centre, normal,
 * orientation) into NURBS curves, and the contour helpers chain unordered edges end to start. The
 * rest are exact-equality tests for Rhino geometry, enum lookups, number formatting and raw struct
 * marshalling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using Point3d = Rhino.Geometry.Point3d;
using Surface = Rhino.Geometry.Surface;

namespace GrassHopperToAxisVM
{
    public class Converter
    {
        /// <summary>
        /// Appends one entry to a component's context menu; clicking it creates a value list beside
        /// the sender component for input inputID. The entry's text and tooltip are built from
        /// menuText and menuToolTipText.
        /// </summary>
        public static void AddItem(int inputID, GH_ValueList valueList, ToolStripDropDown menu, string menuText,
            string menuToolTipText)
        {
            var addItem = new ValueListCreator_ToolTipMenu(inputID, valueList,
                string.Format("Create list of {0}", menuText),
                string.Format("Create value list filled with the available {0}.", menuToolTipText));
            // The menu item's click is wired straight to CreateValueListBesideSenderComponent, so
            // the helper object must live as long as the menu item does.
            var createValueList =
                GH_DocumentObject.Menu_AppendItem(menu, addItem.MenuItemText,
                    addItem.CreateValueListBesideSenderComponent);
            createValueList.ToolTipText = addItem.MenuToolTipText;
        }

        /// <summary>
        /// Replaces all items of valueList with the members of enumType, each shown with a shared
        /// prefix removed and each valued by its integer as text. The prefix length is derived once
        /// from the first member name, so the enum must have at least one member and every member
        /// is assumed to carry a prefix of the same length.
        /// </summary>
        public static void FillValueListWithEnumMembersNoPrefix(Type enumType, GH_ValueList valueList)
        {
            var enumMemberNames = Enum.GetNames(enumType);
            // Sets shared static state that GetAllSeparatorsToDict reads; this assignment must
            // come before that call.
            CamelCaseStringTools.Word = enumMemberNames[0];
            var separatorDict = CamelCaseStringTools.GetAllSeparatorsToDict();
            valueList.ListItems.Clear();

            foreach (var EnumMemberName in enumMemberNames)
            {
                // Only the first dictionary entry is used: its key is the prefix length, plus one
                // when its value is "UNDERSCORE" so the underscore is dropped too. The result is
                // the same for every member, because the dictionary comes from the first name
                // only.
                var prefixLength = separatorDict.Values.First().Equals("UNDERSCORE")
                    ? separatorDict.Keys.First() + 1
                    : separatorDict.Keys.First();
                // The display text is the stripped name and the value expression is the member's
                // integer, e.g. a member equal to 3 gives expression "3".
                var valueListItem = new GH_ValueListItem(CamelCaseStringTools.GetWordWithoutPrefix(EnumMemberName,
                    prefixLength), string.Format("{0}", (int) Enum.Parse(enumType, EnumMemberName)));
                valueList.ListItems.Add(valueListItem);
            }
        }

        /// <summary>
        /// Same as the overload above, but the caller gives the prefix length directly. It does not
        /// touch CamelCaseStringTools.Word, so it does not depend on that shared state.
        /// </summary>
        public static void FillValueListWithEnumMembersNoPrefix(Type enumType, GH_ValueList valueList, int prefixLength)
        {
            var enumMemberNames = Enum.GetNames(enumType);
            valueList.ListItems.Clear();

            foreach (var EnumMemberName in enumMemberNames)
            {
                var valueListItem = new GH_ValueListItem(CamelCaseStringTools.GetWordWithoutPrefix(EnumMemberName,
                    prefixLength), string.Format("{0}", (int) Enum.Parse(enumType, EnumMemberName)));
                valueList.ListItems.Add(valueListItem);
            }
        }

        /// <summary>
        /// Fills valueList with the enum members whose values lie in rangeStart..rangeEnd
        /// (inclusive), followed by those in includeMember. Values in excludeMember and values the
        /// enum does not define are skipped. The stripped prefix has per-member tweaks for
        /// EResultComponent, so enumType is expected to be convertible to that enum.
        /// </summary>
        public static void FillResCompValueListWithEnumMembersNoPrefix(Type enumType, int rangeStart, int rangeEnd, List<int> includeMember,
            List<int> excludeMember, GH_ValueList valueList)
        {
            var enumMemberNameList = new List<string>();
            for (var i = rangeStart; i <= rangeEnd; i++)
            {
                if (Enum.IsDefined(enumType, i) && !excludeMember.Contains(i))
                    enumMemberNameList.Add(Enum.GetName(enumType, i));
            }

            // Included values are appended after the range in the order given, so the resulting
            // list is not sorted by value.
            foreach (var i in includeMember)
            {
                if (Enum.IsDefined(enumType, i) && !excludeMember.Contains(i))
                    enumMemberNameList.Add(Enum.GetName(enumType, i));
            }


            var enumMemberNames = enumMemberNameList.ToArray();

            // The first collected name seeds the separator search, so at least one member must
            // survive the filters before this index is read.
            CamelCaseStringTools.Word = enumMemberNames[0];
            var separatorDict = CamelCaseStringTools.GetAllSeparatorsToDict();
            valueList.ListItems.Clear();

            foreach (var EnumMemberName in enumMemberNames)
            {
                // prefixLength is recomputed on every pass, so the adjustments below apply to this
                // item only and never accumulate across items.
                var prefixLength = separatorDict.Values.First().Equals("UNDERSCORE")
                    ? separatorDict.Keys.First() + 1
                    : separatorDict.Keys.First() ;
                // These tests look at the first collected member, not the current one. So when the
                // list starts with rcUx, rcNX or rcNN, every item loses one less character; when
                // it starts with rcSigmaX0 or rcSigmaY0, every item loses two less.
                if ((EResultComponent) Enum.Parse(enumType, enumMemberNames[0]) == EResultComponent.rcUx ||
                    (EResultComponent) Enum.Parse(enumType, enumMemberNames[0]) == EResultComponent.rcNX
                    || (EResultComponent) Enum.Parse(enumType, enumMemberNames[0]) == EResultComponent.rcNN)
                {
                    prefixLength--;
                }
                else if ((EResultComponent) Enum.Parse(enumType, enumMemberNames[0]) == EResultComponent.rcSigmaX0 ||
                         (EResultComponent) Enum.Parse(enumType, enumMemberNames[0]) == EResultComponent.rcSigmaY0)
                {
                    prefixLength -= 2;
                }
                else if ((EResultComponent) Enum.Parse(enumType, EnumMemberName) == EResultComponent.rcSigmaTT0)
                {
                    prefixLength++;
                }


                var valueListItem = new GH_ValueListItem(CamelCaseStringTools.GetWordWithoutPrefix(EnumMemberName,
                    prefixLength), string.Format("{0}", (int) Enum.Parse(enumType, EnumMemberName)));
                valueList.ListItems.Add(valueListItem);
            }
        }

        /// <summary>
        /// Picks the design-result enum from the result location. Timber members get GHAxTDResults,
        /// SIA steel members get GHAxSDResults_SIA, and any other location falls through to
        /// GHAxSDResults_EC3_NTC.
        /// </summary>
        public static Type GetDesignMemberResultEnum(ENUM_ResultLocation resultLocation)
        {
            if (resultLocation.Value.t == GHAxResultLocation.itTDMember)
                return typeof(GHAxTDResults);
            else if (resultLocation.Value.t == GHAxResultLocation.itSDMember_SIA)
                return typeof(GHAxSDResults_SIA);
            else return typeof(GHAxSDResults_EC3_NTC);
        }

        /// <summary>
        /// Same selection as the overload above, keyed by the display result type instead of the
        /// location, with the same EC3/NTC fallback.
        /// </summary>
        public static Type GetDesignMemberResultEnum(ENUM_ResultTypeDisplay resultTypeDisplay)
        {
            if (resultTypeDisplay.Value.t == GHAxResultTypesDisplay.rtTDMemberDesignResults)
                return typeof(GHAxTDResults);
            else if (resultTypeDisplay.Value.t == GHAxResultTypesDisplay.rtSDMember_SIADesignResults)
                return typeof(GHAxSDResults_SIA);
            else return typeof(GHAxSDResults_EC3_NTC);
        }

        /// <summary>
        /// Builds "shape / table / names", listing at most three names and counting the rest. For
        /// example, names A,B,C,D,E give "... / A, B, C and 2 more". csNames must hold at least one
        /// entry.
        /// </summary>
        public static string GetStoredCSString(string csShape, string tableFileName, List<string> csNames)
        {
            var csName = csNames[0];
            if (csNames.Count >= 2)
            {
                csName = csNames[0] + ", " + csNames[1];
            }

            // Overwrites the two-name form, so only the most specific of the two joins takes
            // effect.
            if (csNames.Count >= 3)
            {
                csName = csNames[0] + ", " + csNames[1] + ", " + csNames[2];
            }

            var dots = csNames.Count > 3 ? string.Format(" and {0} more", csNames.Count - 3) : "";
            var outputString = CamelCaseStringTools.GetWordWithoutPrefix(csShape) + " / " + tableFileName + " / " +
                               csName + dots;
            return outputString;
        }

        /// <summary>
        /// Case-insensitive lookup of a member name that returns the enum's own spelling, e.g.
        /// "lgtstraightline" gives "lgtStraightLine". It returns "" when enumType is not an enum,
        /// when nothing matches, or when any exception is raised, such as from a null input.
        /// </summary>
        public static string EnumFinder(string input, Type enumType)
        {
            try
            {
                if (enumType.IsEnum)
                {
                    var enumvalues = Enum.GetValues(enumType);

                    foreach (var value in enumvalues)
                    {
                        if (value.ToString().ToUpper().Equals(input.ToUpper()))
                            return value.ToString();
                    }
                }

                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Exact element-by-element comparison with no tolerance, so values that differ only by
        /// rounding noise count as unequal. Dimensions are checked first, so indexing never leaves
        /// b's bounds.
        /// </summary>
        public static bool Matrix_Equals(Rhino.Geometry.Matrix a, Rhino.Geometry.Matrix b)
        {
            if (a.RowCount != b.RowCount || a.ColumnCount != b.ColumnCount)
            {
                return false;
            }

            for (var i = 0; i < a.RowCount; i++)
            {
                for (var j = 0; j < a.ColumnCount; j++)
                {
                    if (a[i, j] != b[i, j])
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each element is cast to int by unboxing, so the array's elements must be unboxable as
        /// int. The output keeps the input's enumeration order.
        /// </summary>
        public static int[] ToArray(Array input)
        {
            var output = new int[input.Length];
            var n = 0;
            foreach (var value in input)
            {
                output[n++] = (int) value;
            }

            return output;
        }

        /// <summary>
        /// Copies the list into a new array in list order; later changes to the list do not affect
        /// the returned array.
        /// </summary>
        public static int[] ToArray(List<int> input)
        {
            var output = new int[input.Count];
            var n = 0;
            foreach (var value in input)
            {
                output[n++] = value;
            }

            return output;
        }

        /// <summary>
        /// Formats a number to three decimals, switching to engineering notation (exponent a
        /// multiple of 3) below 0.001 in magnitude. Math.Round uses banker's rounding and ToString
        /// follows the current culture's decimal separator.
        /// </summary>
        public static string MyDoubleToString(double n)
        {
            if (n == 0)
            {
                return "0";
            }
            else if (Math.Abs(n) < 0.001)
            {
                // Example: n = 0.00012 gives Log10 = -3.92 and -3.92/3 = -1.31, which floors to
                // pow = -2. The mantissa is then 0.00012 * 1000^2 = 120, so the result is
                // "120E-6".
                var pow = (int) Math.Floor(Math.Log10(Math.Abs(n)) / 3);
                var divideby = n * Math.Pow(1000, -pow);
                var resultString = Math.Round(divideby, 3).ToString();
                return string.Format("{0}E{1}", resultString, pow * 3);
            }
            else
            {
                // Example: 12.34567 becomes "12.346"; 0.001 itself takes this branch and stays
                // "0.001".
                return Math.Round(n, 3).ToString();
            }
        }

        /// <summary>
        /// Two polylines are equal only if they have the same number of segments and each pair of
        /// segments matches exactly in order, so a reversed polyline compares unequal.
        /// </summary>
        public static bool PolyLineEquals(Polyline a, Polyline b)
        {
            if (a.SegmentCount != b.SegmentCount)
                return false;

            for (var i = 0; i < a.SegmentCount; i++)
            {
                if (!a.SegmentAt(i).Equals(b.SegmentAt(i)))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Compares segment by segment. Each pair must agree on being linear and on being an arc;
        /// linear segments are then compared as polylines and arcs by Arc.Equals. Segments that are
        /// neither are accepted on the flags alone.
        /// </summary>
        public static bool PolyCurveEquals(PolyCurve a, PolyCurve b)
        {
            if (a.SegmentCount != b.SegmentCount)
                return false;
            for (var i = 0; i < a.SegmentCount; i++)
            {
                if (a.SegmentCurve(i).IsLinear() != b.SegmentCurve(i).IsLinear() ||
                    a.SegmentCurve(i).IsArc() != b.SegmentCurve(i).IsArc())
                    return false;
                //IsLinear here determines whether this is a straight line; IsPolyline refers to a polycurve utilizing one or more Line segments.
                if (a.SegmentCurve(i).IsLinear())
                {
                    Polyline aDomain;
                    a.SegmentCurve(i).TryGetPolyline(out aDomain);
                    Polyline bDomain;
                    b.SegmentCurve(i).TryGetPolyline(out bDomain);
                    if (!PolyLineEquals(aDomain, bDomain))
                        return false;
                }

                if (a.SegmentCurve(i).IsArc())
                {
                    Arc aArc;
                    a.SegmentCurve(i).TryGetArc(out aArc);
                    Arc bArc;
                    b.SegmentCurve(i).TryGetArc(out bArc);
                    if (!aArc.Equals(bArc))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Compares a fixed set of properties (ends, tangents, degree, span count, shape flags,
        /// validity, object type) using exact equality. Two curves agreeing on all of them count as
        /// equal even if their interior control points differ.
        /// </summary>
        public static bool CurveEquals(Curve thisCurve, Curve otherCurve)
        {
            var result = true;
            result = result && thisCurve.PointAtStart.Equals(otherCurve.PointAtStart) &&
                thisCurve.PointAtEnd.Equals(otherCurve.PointAtEnd) && thisCurve.Degree.Equals(otherCurve.Degree) &&
                thisCurve.IsArc().Equals(otherCurve.IsArc()) && thisCurve.IsCircle().Equals(otherCurve.IsCircle())
                && thisCurve.IsClosed.Equals(otherCurve.IsClosed) && thisCurve.IsLinear().Equals(otherCurve.IsLinear())
                && thisCurve.IsPlanar().Equals(otherCurve.IsPlanar()) && thisCurve.IsPolyline().Equals(otherCurve.IsPolyline())
                && thisCurve.IsValid.Equals(otherCurve.IsValid) && thisCurve.ObjectType.Equals(otherCurve.ObjectType)
                && thisCurve.SpanCount.Equals(otherCurve.SpanCount) && thisCurve.TangentAtStart.Equals(otherCurve.TangentAtStart)
                && thisCurve.TangentAtEnd.Equals(otherCurve.TangentAtEnd);

            return result;
        }

        /// <summary>
        /// Compares only topology vertices, by count and then by exact coordinates in index order;
        /// faces, normals and vertex ordering beyond that are not checked.
        /// </summary>
        public static bool MeshEquals(Mesh a, Mesh b)
        {
            var aTopologyVertexList = a.TopologyVertices;
            var bTopologyVertexList = b.TopologyVertices;
            var aCount = aTopologyVertexList.Count;
            var bCount = bTopologyVertexList.Count;
            if (aCount != bCount)
                return false;

            for (var i = 0; i < aCount; i++)
            {
                if (aTopologyVertexList.ElementAt(i).X != bTopologyVertexList.ElementAt(i).X ||
                    aTopologyVertexList.ElementAt(i).Y != bTopologyVertexList.ElementAt(i).Y ||
                    aTopologyVertexList.ElementAt(i).Z != bTopologyVertexList.ElementAt(i).Z)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Maps an AxisVM exit code to an enum member. Codes from -100000 to -1 become
        /// EGeneralError members by a plain cast, even if undefined there. Other codes, 0 included,
        /// become T members when T defines them, and null otherwise; for example -5 gives an
        /// EGeneralError value, while an undefined 7 gives null.
        /// </summary>
        public static Enum GetErrorEnumMember<T>(int exitCode) where T : struct, Enum
        {
            Enum member;
            if (exitCode < 0 && exitCode > -100001)
                member = (EGeneralError) exitCode;
            else if (Enum.IsDefined(typeof(T), exitCode))
                member = Enum.ToObject(typeof(T), exitCode) as Enum;
            else member = null;

            return member;
        }


        // Convert SourceStructureTypeObject to ByteArray
        public static byte[] StructureToByteArray(object obj)
        {
            // The byte count comes from the marshalled (unmanaged) layout of obj's type, not from
            // its managed size.
            var size = Marshal.SizeOf(obj);
            var theByteArray = new byte[size];
            var databuffer = Marshal.AllocHGlobal(size);
            // The false flag skips freeing old contents, since the buffer was just allocated and
            // holds none.
            Marshal.StructureToPtr(obj, databuffer, false);
            Marshal.Copy(databuffer, theByteArray, 0, size);
            // The unmanaged buffer is freed before returning; only the managed copy escapes.
            Marshal.FreeHGlobal(databuffer);
            return theByteArray;
        }

        // Convert ByteArray to DestinationStructureTypeObject
        public static void ByteArrayToStructure(byte[] bytearray, ref object obj)
        {
            // obj supplies both the size and the target type, and is replaced by a new boxed
            // structure read from the bytes. bytearray must hold at least that many bytes.
            var size = Marshal.SizeOf(obj);
            var i = Marshal.AllocHGlobal(size);
            Marshal.Copy(bytearray, 0, i, size);
            obj = Marshal.PtrToStructure(i, obj.GetType());
            Marshal.FreeHGlobal(i);
        }

        /// <summary>
        /// Copies X and Y into the AxisVM 2D point's two coordinates.
        /// </summary>
        public static RPoint2d Point2dToRPoint2d(Point2d point)
        {
            var rpoint = new RPoint2d()
            {
                Coord1 = point.X,
                Coord2 = point.Y
            };
            return rpoint;
        }

        public static Point2d RPoint2dToPoint2d(RPoint2d point)
        {
            var rpoint = new Point2d()
            {
                X = point.Coord1,
                Y = point.Coord2
            };
            return rpoint;
        }

        /// <summary>
        /// Lifts a 2D AxisVM point onto the Z = 0 plane.
        /// </summary>
        public static Point3d RPoint2dToPoint3d(RPoint2d point)
        {
            var rpoint = new Point3d()
            {
                X = point.Coord1,
                Y = point.Coord2,
                Z = 0
            };
            return rpoint;
        }

        public static Point3d RPoint3dToPoint3d(RPoint3d point)
        {
            var rpoint = new Point3d()
            {
                X = point.x,
                Y = point.y,
                Z = point.z
            };
            return rpoint;
        }

        /// <summary>
        /// Flattens a curve list for contour use. Null entries are skipped; when splitCircle is
        /// set, closed circles become two halves split at the middle of their domain. Curves
        /// readable as polylines become one NURBS line per segment, and all others are passed
        /// through as the same instances.
        /// </summary>
        public static List<Curve> ExplodePolylinesInCurveList(List<Curve> curve, bool splitCircle = false)
        {
            var returnList = new List<Curve>();

            foreach (var contourCurvesStart in curve)
            {
                if (contourCurvesStart == null)
                    continue;

                if (splitCircle && contourCurvesStart.IsCircle())
                {
                    var domain = contourCurvesStart.Domain;
                    var contourCurvesStart_Exploded = contourCurvesStart.Split(domain.Mid);
                    returnList.AddRange(contourCurvesStart_Exploded);
                }
                else
                {
                    Polyline aPolyline;
                    if (contourCurvesStart.TryGetPolyline(out aPolyline))
                    {
                        var explodedSegments = aPolyline.GetSegments();
                        foreach (var segment in explodedSegments)
                            returnList.Add(segment.ToNurbsCurve());
                    }
                    else
                    {
                        returnList.Add(contourCurvesStart);
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Reports closedness of a single PolyCurve built from the curves appended in list order,
        /// so the list should already be ordered end to start, e.g. by OrganizeContourCurves.
        /// </summary>
        public static bool IsClosedCurveList(List<Curve> curveList)
        {
            var contourCurveAll = new PolyCurve();
            foreach (var c in curveList)
                contourCurveAll.Append(c);
            return contourCurveAll.IsClosed; //Yields a true/false response to whether the curve is closed
        }

        /// <summary>
        /// Maps the selection item kind to the model item kind. Both nodal-support kinds map to
        /// itNodalSupport, sitLink maps to itNNLink, and domain, reference, part, none and any
        /// unlisted value give itNone.
        /// </summary>
        public static GHAxItemType ConvertToGHAxItemType(GHAxSelectItemType selectItemType)
        {
            switch (selectItemType)
            {
                case GHAxSelectItemType.sitNode:
                    return GHAxItemType.itNode;
                case GHAxSelectItemType.sitLine:
                    return GHAxItemType.itLine;
                case GHAxSelectItemType.sitRigidBody:
                    return GHAxItemType.itRigidBody;
                case GHAxSelectItemType.sitDiaphragm:
                    return GHAxItemType.itDiaphragm;
                case GHAxSelectItemType.sitMember:
                    return GHAxItemType.itMember;
                case GHAxSelectItemType.sitSpring:
                    return GHAxItemType.itSpring;
                case GHAxSelectItemType.sitGap:
                    return GHAxItemType.itGap;
                case GHAxSelectItemType.sitLink:
                    return GHAxItemType.itNNLink;
                case GHAxSelectItemType.sitEdgeHinge:
                    return GHAxItemType.itEdgeHinge;
                case GHAxSelectItemType.sitNodalSupport:
                case GHAxSelectItemType.sitNodesSupport:
                    return GHAxItemType.itNodalSupport;
                case GHAxSelectItemType.sitLineSupport:
                    return GHAxItemType.itLineSupport;
                case GHAxSelectItemType.sitMemberSupport:
                    return GHAxItemType.itMemberSupport;
                case GHAxSelectItemType.sitSurfaceSupport:
                    return GHAxItemType.itSurfaceSupport;
                case GHAxSelectItemType.sitDomainSupport:
                    return GHAxItemType.itDomainSupport;
                case GHAxSelectItemType.sitSurface:
                    return GHAxItemType.itSurface;
                case GHAxSelectItemType.sitSDMember:
                    return GHAxItemType.itSDMember;
                case GHAxSelectItemType.sitTDMember:
                    return GHAxItemType.itTDMember;
                case GHAxSelectItemType.sitBeamEndRelease:
                    return GHAxItemType.itBeamEndRelease;
                case GHAxSelectItemType.sitDomain:
                case GHAxSelectItemType.sitReference:
                case GHAxSelectItemType.sitPart:
                case GHAxSelectItemType.sitNone:
                    return GHAxItemType.itNone;
            }

            return GHAxItemType.itNone;
        }

        /// <summary>
        /// Builds a Rhino curve from an AxisVM line record. Each end node is taken from points_sent
        /// when some entry's id list contains it, otherwise from the model through axNodes.
        /// Straight lines and circular arcs are handled; any other geometry type returns null.
        /// </summary>
        public static Curve ConvertRLineDataToRhinoGeom(List<Structs.AxisPoint> points_sent, IAxisVMNodes axNodes,
             RLineData data)
        {
            Point3d startPoint = Point3d.Unset;
            var startID = data.NodeId1;
            var node_startPointProperties = points_sent.Find(pt => pt.axisid_point.Contains(startID));
            if (node_startPointProperties != null)
            {
                // axisid_point and point are parallel lists: the id's index in one picks the
                // coordinate in the other.
                startPoint = node_startPointProperties.point[node_startPointProperties.axisid_point.IndexOf(startID)];
            }
            else
            {
                var startCoords = new RPoint3d();
                axNodes.GetNodeCoord(startID, ref startCoords);
                startPoint = new Point3d(startCoords.x, startCoords.y, startCoords.z);
            }

            Point3d endPoint = Point3d.Unset;
            var endID = data.NodeId2;
            var node_endPointProperties = points_sent.Find(pt => pt.axisid_point.Contains(endID));
            if (node_endPointProperties != null)
            {
                endPoint = node_endPointProperties.point[node_endPointProperties.axisid_point.IndexOf(endID)];
            }
            else
            {
                var endCoords = new RPoint3d();
                axNodes.GetNodeCoord(endID, ref endCoords);
                endPoint = new Point3d(endCoords.x, endCoords.y, endCoords.z);
            }


            Curve result = null;
            if (data.GeomType == ELineGeomType.lgtStraightLine)
            {
                var rLine = new Line(startPoint, endPoint);
                result = rLine.ToNurbsCurve();
            }
            else if (data.GeomType == ELineGeomType.lgtCircleArc)
            {
                var centerPoint_axPoint = data.CircleArc.Center;
                var normVect_axPoint = data.CircleArc.NormalVector;
                var alfa = data.CircleArc.Alfa;
                var centerPoint = new Point3d(centerPoint_axPoint.x, centerPoint_axPoint.y, centerPoint_axPoint.z);
                var normVect = new Vector3d(normVect_axPoint.x, normVect_axPoint.y, normVect_axPoint.z);
                // The start radius vector; crossing it with the normal gives the arc's start
                // tangent, whose side is chosen by the sign of alfa.
                var vector_start = new Vector3d(startPoint - centerPoint);
                var vector_end = Vector3d.Unset;
                if (alfa < 0)
                {
                    // A negative alfa gives start × normal. With centre at the origin, normal
                    // (0,0,1) and start (1,0,0), that is (0,-1,0), clockwise about the normal; the
                    // else branch gives (0,1,0).
                    vector_end = Vector3d.CrossProduct(vector_start, normVect);
                }
                else
                {
                    vector_end = Vector3d.CrossProduct(normVect, vector_start);
                }

                // Coinciding ends (compared exactly) or a sweep of exactly 2π mean a full circle,
                // which the three-point Arc constructor cannot represent.
                if (startPoint.Equals(endPoint) || alfa == 2 * Math.PI)
                {
                    // The radius is the start point's distance from the centre rounded to three
                    // decimals, e.g. 2.49996 becomes 2.5.
                    var myCircle = new Circle(new Plane(centerPoint, normVect), centerPoint,
                        Math.Round(vector_start.Length, 3));
                    result = myCircle.ToNurbsCurve();
                }
                else
                {
                    var myArc = new Arc(startPoint, vector_end, endPoint);
                    result = myArc.ToNurbsCurve();
                }
            }

            return result;
        }

        /// <summary>
        /// Chains unordered contour segments into end-to-start order, starting from the first input
        /// curve. Points match within 1E-06. When no curve starts at the current end, a curve
        /// ending there is taken and reversed. The output has as many entries as the input.
        /// </summary>
        public static List<Curve> OrganizeContourCurves(List<Curve> mixedCurves)
        {
            var segmentCount = mixedCurves.Count();
            if (segmentCount == 0)
                return new List<Curve>();

            var curves = new List<Curve>();
            curves.Add(mixedCurves[0]);
            for (var i = 1; i < segmentCount; i++)
            {
                var pointAtEnd = curves[i - 1].PointAtEnd;
                // Find returns the first curve that starts at the current end, so with several
                // candidates the earlier one in the input wins.
                if (mixedCurves.Any(x => x.PointAtStart.EpsilonEquals(pointAtEnd, 1E-06)))
                {
                    curves.Add(mixedCurves.Find(x =>
                        x.PointAtStart.EpsilonEquals(pointAtEnd,
                            1E-06))); //this finds and adds the next segment with this startpoint  
                }
                else
                {
                    var pointAtStart = curves[i - 1].PointAtStart;
                    var curveToAdd = mixedCurves.Find(x =>
                        x.PointAtEnd.EpsilonEquals(pointAtEnd, 1E-06) &&
                        !x.PointAtStart.EpsilonEquals(pointAtStart, 1E-06));
                    // Curve.Reverse flips the curve in place, so the object in the caller's
                    // mixedCurves list is reversed as well.
                    curveToAdd.Reverse();
                    curves.Add(curveToAdd);
                }
            }

            return curves;
        }

        /// <summary>
        /// Orders edge lines into a chain and returns their ids in that order. Unlike
        /// OrganizeContourCurves it never reverses a line; beginningFoundAtEnd records that the
        /// previous line was met backwards.
        /// </summary>
        public static List<int> OrganizeContourEdgeIDs(Dictionary<Line, int> mixedEdges)
        {
            var segmentCount = mixedEdges.Count();
            var mixedCurves = mixedEdges.Keys.ToList();

            if (segmentCount == 0)
                return new List<int>();

            var lines = new List<Line>() {mixedCurves[0]};
            bool beginningFoundAtEnd = false;
            for (var i = 1; i < segmentCount; i++)
            {
                // When the previous line was reached by its To point, its From is the free end.
                // For example, after A (0,0)->(1,0), B (2,0)->(1,0) is found through its To, so
                // the next search starts at (2,0).
                var pointAtEnd = beginningFoundAtEnd ? lines[i - 1].From : lines[i - 1].To;
                var pointAtStart = beginningFoundAtEnd ? lines[i - 1].To : lines[i - 1].From; //flip the from/to
                // Excluding lines whose To is the previous start keeps the search from stepping
                // straight back along the previous edge.
                if (mixedCurves.Any(x =>
                    x.From.EpsilonEquals(pointAtEnd, 1E-06) && !x.To.EpsilonEquals(pointAtStart, 1E-06)))
                {
                    lines.Add(mixedCurves.Find(x =>
                        x.From.EpsilonEquals(pointAtEnd, 1E-06) && !x.To.EpsilonEquals(pointAtStart,
                            1E-06))); //this finds and adds the next segment with this startpoint  
                    beginningFoundAtEnd = false;
                }
                else
                {
                    var newRline = mixedCurves.Find(x =>
                        x.To.EpsilonEquals(pointAtEnd, 1E-06) && !x.From.EpsilonEquals(pointAtStart, 1E-06));
                    lines.Add(newRline);
                    beginningFoundAtEnd = true;
                }
            }

            var idsOfCurves = new List<int>();
            // Ids are read back through the dictionary by Line value, so each chosen line must be
            // one of mixedEdges' own keys.
            idsOfCurves = lines.ConvertAll(x => mixedEdges[x]).ToList();
            return idsOfCurves;
        }
        
        /// <summary>
        /// Converts an AxisVM 3D line record to a NURBS curve: a straight line for l3dLINE,
        /// otherwise an arc or full circle about ArcCenter in the plane given by NormVect.
        /// </summary>
        public static Curve RLine3dToCurve(RLine3d data)
        {
                var startPoint = new Point3d(data.P1.x, data.P1.y, data.P1.z);
                var endPoint = new Point3d(data.P2.x, data.P2.y, data.P2.z);
                if (data.LineType == ELine3dType.l3dLINE)
                {
                    return new Line(startPoint, endPoint).ToNurbsCurve();
                }
                else
                {
                    var centerPoint = new Point3d(data.ArcCenter.x, data.ArcCenter.y, data.ArcCenter.z);
                    var vector_start = new Vector3d(startPoint - centerPoint);
                    var normVect = new Vector3d(data.NormVect.x, data.NormVect.y, data.NormVect.z);
                    var vector_end = Vector3d.Unset;
                    // Clockwise orientation gives start × normal as the start tangent, and the
                    // other orientation gives normal × start, as in ConvertRLineDataToRhinoGeom.
                    if (data.ArcOrientation == EArcAngleOrientation.EAAO_CLOCK)
                    {
                        vector_end = Vector3d.CrossProduct(vector_start, normVect);

                    }
                    else
                    {
                        vector_end = Vector3d.CrossProduct(normVect, vector_start);
                    }

                    // Here the test for a full circle uses a 1E-06 tolerance on the end points and
                    // has no separate angle test.
                    if (startPoint.EpsilonEquals(endPoint, 1E-06))
                    {
                        var myCircle = new Circle(new Plane(centerPoint, normVect), centerPoint,
                            Math.Round(vector_start.Length, 3));
                        return myCircle.ToNurbsCurve();
                    }
                    else
                    {
                        var myArc = new Arc(startPoint, vector_end, endPoint);
                        return myArc.ToNurbsCurve();
                    }
                }
             
        }
    }
}
