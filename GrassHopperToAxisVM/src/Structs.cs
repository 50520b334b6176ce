/*
 * Defines data holders nested in the partial class Structs that describe export settings, line
 * eccentricities, cross-sections (from a table or drawn from polylines), diaphragms, and domain
 * and line loads for an AxisVM model. Most of them share one pattern: public fields, constructors
 * that copy their arguments into those fields, a static Default instance, a field-by-field Equals
 * that counts two nulls as equal, a Clone that rebuilds the object through a constructor, and a
 * ToString for display. The load classes derive from AxisLoad and pass an optional id to its
 * constructor, which is -1 when omitted. The classes nest inside each other: eccentricities and
 * diaphragms hold AxisLine_OBSOLETE_V5p0 values, a cross-section holds a drawn cross-section, and
 * loads hold mesh and domain objects. As a result, Equals and Clone pass work down to those
 * members' own Equals and Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using AxisVM;
using static System.Collections.Specialized.BitVector32;
using Grasshopper.Kernel;
using Rhino.Display;
using System.Dynamic;
using GrassHopperToAxisVM;
using Rhino.Geometry.Intersect;
using System.Diagnostics.Contracts;
using Grasshopper;
using System.Text;
using System.Security.Cryptography;
using Rhino.Runtime.InteropWrappers;
using Rhino.Geometry.Collections;
using Rhino.Commands;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using Grasshopper.Kernel.Geometry.Delaunay;

//   _____ _____ _    _  _____ _______ _    _ _____  ______  _____ 
//  / ____|_   _| |  | |/ ____|__   __| |  | |  __ \|  ____|/ ____|
// | (___   | | | |  | | |       | |  | |  | | |__) | |__  | (___  
//  \___ \  | | | |  | | |       | |  | |  | |  _  /|  __|  \___ \ 
//  ____) |_| |_| |__| | |____   | |  | |__| | | \ \| |____ ____) |
// |_____/|_____|\____/ \_____|  |_|   \____/|_|  \_\______|_____/ 
// 
// 

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// C# nested classes need no instance of the outer class, so none of the data classes below
        /// needs this constructor to be called before it can be created.
        /// </summary>
        public Structs() { }

        /// <summary>
        /// Data about the AxisVM model needed for the export process.
        /// </summary>
        public class AxisData_OBSOLETE_V5p0 
        {
            /// <summary>
            /// Default AxisData data structure.
            /// </summary>
            public static AxisData_OBSOLETE_V5p0 Default { get; } = new AxisData_OBSOLETE_V5p0();

            /// <summary>
            /// The model is new: new model will be created.
            /// </summary>
            public bool isNew = false;

            /// <summary>
            /// The path of the AxisVM model.
            /// </summary>
            public string filePath = "";

            /// <summary>
            /// Just point coordinates: D(bool)
            /// </summary>
            public bool justPoints = false;

            /// <summary>
            /// Send only property changes: D(bool)
            /// </summary>
            public bool sendOnlyChanges = false;

            /// <summary>
            /// Check double: D(bool)
            /// </summary>
            public bool checkDouble = false;

            /// <summary>
            /// Intersect lines: D(bool)
            /// </summary>
            public bool intersectLines = false;

            /// <summary>
            /// Start the analysis: D(bool)
            /// </summary>
            public bool axAnalysis = false;

            /// <summary>
            /// Constructor with parameters:
            /// </summary>
            /// <param name="isNew"></param>
            /// <param name="filePath"></param>
            /// <param name="justPoints"></param>
            /// <param name="sendOnlyChanges"></param>
            /// <param name="checkDouble"></param>
            /// <param name="intersectLines"></param>
            /// <param name="axAnalysis"></param>
            public AxisData_OBSOLETE_V5p0(bool isNew, string filePath,
                bool justPoints, bool sendOnlyChanges,
                bool checkDouble, bool intersectLines, bool axAnalysis)
            {
                // Every argument is stored exactly as given, with no checks, so filePath may be
                // null or empty if the caller passes that.
                this.isNew = isNew;
                this.filePath = filePath;
                this.justPoints = justPoints;
                this.sendOnlyChanges = sendOnlyChanges;
                this.checkDouble = checkDouble;
                this.intersectLines = intersectLines;
                this.axAnalysis = axAnalysis;
            }

            /// <summary>
            /// Default constructor with no parameters.
            /// </summary>
            public AxisData_OBSOLETE_V5p0() { }

            /// <summary>
            /// Returns a string representation of the class.
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Builds seven lines, one per field, in constructor order, and booleans print as
                // True or False; a Default instance, for example, starts with "New model: False"
                // and shows an empty file path.
                return string.Format("New model: {0}\nFile path: {1}\nJust point coordinates: {2}\n" +
                                     "Send only prop. changes: {3}\nCheck double: {4}\nIntersect lines: {5}\nStart linear static analysis: {6}",
                                     isNew, filePath, justPoints, sendOnlyChanges, checkDouble, intersectLines, axAnalysis);
            }
        }

        /// <summary>
        /// Eccentricities of a line: start and end eccentricity, align points, ref line, etc.
        /// </summary>
        public class AxLineEccentricity_OBSOLETE_V5p0
        {
            /// <summary>
            /// aeType must be non-null whenever ToString runs, because ToString reads its t member
            /// directly; Equals and Clone also rely on it.
            /// </summary>
            public ENUM_AutoExcentricityType aeType;
            /// <summary>
            /// The four offsets, two at each end, are value fields; ToString prints them only for a
            /// custom automatic type or a custom-offset end type.
            /// </summary>
            public double startEccentricity_Y;
            public double startEccentricity_Z;
            public double endEccentricity_Y;
            public double endEccentricity_Z;
            /// <summary>
            /// The start and end eccentricity types decide which of the other fields ToString
            /// reports, so both must be non-null when text is built.
            /// </summary>
            public ENUM_LEEccType startEccentricityType;
            public ENUM_LEEccType endEccentricityType;
            public ENUM_LEEccAlignementPoint startAlignmentPoint;
            public ENUM_LEEccAlignementPoint endAlignmentPoint;
            /// <summary>
            /// ToString shows the group index only when the start type is the group type; the end
            /// type is never checked for it.
            /// </summary>
            public int eccGroupIndex;
            /// <summary>
            /// The reference lines matter for ends of the reference type, where ToString reads
            /// their lineType, material and crs_start.
            /// </summary>
            public AxisLine_OBSOLETE_V5p0 startRefLine;
            public AxisLine_OBSOLETE_V5p0 endRefLine;
            public ENUM_LEEccAlignementPoint refStartAlignmentPoint;
            public ENUM_LEEccAlignementPoint refEndAlignmentPoint;
            /// <summary>
            /// The releases are reported only as present or absent, never by value.
            /// </summary>
            public AxEccReleases startEccRelease;
            public AxEccReleases endEccRelease;


            /// <summary>
            /// Constructor with parameters.
            /// </summary>
            public AxLineEccentricity_OBSOLETE_V5p0(ENUM_AutoExcentricityType aeType,
                                     ENUM_LEEccType startEccentricityType, double startEccentricity_Y, double startEccentricity_Z,
                                     ENUM_LEEccType endEccentricityType, double endEccentricity_Y, double endEccentricity_Z,
                                     ENUM_LEEccAlignementPoint startAlignmentPoint, ENUM_LEEccAlignementPoint endAlignmentPoint,
                                     int excGroupIndex, AxisLine_OBSOLETE_V5p0 startRefLine, AxisLine_OBSOLETE_V5p0 endRefLine,
                                     ENUM_LEEccAlignementPoint refStartAlignmentPoint, ENUM_LEEccAlignementPoint refEndAlignmentPoint,
                                     AxEccReleases startEccRelease, AxEccReleases endEccRelease)
            {
                this.aeType = aeType;
                this.startEccentricity_Y = startEccentricity_Y;  this.startEccentricity_Z = startEccentricity_Z;
                this.endEccentricity_Y = endEccentricity_Y;      this.endEccentricity_Z = endEccentricity_Z;
                this.startEccentricityType = startEccentricityType;
                this.endEccentricityType = endEccentricityType;
                this.startAlignmentPoint = startAlignmentPoint;  this.endAlignmentPoint = endAlignmentPoint;
                // The constructor parameter spelled excGroupIndex is the value that ends up in
                // eccGroupIndex.
                this.eccGroupIndex = excGroupIndex;
                this.startRefLine = startRefLine;                this.endRefLine = endRefLine;
                this.refStartAlignmentPoint = refStartAlignmentPoint; this.refEndAlignmentPoint = refEndAlignmentPoint;
                this.startEccRelease = startEccRelease;          this.endEccRelease = endEccRelease;
            }

            /// <summary>
            /// Returns the Default data
            /// </summary>
            public static AxLineEccentricity_OBSOLETE_V5p0 Default { get; } = new AxLineEccentricity_OBSOLETE_V5p0(
                ENUM_AutoExcentricityType.Default,
                ENUM_LEEccType.Default, 0, 0, ENUM_LEEccType.Default, 0, 0, // Eccentricity types and coordinates
                ENUM_LEEccAlignementPoint.Default, ENUM_LEEccAlignementPoint.Default, // Alignment points
                0, // Group ID
                AxisLine_OBSOLETE_V5p0.Default, AxisLine_OBSOLETE_V5p0.Default, // Reference lines
                ENUM_LEEccAlignementPoint.Default, ENUM_LEEccAlignementPoint.Default, // Reference alignment points
                AxEccReleases.Default, AxEccReleases.Default // Releases
            );


            public override bool Equals(object obj)
            {
                // If the object is null or not the same type, return false.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                // This cast cannot fail, since the check above ensures both runtime types are
                // identical.
                AxLineEccentricity_OBSOLETE_V5p0 o = (AxLineEccentricity_OBSOLETE_V5p0)obj;

                bool equals = true;
                // Each reference-typed member matches when both sides are non-null and their
                // Equals agrees, or when both are null; a null on one side only makes the whole
                // result false.
                equals = equals && ((aeType != null && o.aeType != null && aeType.Equals(o.aeType)) || (aeType == null && o.aeType == null));
                // The offsets use exact double equality, so values such as 0.1 + 0.2 and 0.3 count
                // as different.
                equals = equals && startEccentricity_Y == o.startEccentricity_Y;
                equals = equals && startEccentricity_Z == o.startEccentricity_Z;
                equals = equals && endEccentricity_Y == o.endEccentricity_Y;
                equals = equals && endEccentricity_Z == o.endEccentricity_Z;
                equals = equals && ((startEccentricityType != null && o.startEccentricityType != null && startEccentricityType.Equals(o.startEccentricityType)) || (startEccentricityType == null && o.startEccentricityType == null));
                equals = equals && ((endEccentricityType != null && o.endEccentricityType != null && endEccentricityType.Equals(o.endEccentricityType)) || (endEccentricityType == null && o.endEccentricityType == null));
                equals = equals && ((startAlignmentPoint != null && o.startAlignmentPoint != null && startAlignmentPoint.Equals(o.startAlignmentPoint)) || (startAlignmentPoint == null && o.startAlignmentPoint == null));
                equals = equals && ((endAlignmentPoint != null && o.endAlignmentPoint != null && endAlignmentPoint.Equals(o.endAlignmentPoint)) || (endAlignmentPoint == null && o.endAlignmentPoint == null));
                // The group index is compared even when neither end uses the group type, so an
                // unused group index still affects equality.
                equals = equals && eccGroupIndex == o.eccGroupIndex;
                equals = equals && ((startRefLine != null && o.startRefLine != null && startRefLine.Equals(o.startRefLine)) || (startRefLine == null && o.startRefLine == null));
                equals = equals && ((endRefLine != null && o.endRefLine != null && endRefLine.Equals(o.endRefLine)) || (endRefLine == null && o.endRefLine == null));
                equals = equals && ((refStartAlignmentPoint != null && o.refStartAlignmentPoint != null && refStartAlignmentPoint.Equals(o.refStartAlignmentPoint)) || (refStartAlignmentPoint == null && o.refStartAlignmentPoint == null));
                equals = equals && ((refEndAlignmentPoint != null && o.refEndAlignmentPoint != null && refEndAlignmentPoint.Equals(o.refEndAlignmentPoint)) || (refEndAlignmentPoint == null && o.refEndAlignmentPoint == null));
                equals = equals && ((startEccRelease != null && o.startEccRelease != null && startEccRelease.Equals(o.startEccRelease)) || (startEccRelease == null && o.startEccRelease == null));
                equals = equals && ((endEccRelease != null && o.endEccRelease != null && endEccRelease.Equals(o.endEccRelease)) || (endEccRelease == null && o.endEccRelease == null));
                // Because every step is chained with &&, the remaining comparisons are skipped
                // once one of them fails.
                return equals;
            }

            public override int GetHashCode()
            {
                // A constant hash stays consistent with Equals, since any two equal instances
                // share it; hashed collections then put every instance in one bucket and decide by
                // Equals alone.
                return 1;
            }

            public AxLineEccentricity_OBSOLETE_V5p0 Clone()
            {
                // Every reference-typed member is cloned through its own Clone with no null check,
                // so each must be non-null. The reference lines return through a cast to
                // AxisLine_OBSOLETE_V5p0. The offsets and group index are value types and are
                // copied as they are.
                return new AxLineEccentricity_OBSOLETE_V5p0(aeType.Clone(),
                    startEccentricityType.Clone(), startEccentricity_Y, startEccentricity_Z, 
                    endEccentricityType.Clone(), endEccentricity_Y, endEccentricity_Z, 
                    startAlignmentPoint.Clone(), endAlignmentPoint.Clone(), eccGroupIndex,
                    (AxisLine_OBSOLETE_V5p0)startRefLine.Clone(), (AxisLine_OBSOLETE_V5p0)endRefLine.Clone(),
                    refStartAlignmentPoint.Clone(), refEndAlignmentPoint.Clone(),
                    startEccRelease.Clone(), endEccRelease.Clone()
                    );
            }

            public override string ToString()
            {
                StringBuilder b = new StringBuilder();

                // The two eccentricity types are always printed; the checks below add more lines
                // only for the types that use them.
                b.Append("Line Ecc.:\n")
                    .Append(" Start ecc. type: ").Append(startEccentricityType).Append("\n")
                    .Append(" End ecc. type: ").Append(endEccentricityType).Append("\n");

                // A start alignment point is shown for both the alignment-point type and the group
                // type; a group start, for example, prints its alignment point and then the
                // GroupID line.
                if (startEccentricityType.t == ELEEccType.EccentricityType_AlignmentPoint ||
                    startEccentricityType.t == ELEEccType.EccentricityType_Group)
                    b.Append(" Start alignment point: ").Append(startAlignmentPoint).Append("\n");

                if (startEccentricityType.t == ELEEccType.EccentricityType_Group)
                    b.Append(" GroupID: ").Append(eccGroupIndex).Append("\n");

                // The end side checks only the alignment-point type, so an end of group type
                // prints no end alignment point.
                if (endEccentricityType.t == ELEEccType.EccentricityType_AlignmentPoint)
                    b.Append(" End alignment point: ").Append(endAlignmentPoint).Append("\n");

                // The rib automatic type appears only when both ends are of rib type; one rib end
                // alone prints nothing here.
                if (startEccentricityType.t == ELEEccType.EccentricityType_Rib &&
                    endEccentricityType.t == ELEEccType.EccentricityType_Rib)
                    b.Append(" Rib auto ecc. type: ").Append(aeType).Append("\n");

                // Start offsets print when aeType is custom, whatever the start type is, or when
                // the start type is custom offset. The next block applies the same rule to the end
                // side.
                if (aeType.t == EAutoExcentricityType.AET_Custom ||
                    startEccentricityType.t == ELEEccType.EccentricityType_CustomOffset)
                    b.Append(" Start ecc. Y: ").Append(startEccentricity_Y).Append("\n")
                     .Append(" Start ecc. Z: ").Append(startEccentricity_Z).Append("\n");

                if (aeType.t == EAutoExcentricityType.AET_Custom ||
                    endEccentricityType.t == ELEEccType.EccentricityType_CustomOffset)
                    b.Append(" End ecc. Y: ").Append(endEccentricity_Y).Append("\n")
                     .Append(" End ecc. Z: ").Append(endEccentricity_Z).Append("\n");

                // For a start of reference type, the reference line's lineType, material and
                // crs_start are read, so startRefLine must be non-null in that case.
                if (startEccentricityType.t == ELEEccType.EccentricityType_Ref)
                    b.Append(" Ref. start alignment point: ").Append(refStartAlignmentPoint).Append("\n")
                     .Append(" Start ref. line type: ").Append(startRefLine.lineType).Append(", material: ").Append(startRefLine.material).Append(", crossSec: ").Append(startRefLine.crs_start).Append("\n");

                if (endEccentricityType.t == ELEEccType.EccentricityType_Ref)
                    b.Append(" Ref. end alignment point: ").Append(refEndAlignmentPoint).Append("\n")
                     .Append(" End ref. line type: ").Append(endRefLine.lineType).Append(", material: ").Append(endRefLine.material).Append(", crossSec: ").Append(endRefLine.crs_start).Append("\n");

                // A release is mentioned only when it is non-null and differs from
                // AxEccReleases.Default under the != operator.
                if (startEccRelease != null && startEccRelease != AxEccReleases.Default)
                    b.Append(" Start ecc. release defined.").Append("\n");

                if (endEccRelease != null && endEccRelease != AxEccReleases.Default)
                    b.Append(" End ecc. release defined.").Append("\n");

                return b.ToString();
            }
        }

        /// <summary>
        /// Data of a cross-section: shape, table, name or a drawn cross-section.
        /// </summary>
        public class CrossSection_OBSOLETE_V5p0
        {
            /// <summary>
            /// These table fields keep their initial values when the constructor taking a drawn
            /// section is used.
            /// </summary>
            public string csShape = "";
            public string csName = "";
            public int tableID = 0;
            public string tablePrgName = "";
            /// <summary>
            /// This field starts as the single shared AxCrossSectionDrawn_OBSOLETE_V5p0.Default
            /// object. An in-place change to it therefore reaches every cross-section still holding
            /// that object, so assign a new instance instead.
            /// </summary>
            public AxCrossSectionDrawn_OBSOLETE_V5p0 crs_draw = AxCrossSectionDrawn_OBSOLETE_V5p0.Default;

            /// <summary>
            /// Constructor with a drawn cross-section.
            /// </summary>
            /// <param name="crs_draw"></param>
            public CrossSection_OBSOLETE_V5p0(AxCrossSectionDrawn_OBSOLETE_V5p0 crs_draw)
            {
                // Only crs_draw is set here; csShape and csName stay empty and tableID stays 0, so
                // two such sections differ in Equals only through their drawn data.
                this.crs_draw = crs_draw;
            }

            /// <summary>
            /// Constructor with shape, table and name.
            /// </summary>
            /// <param name="csShape"></param>
            /// <param name="tableID"></param>
            /// <param name="csName"></param>
            public CrossSection_OBSOLETE_V5p0(string csShape, int tableID, string csName)
            {
                // tablePrgName stays empty with this constructor, so ToString prints nothing
                // between the second and third parts of its text.
                this.csShape = csShape;
                this.csName = csName;
                this.tableID = tableID;
            }

            /// <summary>
            /// Constructor with all parameters.
            /// </summary>
            /// <param name="csShape"></param>
            /// <param name="tableID"></param>
            /// <param name="tablePrgName"></param>
            /// <param name="csName"></param>
            public CrossSection_OBSOLETE_V5p0(string csShape, int tableID, string tablePrgName, string csName)
            {
                this.csShape = csShape;
                this.csName = csName;
                this.tablePrgName = tablePrgName;
                this.tableID = tableID;
            }

            /// <summary>
            /// Default constructor with no parameters.
            /// </summary>
            public CrossSection_OBSOLETE_V5p0() : this("", 0, "", "Default") { }

            /// <summary>
            /// Returns the Default data
            /// </summary>
            public static CrossSection_OBSOLETE_V5p0 Default { get; } = new CrossSection_OBSOLETE_V5p0();

            public override bool Equals(object obj)
            {
                // If the object is null or not the same type, return false.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                CrossSection_OBSOLETE_V5p0 o = (CrossSection_OBSOLETE_V5p0)obj;

                // Equals compares csName, csShape, tableID and crs_draw, but not tablePrgName, so
                // sections that differ only in it are equal. csName and csShape must be non-null
                // on this side, because their Equals is called directly.
                return csName.Equals(o.csName) && csShape.Equals(o.csShape) && tableID.Equals(o.tableID) &&
                    ((crs_draw != null && crs_draw.Equals(o.crs_draw)) || (crs_draw == null && o.crs_draw == null));
            }

            public override int GetHashCode()
            {
                // The constant hash keeps equal sections in the same bucket, whatever their fields
                // hold.
                return 1;
            }

            public CrossSection_OBSOLETE_V5p0 Clone()
            {
                // The strings are shared by reference, which is enough because .NET strings cannot
                // be changed after creation.
                CrossSection_OBSOLETE_V5p0 clone = new CrossSection_OBSOLETE_V5p0(csShape, tableID, tablePrgName, csName);
                // A non-null crs_draw is deep-copied through its Clone; a null one is replaced by
                // the Default instance, so a clone never holds a null drawn section.
                clone.crs_draw = crs_draw != null ? crs_draw.Clone() : AxCrossSectionDrawn_OBSOLETE_V5p0.Default;
                return clone;
            }

            public override string ToString()
            {
                // A drawn section with at least one polyline is described only by its drawn data,
                // and the table fields are ignored; crs_draw must be non-null here.
                if (crs_draw.polylines.Count > 0)
                    return crs_draw.ToString();
                // With no polylines and a null or empty shape, the text reports an empty parameter
                // instead of a table entry.
                if (csShape == "" || csShape == null)
                    return "Empty AXISVM Cross-Section parameter.";
                // Otherwise the text has three parts separated by slashes: the shape passed
                // through CamelCaseStringTools.GetWordWithoutPrefix, then the program name, then
                // the section name.
                return string.Format("{0} / {1} / {2}", CamelCaseStringTools.GetWordWithoutPrefix(csShape), tablePrgName, csName);
            }
        }

        /// <summary>
        /// Data for cross-section generation if a poly-line is defined.
        /// </summary>
        public class AxCrossSectionDrawn_OBSOLETE_V5p0
        {
            /// <summary>
            /// name has no initial value and may be null; Equals handles a null name, but Clone
            /// passes it to string.Copy, which throws ArgumentNullException on null.
            /// </summary>
            public string name;
            /// <summary>
            /// The constructor replaces this empty list with the caller's own list, so the caller
            /// and this object share the same list.
            /// </summary>
            public List<Polyline> polylines = new List<Polyline>();
            /// <summary>
            /// The process type starts from the value 0; ToString passes it to
            /// CamelCaseStringTools.GetWordWithoutPrefix.
            /// </summary>
            public ENUM_CrossSectionProcess prType = new ENUM_CrossSectionProcess(0);

            /// <summary>
            /// Constructor with all parameters.
            /// </summary>
            /// <param name="name"></param>
            /// <param name="polylines"></param>
            /// <param name="prType"></param>
            public AxCrossSectionDrawn_OBSOLETE_V5p0(string name, List<Polyline> polylines, ENUM_CrossSectionProcess prType)
            {
                this.name = name;
                this.polylines = polylines;
                this.prType = prType;
            }

            /// <summary>
            /// Returns the Default data data
            /// </summary>
            public static AxCrossSectionDrawn_OBSOLETE_V5p0 Default { get; } = new AxCrossSectionDrawn_OBSOLETE_V5p0("Default", new List<Polyline>(), new ENUM_CrossSectionProcess(0));

            public override bool Equals(object obj)
            {
                // If the object is null or not the same type, return false.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                AxCrossSectionDrawn_OBSOLETE_V5p0 o = (AxCrossSectionDrawn_OBSOLETE_V5p0)obj;

                bool equals = true;
                // Names are compared with ordinal string Equals, so names that differ only in
                // letter case are different.
                equals = equals && ((name != null && o.name != null && name.Equals(o.name)) || (name == null && o.name == null));

                // Both lists must be non-null. A difference in count, such as two polylines
                // against three, returns false at once, before any point is compared.
                if (o.polylines.Count != polylines.Count) return false;
                // Polylines are paired by index, so the same two polylines in swapped order make
                // the objects unequal.
                for (int i = 0; i < polylines.Count; i++)
                {
                    // The loop keeps running after a mismatch, but once equals is false the &&
                    // keeps it false and skips further PolyLineEquals calls.
                    equals = equals && Converter.PolyLineEquals(polylines[i], o.polylines[i]);
                }
                equals = equals && ((prType != null && o.prType != null && prType.Equals(o.prType)) || (prType == null && o.prType == null));

                return equals;
            }

            public override int GetHashCode()
            {
                // A constant hash keeps Equals and GetHashCode consistent for any pair of drawn
                // sections.
                return 1;
            }

            public AxCrossSectionDrawn_OBSOLETE_V5p0 Clone()
            {
                // ToList builds a new list, so adding or removing polylines on the clone leaves
                // the source list unchanged; prType is rebuilt from its t value instead of being
                // shared.
                return new AxCrossSectionDrawn_OBSOLETE_V5p0(
                    string.Copy(name), polylines.ToList(), new ENUM_CrossSectionProcess(prType.t));
            }

            public override string ToString()
            {
                // Only the name and process type are printed; the polylines themselves are not
                // listed.
                return $"Name: {name}, Process type: {CamelCaseStringTools.GetWordWithoutPrefix(prType)}";
            }
        }

        /// <summary>
        /// Data of concentrated domain loads.
        /// </summary>
        public class AxDomainConcentratedLoad_OBSOLETE_V5p0 : AxisLoad
        {
            /// <summary>
            /// mesh and doma are compared in Equals with null handling, but Clone clones both with
            /// no check, so they must be non-null before cloning.
            /// </summary>
            public AxisMesh_OBSOLETE_V5p0 mesh;
            public AxisDomain_OBSOLETE_V5p0 doma;
            /// <summary>
            /// forces and moments start as new XYZ objects; Equals calls their Equals directly, so
            /// they must stay non-null.
            /// </summary>
            public XYZ forces = new XYZ();
            public XYZ moments = new XYZ();
            /// <summary>
            /// Point3d is a struct, so positions is held by value; Default sets it to
            /// Point3d.Unset.
            /// </summary>
            public Point3d positions;
            /// <summary>
            /// Equals compares referenceid in every case, while ToString prints it only for the
            /// reference coordinate system.
            /// </summary>
            public int referenceid = 0;
            /// <summary>
            /// The coordinate system defaults to global; its t member decides whether ToString adds
            /// the reference id.
            /// </summary>
            public ENUM_System type = new ENUM_System(ESystem.S_GLOBAL);

            /// <summary>
            /// Constructor with all parameters.
            /// </summary>
            /// <param name="doma"></param>
            public AxDomainConcentratedLoad_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0 mesh, AxisDomain_OBSOLETE_V5p0 doma, XYZ forces, XYZ moments, Point3d positions, int referenceid, ENUM_System type, int id = -1) : base(id)
            {
                this.mesh = mesh;
                this.doma = doma;
                this.forces = forces;
                this.moments = moments;
                this.positions = positions;
                this.referenceid = referenceid;
                this.type = type;
            }

            /// <summary>
            /// Returns the Default data data
            /// </summary>
            public static AxDomainConcentratedLoad_OBSOLETE_V5p0 Default { get; } = new AxDomainConcentratedLoad_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0.Default, AxisDomain_OBSOLETE_V5p0.Default, XYZ.Default, XYZ.Default, Point3d.Unset, 0, new ENUM_System(ESystem.S_GLOBAL), -1);

            public override bool Equals(object obj)
            {
                // If the object is null or not the same type, return false.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                AxDomainConcentratedLoad_OBSOLETE_V5p0 o = (AxDomainConcentratedLoad_OBSOLETE_V5p0)obj;

                bool equals = true;
                equals = equals && ((doma != null && o.doma != null && doma.Equals(o.doma)) || (doma == null && o.doma == null));
                equals = equals && ((mesh != null && o.mesh != null && mesh.Equals(o.mesh)) || (mesh == null && o.mesh == null));
                equals = equals && ((type != null && o.type != null && type.Equals(o.type)) || (type == null && o.type == null));
                // forces, moments and positions are compared without null checks; Point3d.Equals
                // compares exact coordinates.
                equals = equals && forces.Equals(o.forces) && moments.Equals(o.moments) && positions.Equals(o.positions);
                // The id from AxisLoad is not compared, so two loads that differ only in id are
                // equal.
                equals = equals && referenceid == o.referenceid;

                return equals;
            }

            public override int GetHashCode()
            {
                // The hash is the id stored by AxisLoad.
                return id;
            }

            public override AxisLoad Clone()
            {
                // The clone gets id -1, not this load's id. mesh, doma, forces and moments are
                // cloned, positions is copied into a new Point3d, and type is passed as the same
                // object, so both loads share it.
                return new AxDomainConcentratedLoad_OBSOLETE_V5p0((AxisMesh_OBSOLETE_V5p0)mesh.Clone(), (AxisDomain_OBSOLETE_V5p0)doma.Clone(),
                    forces.Clone(), moments.Clone(), new Point3d(positions), referenceid, type, -1);
            }

            public override string ToString()
            {
                StringBuilder b = new StringBuilder();
                // Each part goes on its own line; Point3d, XYZ and ENUM_System supply their own
                // text.
                b.Append("Load position: ").Append(positions).Append("\n")
                    .Append("Forces: ").Append(forces).Append("\n")
                    .Append("Moments: ").Append(moments).Append('\n')
                    .Append("Coord. system: ").Append(type).Append("\n");
                // Ref. ID follows only for the reference system and has no trailing newline; a
                // global-system load, for example, ends with its Coord. system line.
                if (type.t == ESystem.S_REFERENCE)
                    b.Append("Ref. ID: ").Append(referenceid);

                return b.ToString();
            }
        }

        /// <summary>
        /// Data about the distributed load, which applies to the whole object domain.
        /// </summary>
        public class AxDistributedDomainLoad_OBSOLETE_V5p0 : AxisLoad
        {
            /// <summary>
            /// The mesh object of caller.
            /// </summary>
            public AxisMesh_OBSOLETE_V5p0 mesh;

            /// <summary>
            /// The domain object of caller.
            /// </summary>
            public AxisDomain_OBSOLETE_V5p0 doma;

            /// <summary>
            /// Coordinates system: S(ENUM_System)
            /// </summary>
            public ENUM_System sys;

            /// <summary>
            /// The type of distribution: S(ENUM_SurfaceDomainDistributionType)
            /// </summary>
            public ENUM_SurfaceDomainDistributionType distrType;

            /// <summary>
            /// The direction of the intensity: S(ENUM_Axis)
            /// </summary>
            public ENUM_Axis direction;

            /// <summary>
            /// The intensity of the load: D(double)
            /// </summary>
            public double intensity;

            /// <summary>
            /// The distriuted load is applied to a window (true), or the whole object (false):
            /// </summary>
            public bool windowLoad;

            /// <summary>
            /// Constructor with all parameters
            /// </summary>
            /// <param name="mesh"></param>
            /// <param name="doma"></param>
            /// <param name="sys"></param>
            /// <param name="direction"></param>
            /// <param name="intensity"></param>
            /// <param name="windowLoad"></param>
            public AxDistributedDomainLoad_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0 mesh, AxisDomain_OBSOLETE_V5p0 doma, ENUM_System sys, ENUM_SurfaceDomainDistributionType distrType, ENUM_Axis direction, double intensity, bool windowLoad, int id = -1) : base(id)
            {
                // The constructor stores every argument unchanged; range or sign checks on
                // intensity are not made here.
                this.mesh = mesh;
                this.doma = doma;
                this.sys = sys;
                this.distrType = distrType;
                this.direction = direction;
                this.intensity = intensity;
                this.windowLoad = windowLoad;
            }

            /// <summary>
            /// Returns the Default data data
            /// </summary>
            public static AxDistributedDomainLoad_OBSOLETE_V5p0 Default { get; } = new AxDistributedDomainLoad_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0.Default, AxisDomain_OBSOLETE_V5p0.Default, ENUM_System.Default, ENUM_SurfaceDomainDistributionType.Default, ENUM_Axis.Default, 0, true, -1);

            public override bool Equals(object obj)
            {
                // If the object is null or not the same type, return false.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                AxDistributedDomainLoad_OBSOLETE_V5p0 o = (AxDistributedDomainLoad_OBSOLETE_V5p0)obj;

                bool equals = true;
                // Every field except id is compared, each reference-typed one with the same
                // both-null rule used by the other classes.
                equals = equals && ((doma != null && o.doma != null && doma.Equals(o.doma)) || (doma == null && o.doma == null));
                equals = equals && ((mesh != null && o.mesh != null && mesh.Equals(o.mesh)) || (mesh == null && o.mesh == null));
                equals = equals && ((sys != null && o.sys != null && sys.Equals(o.sys)) || (sys == null && o.sys == null));
                equals = equals && ((distrType != null && o.distrType != null && distrType.Equals(o.distrType)) || (distrType == null && o.distrType == null));
                equals = equals && ((direction != null && o.direction != null && direction.Equals(o.direction)) || (direction == null && o.direction == null));
                // intensity is compared with exact double equality.
                equals = equals && intensity == o.intensity;
                equals = equals && windowLoad == o.windowLoad;

                return equals;
            }

            public override int GetHashCode()
            {
                // The hash combines intensity and windowLoad, both of which Equals also compares,
                // so equal loads hash alike; unchecked lets the product wrap on overflow instead
                // of throwing. For example, an intensity hash h with windowLoad true gives h * 31
                // + 1, and with false gives h * 31.
                return unchecked(intensity.GetHashCode() * 31 + windowLoad.GetHashCode());
            }

            public override AxisLoad Clone()
            {
                // This clone keeps id, and the ?. calls let null members stay null in the copy
                // instead of throwing.
                return new AxDistributedDomainLoad_OBSOLETE_V5p0((AxisMesh_OBSOLETE_V5p0)mesh?.Clone(), (AxisDomain_OBSOLETE_V5p0)doma?.Clone(), sys?.Clone(), distrType?.Clone(), direction?.Clone(), intensity, windowLoad, id);
            }

            public override string ToString()
            {
                StringBuilder b = new StringBuilder();
                // windowLoad prints as True or False, and the text ends without a trailing
                // newline.
                b.Append("Distr. domain load:\n")
                    .Append("Coord. system: ").Append(sys).Append("\n")
                    .Append("Distr. type: ").Append(distrType).Append("\n")
                    .Append("Directon: ").Append(direction).Append(", ").Append("Intensity: ").Append(intensity).Append("\n")
                    .Append("Window load: ").Append(windowLoad ? "True" : "False");
                return b.ToString();
            }
        }

        /// <summary>
        /// Data about diaphragms.
        /// </summary>
        public class AxDiaphragm_OBSOLETE_V5p0
        {
            /// <summary>
            /// degreeOfFreedom is null for a rigid body built with the lines-only constructor;
            /// Equals, Clone and ToString all allow for that.
            /// </summary>
            public ENUM_DegreeOfFreedom degreeOfFreedom;
            /// <summary>
            /// ToString reads lines.line with no null check, so lines must be non-null whenever
            /// text is built.
            /// </summary>
            public AxisLine_OBSOLETE_V5p0 lines;
            public bool isRigidBody;
            /// <summary>
            /// axis_id is set by neither constructor and is not compared in Equals, but Clone
            /// copies it.
            /// </summary>
            public int axis_id = 0;

            /// <summary>
            /// Sets all the data
            /// </summary>
            public AxDiaphragm_OBSOLETE_V5p0(ENUM_DegreeOfFreedom dof, AxisLine_OBSOLETE_V5p0 lines)
            {
                this.degreeOfFreedom = dof;
                this.lines = lines;
                // The degrees-of-freedom form always marks the diaphragm as not rigid.
                isRigidBody = false;
            }

            /// <summary>
            /// Returns the Default data data
            /// </summary>
            public static AxDiaphragm_OBSOLETE_V5p0 Default { get; } = new AxDiaphragm_OBSOLETE_V5p0(ENUM_DegreeOfFreedom.Default, AxisLine_OBSOLETE_V5p0.Default);

            /// <summary>
            /// Sets just the list of lines, sets the isRigidBody to true.
            /// </summary>
            public AxDiaphragm_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0 lines)
            {
                // This form leaves degreeOfFreedom null and marks the diaphragm as a rigid body.
                this.lines = lines;
                isRigidBody = true;
            }

            public override bool Equals(object obj)
            {
                // If the object is null or not the same type, return false.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                // The exact type was checked above, so this as cast cannot give null here.
                AxDiaphragm_OBSOLETE_V5p0 o = obj as AxDiaphragm_OBSOLETE_V5p0;

                bool equals = true;
                equals = equals && ((degreeOfFreedom != null && o.degreeOfFreedom != null && degreeOfFreedom.Equals(o.degreeOfFreedom)) || (degreeOfFreedom == null && o.degreeOfFreedom == null));
                equals = equals && ((lines != null && o.lines != null && lines.Equals(o.lines)) || (lines == null && o.lines == null));
                // Two diaphragms built from the same lines but through different constructors
                // differ here through isRigidBody.
                equals = equals && isRigidBody == o.isRigidBody;

                return equals;
            }

            public override int GetHashCode()
            {
                // A constant hash keeps equal diaphragms in the same bucket.
                return 1;
            }

            public AxDiaphragm_OBSOLETE_V5p0 Clone()
            {
                // The clone goes through the degrees-of-freedom constructor, then takes over
                // isRigidBody and axis_id. A null degreeOfFreedom stays null in the copy.
                AxDiaphragm_OBSOLETE_V5p0 clone = new AxDiaphragm_OBSOLETE_V5p0(degreeOfFreedom?.Clone(), lines == null ? null : (AxisLine_OBSOLETE_V5p0)lines.Clone());
                clone.isRigidBody = isRigidBody;
                clone.axis_id = axis_id;
                return clone;
            }

            public override string ToString()
            {
                StringBuilder b = new StringBuilder();
                // The DOF line is skipped when degreeOfFreedom is null, as it is for a rigid body.
                if (degreeOfFreedom != null) b.Append(string.Format("DOF: {0}\n", degreeOfFreedom));
                // The heading is singular only for exactly one line, so an empty list prints
                // "Lines:" followed by nothing.
                b.Append(lines.line.Count == 1 ? "Line:\n" : "Lines:\n");
                for (int i = 0; i < lines.line.Count; i++)
                {
                    // Each line prints its two end points in braces and its length; a line from
                    // 0,0,0 to 3,4,0, for example, shows Length: 5.
                    b.Append(string.Format(" Nodes: {{{0}}}, {{{1}}}, Length: {2}\n", lines.line[i].From, lines.line[i].To, lines.line[i].Length));
                }
                return b.ToString();
            }
        }

        /// <summary>
        /// Data about distributed loads on lines and edges.
        /// </summary>
        public partial class AxDistributedLineLoad_OBSOLETE_V5p0 : AxisLoad
        {
            /// <summary>
            /// Equals compares lines and edges with null handling, but Clone clones both without a
            /// check.
            /// </summary>
            public AxisLine_OBSOLETE_V5p0 lines;
            public AxisMesh_OBSOLETE_V5p0 edges;

            /// <summary>
            /// system must be non-null for Clone, while dir may be null, for example when it is
            /// left unset by the constructor taking force-moment vectors.
            /// </summary>
            public ENUM_System system;
            public ENUM_Axis dir;

            /// <summary>
            /// start, end, int1 and int2 are stored as given, with no range or order checks, and
            /// Equals compares them exactly.
            /// </summary>
            public double start;
            public double end;
            public double int1;
            public double int2;

            /// <summary>
            /// byRatio defaults to true and is copied by every constructor.
            /// </summary>
            public bool byRatio = true;

            /// <summary>
            /// Both force-moment vectors start as new XYZXXYYZZ objects, so a load made with the
            /// first constructor, which does not set them, still has non-null vectors for Clone.
            /// </summary>
            public XYZXXYYZZ forcemoment1 = new XYZXXYYZZ();

            public XYZXXYYZZ forcemoment2 = new XYZXXYYZZ();
            /// <summary>
            /// trapezoid stays false unless one of the constructors taking force-moment vectors
            /// sets it.
            /// </summary>
            public bool trapezoid = false;

            /// <summary>
            /// dtype starts from the value 0, and the first constructor leaves it there.
            /// </summary>
            public ENUM_BeamRibDistributionType dtype = new ENUM_BeamRibDistributionType(0);


            /// <summary>
            /// Constructor with all parameters
            /// </summary>
            /// <param name="lines"></param>
            /// <param name="edges"></param>
            /// <param name="system"></param>
            /// <param name="dir"></param>
            /// <param name="start"></param>
            /// <param name="end"></param>
            /// <param name="int1"></param>
            /// <param name="int2"></param>
            /// <param name="byRatio"></param>
            public AxDistributedLineLoad_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0 lines, AxisMesh_OBSOLETE_V5p0 edges, ENUM_System system, ENUM_Axis dir, double start, double end, double int1, double int2, bool byRatio, int id = -1) : base(id)
            {
                // This form leaves dtype, both force-moment vectors and trapezoid at their initial
                // values.
                this.lines = lines;
                this.edges = edges;

                this.system = system;
                this.dir = dir;

                this.start = start;
                this.end = end;
                this.int1 = int1;
                this.int2 = int2;

                this.byRatio = byRatio;
            }

            /// <summary>
            /// Constructor with most parameters
            /// </summary>
            public AxDistributedLineLoad_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0 lines, AxisMesh_OBSOLETE_V5p0 edges, ENUM_System system, ENUM_BeamRibDistributionType dtype, double start, double end, XYZXXYYZZ forcemoment1, XYZXXYYZZ forcemoment2, bool byRatio, bool trapezoid, int id = -1) : base(id)
            {
                // This form does not set dir, so it stays null; Clone handles that through
                // dir?.Clone().
                this.lines = lines;
                this.edges = edges;

                this.system = system;
                this.dtype = dtype;

                this.start = start;
                this.end = end;
                this.forcemoment1 = forcemoment1;
                this.forcemoment2 = forcemoment2;
                // int1 and int2 are set to 0 explicitly, the same value a double field would have
                // anyway.
                this.int1 = 0;
                this.int2 = 0;
                this.byRatio = byRatio;

                this.trapezoid = trapezoid;
            }

            /// <summary>
            /// Constructor with all parameters
            /// </summary>
            /// <param name="lines"></param>
            /// <param name="edges"></param>
            /// <param name="dir"></param>
            /// <param name="forcemoment1"></param>
            /// <param name="forcemoment2"></param>
            /// <param name="int1"></param>
            /// <param name="int2"></param>
            /// <param name="start"></param>
            /// <param name="end"></param>
            /// <param name="dtype"></param>
            /// <param name="byRatio"></param>
            /// <param name="trapezoid"></param>
            public AxDistributedLineLoad_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0 lines, AxisMesh_OBSOLETE_V5p0 edges, ENUM_System system, ENUM_BeamRibDistributionType dtype, double start, double end, XYZXXYYZZ forcemoment1, XYZXXYYZZ forcemoment2, bool byRatio, bool trapezoid, ENUM_Axis dir, double int1, double int2, int id = -1) : base(id)
            {
                // This form sets every field, and Clone uses it so that a copy loses nothing.
                this.lines = lines;
                this.edges = edges;

                this.system = system;
                this.dir = dir;

                this.forcemoment1 = forcemoment1;
                this.forcemoment2 = forcemoment2;
                this.int1 = int1;
                this.int2 = int2;
                this.start = start;
                this.end = end;
                this.dtype = dtype;

                this.trapezoid = trapezoid;
                this.byRatio = byRatio;
            }

            /// <summary>
            /// Returns the Default data data
            /// </summary>
            public static AxDistributedLineLoad_OBSOLETE_V5p0 Default { get; } = new AxDistributedLineLoad_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0.Default, AxisMesh_OBSOLETE_V5p0.Default, ENUM_System.Default, ENUM_Axis.Default, 0, 0, 0, 0, true, -1);

            public override bool Equals(object obj)
            {
                // If the object is null or not the same type, return false.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                AxDistributedLineLoad_OBSOLETE_V5p0 o = (AxDistributedLineLoad_OBSOLETE_V5p0)obj;

                bool equals = true;
                // id is not compared, so loads differing only in id are equal.
                equals = equals && ((edges != null && o.edges != null && edges.Equals(o.edges)) || (edges == null && o.edges == null));
                equals = equals && ((lines != null && o.lines != null && lines.Equals(o.lines)) || (lines == null && o.lines == null));
                equals = equals && ((system != null && o.system != null && system.Equals(o.system)) || (system == null && o.system == null));
                equals = equals && ((dir != null && o.dir != null && dir.Equals(o.dir)) || (dir == null && o.dir == null));
                equals = equals && ((dtype != null && o.dtype != null && dtype.Equals(o.dtype)) || (dtype == null && o.dtype == null));

                equals = equals && ((forcemoment1 != null && o.forcemoment1 != null && forcemoment1.Equals(o.forcemoment1)) || (forcemoment1 == null && o.forcemoment1 == null));
                equals = equals && ((forcemoment2 != null && o.forcemoment2 != null && forcemoment2.Equals(o.forcemoment2)) || (forcemoment2 == null && o.forcemoment2 == null));
                // The doubles use exact equality, and all of the flags must match as well.
                equals = equals && int1 == o.int1 && int2 == o.int2 && end == o.end && start == o.start &&
                    trapezoid == o.trapezoid && byRatio == o.byRatio;

                return equals;
            }

            public override int GetHashCode()
            {
                // The hash is the id stored by AxisLoad.
                return id;
            }

            public override AxisLoad Clone()
            {
                // The clone uses the full constructor so every field carries over, including id.
                // lines, edges, system, dtype and both force-moment vectors must be non-null
                // here; a null dir stays null in the copy.
                return new AxDistributedLineLoad_OBSOLETE_V5p0((AxisLine_OBSOLETE_V5p0)lines.Clone(), (AxisMesh_OBSOLETE_V5p0)edges.Clone(), system.Clone(), dtype.Clone(), start, end,
                    forcemoment1.Clone(), forcemoment2.Clone(), byRatio, trapezoid, dir?.Clone(), int1, int2, id);
            }
        }
    }
}
