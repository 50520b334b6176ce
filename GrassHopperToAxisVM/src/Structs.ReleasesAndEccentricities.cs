/*
 * Holds the data classes a Grasshopper-to-AxisVM bridge uses for errors, edge connections, DOF
 * releases and line and domain eccentricities, and turns them into readable text. Most classes
 * follow the same pattern: public fields set by a constructor, a shared static Default instance, a
 * field-by-field Equals, a Clone that copies nested objects, and a ToString that prints only the
 * fields that matter for the chosen type. AxEdgeConnection.SetupAxItem reads every edge connection
 * record from the AxisVM model into appData. It reuses or caches lines in lines_sent but only
 * looks domains up in domains_sent, so that list should be filled first. The two eccentricity
 * classes also supply a clipping box and wire drawing for the Grasshopper preview.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Display;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {

        /// <summary>
        /// Pairs an optional enum error code with the name of the parameter it concerns, a main
        /// message and an extra message; ToString combines them into the text shown to the user.
        /// </summary>
        public class AXISVMError
        {
            #region public static properties

            /// <summary>
            /// Shared instance with a null code. Its parameter name "Default Parameter" is treated
            /// by ToString like an empty name, so it prints "Default Error", a newline and the
            /// empty extra message. The fields are public, so clone this before changing it.
            /// </summary>
            public static AXISVMError Default { get; } = new AXISVMError(null, "Default Parameter", "Default Error", "");
            #endregion public static properties
            #region public properties
            /// <summary>
            /// Any enum type is accepted; ToString reads both its name and its integer value.
            /// </summary>
            public Enum error;
            public string paramName;
            public string messageMain;
            public string messageExt;
            #endregion public properties
            #region constructors
            public AXISVMError(Enum error, string paramName, string messageMain, string messageExt = "")
            {
                this.error = error;
                this.paramName = paramName;
                this.messageMain = messageMain;
                this.messageExt = messageExt;
            }
            #endregion constructors
            #region public methods

            /// <summary>
            /// Equal only for the same runtime type, and then only if each of the four fields is
            /// null on both sides or non-null and Equals on both sides; a null on one side alone
            /// makes them unequal. Every Equals in this file uses this same null rule for its
            /// reference fields.
            /// </summary>
            public override bool Equals(object? obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                AXISVMError other = (AXISVMError)obj;
                bool comp = true;

                comp = comp && (error != null && other.error != null && error.Equals(other.error) || error == null && other.error == null);
                comp = comp && (paramName != null && other.paramName != null && paramName.Equals(other.paramName) || paramName == null && other.paramName == null);
                comp = comp && (messageMain != null && other.messageMain != null && messageMain.Equals(other.messageMain) || messageMain == null && other.messageMain == null);
                comp = comp && (messageExt != null && other.messageExt != null && messageExt.Equals(other.messageExt) || messageExt == null && other.messageExt == null);

                return comp;
            }
           /// <summary>
           /// Returning one constant for every instance keeps the hash consistent with the
           /// field-by-field Equals, however the public fields are changed later.
           /// </summary>
           public override int GetHashCode()
            {
                return 1;
            }

            /// <summary>
            /// Parsing the enum's name against its own type yields a new boxed value equal to the
            /// original, and string.Copy makes new string instances with the same text. This
            /// expects all three strings to be non-null.
            /// </summary>
            public AXISVMError Clone()
            {
                var errClone = error == null ? null :
                    (Enum)Enum.Parse(error.GetType(), error.ToString());

                return new AXISVMError(errClone, string.Copy(paramName),
                    string.Copy(messageMain), string.Copy(messageExt));
            }

            public override string ToString()
            {
                // Without a code, only the messages are printed. For example, paramName "Width",
                // messageMain "Too small" and messageExt "Use more" give "Width parameter error:
                // Too small\nUse more". An empty name drops the first part.
                if (error == null)
                {
                    if (paramName == "" || paramName == "Default Parameter") return String.Format("{0}\n{1}", messageMain, messageExt);
                    return String.Format("{0} parameter error: {1}\n{2}",
                        paramName, messageMain, messageExt);
                }
                // The first tool call takes no argument, so the enum name must be stored in the
                // static Word before it. Each later step takes the result of the step before, so
                // the order of these four calls must not change.
                CamelCaseStringTools.Word = error.ToString();
                var splits = CamelCaseStringTools.GetAllSeparatorsToList();
                var clusters = CamelCaseStringTools.GroupUppercases(splits);
                var subs = CamelCaseStringTools.GetSubstringsNoPrefix(clusters);
                var errStr = CamelCaseStringTools.JoinWithSpacesLowercaseNoPrefix(subs);
                // Layout: "<param> parameter error: <main>\n<readable code name>. (<enum type>,
                // <integer value>)\n<extra>". The integer comes from converting the enum value
                // itself.
                return String.Format("{0} parameter error: {1}\n" +
                    "{2}. ({3}, {4})\n{5}", paramName, messageMain,
                    errStr, error.GetType(), Convert.ToInt32(error), messageExt);
            }

            #endregion public methods
        }


        public partial class AxEdgeConnection : IAXISVMItem
        {
            /// <summary>
            /// Prints the line's segment lengths, line type and material, the domain's material and
            /// thickness, and then each stiffness next to its resistance for x, y, z, xx, yy and
            /// zz.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new();
                // Each segment length is rounded to a whole number and followed by ", ". Segments
                // 2.4 and 3.6 long give "2, 4, ". The trailing separator is the only thing between
                // the lengths and "type:", because the format string has no separator there.
                for (int i = 0; i < line.line.Count; i++)
                {
                    sb.Append(Math.Round(line.line[i].GetLength()));
                    sb.Append(", ");
                }
                return string.Format("Line: (length: {0}" +
                    "type: {1}, material: {2})\n" +
                    "Domain: (material: {3},\n" +
                    "      {4}\n)" +
                    "Kx: {5}; Fx={6}\n" +
                    "Ky: {7}; Fy={8}\n" +
                    "Kz: {9}; Fz={10}\n" +
                    "Kxx: {11}; Mx={12}\n" +
                    "Kyy: {13}; My={14}\n" +
                    "Kzz: {15}; Mz={16}",
                    sb,
                    line.lineType, line.material,
                    domain.material, domain.thickness,
                    stiffnesses.x, resistances.x,
                    stiffnesses.y, resistances.y,
                    stiffnesses.z, resistances.z,
                    stiffnesses.xx, resistances.xx,
                    stiffnesses.yy, resistances.yy,
                    stiffnesses.zz, resistances.zz);

            }

            /// <summary>
            /// Builds a new GH_EC component on each call and returns its Input parameter list, so
            /// the result describes the inputs of that component.
            /// </summary>
            public List<IGH_Param> GetIGHParamList(bool param = false)
            {
                GH_Component comp = new GH_EC();
                var input = comp.Params.Input;
                return input;
            }

            /// <summary>
            /// Rebuilds the edge connections of the current AxisVM model as AxEdgeConnection
            /// objects and appends them to appData.edgeconnections_sent. The null-conditional call
            /// means a null appData and a model that cannot be obtained both return false before
            /// appData is used further.
            /// </summary>
            public bool SetupAxItem(AxisAppData appData)
            {
                List<AxEdgeConnection> sent = new();
                var model = appData?.GetAxModel();
                if (model == null) return false;
                var edgeConns = model.EdgeConnections;
                int edges = edgeConns.Count;
                // Model record ids run from 1 to Count inclusive. Each id is read into a fresh
                // record and also kept as the new object's axis_id; a model with no connections
                // skips the loop and still returns true.
                for (int id = 1; id <= edges; id++)
                {
                    var rec = new REdgeConnectionRec();
                    edgeConns.GetRec(id, ref rec);
                    int lineid = rec.LineId;
                    // Reuses a line already in lines_sent whose id list holds the record's LineId.
                    // If there is none, the line is built from the model and points_sent and added
                    // to lines_sent, so later connections on the same line find the cached object.
                    AxisLine? lin = appData.lines_sent.Find(x => x.axisid_line.Contains(lineid));
                    if(lin == null)
                    {
                        lin = AxisLine.GetAxisLine(appData.points_sent, model, lineid);
                        appData.lines_sent.Add(lin);
                    }
                    if(lin?.axisid_line.Count > 1)
                    {
                        int index = lin.axisid_line.FindIndex(x => x == id);
                    }
                    int domainid = rec.DomainId;
                    // Domains are only looked up here, never built. If no entry of domains_sent
                    // holds DomainId, Find returns null and the connection is created with a null
                    // domain.
                    var dom = appData.domains_sent.Find(x => x.axisid_domain.Contains(domainid));
                    var stiffnesses = rec.Stiffnesses;
                    var resistances = rec.Resistances;
                    // The model's stiffness and resistance records are copied component by
                    // component, in x, y, z, xx, yy, zz order, into two new XYZXXYYZZ values.
                    AxEdgeConnection axec = new(lin, dom, 
                        new XYZXXYYZZ(stiffnesses.x, stiffnesses.y, stiffnesses.z,
                        stiffnesses.xx, stiffnesses.yy, stiffnesses.zz), new XYZXXYYZZ(resistances.x, resistances.y, resistances.z, resistances.xx, resistances.yy, resistances.zz));
                    axec.axis_id = id;
                    sent.Add(axec);
                }
                // Results are gathered locally and appended only after the loop, so an exception
                // while reading records leaves edgeconnections_sent as it was. Each successful
                // call appends a full new set and removes nothing.
                appData.edgeconnections_sent.AddRange(sent);
                return true;
            }
        }

        /// <summary>
        /// Release type for each of the six degrees of freedom at an eccentricity, plus a position
        /// type and a numeric position.
        /// </summary>
        public class AxEccReleases
        {
            public ENUM_ReleaseType x;
            public ENUM_ReleaseType y;
            public ENUM_ReleaseType z;

            public ENUM_ReleaseType xx;
            public ENUM_ReleaseType yy;
            public ENUM_ReleaseType zz;

            public ENUM_ReleasePosType posType;
            /// <summary>
            /// ToString prints this value only when posType is not RELPOS_index_I.
            /// </summary>
            public double pos;

            #region constructors
            public AxEccReleases(ENUM_ReleaseType x, ENUM_ReleaseType y, ENUM_ReleaseType z, ENUM_ReleaseType xx, ENUM_ReleaseType yy, ENUM_ReleaseType zz, ENUM_ReleasePosType posType, double pos)
            {
                this.x = x;
                this.y = y;
                this.z = z;
                this.xx = xx;
                this.yy = yy;
                this.zz = zz;
                this.posType = posType;
                this.pos = pos;
            }
            #endregion constructors

            #region public static properties

            /// <summary>
            /// All six releases Default, position type RELPOS_index_I and position 0.
            /// AxLineEccentricity.ToString compares against this instance to decide whether an end
            /// release counts as defined.
            /// </summary>
            public static AxEccReleases Default { get; } = new AxEccReleases(
                ENUM_ReleaseType.Default, ENUM_ReleaseType.Default, ENUM_ReleaseType.Default, 
                ENUM_ReleaseType.Default, ENUM_ReleaseType.Default, ENUM_ReleaseType.Default, 
                new ENUM_ReleasePosType(EReleasePosType.RELPOS_index_I), 0);
            #endregion public static properties


            #region public methods

            /// <summary>
            /// The six release types and the position type follow the shared null rule, while pos
            /// is compared with exact ==. So a pos computed as 0.1 + 0.2 differs from one stored as
            /// 0.3.
            /// </summary>
            public override bool Equals(object? obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                AxEccReleases other = (AxEccReleases)obj;
                bool comp = true;

                comp = comp && (x != null && other.x != null && x.Equals(other.x) || x == null && other.x == null);
                comp = comp && (y != null && other.y != null && y.Equals(other.y) || y == null && other.y == null);
                comp = comp && (z != null && other.z != null && z.Equals(other.z) || z == null && other.z == null);
                comp = comp && (xx != null && other.xx != null && xx.Equals(other.xx) || xx == null && other.xx == null);
                comp = comp && (yy != null && other.yy != null && yy.Equals(other.yy) || yy == null && other.yy == null);
                comp = comp && (zz != null && other.zz != null && zz.Equals(other.zz) || zz == null && other.zz == null);

                comp = comp && (posType != null && other.posType != null && posType.Equals(other.posType) || posType == null && other.posType == null);
                comp = comp && pos == other.pos;
                return comp;
            }
           /// <summary>
           /// A constant hash stays consistent with Equals whatever the public fields hold.
           /// </summary>
           public override int GetHashCode()
            {
                return 1;
            }

            /// <summary>
            /// Calls Clone directly on all seven object fields, so each must be non-null; pos is a
            /// double and is copied as a value.
            /// </summary>
            public AxEccReleases Clone()
            {
                return new AxEccReleases(x.Clone(), y.Clone(), z.Clone(),
                    xx.Clone(), yy.Clone(), zz.Clone(), posType.Clone(), pos);
            }

            public override string ToString()
            {
                // Reads posType.t, so posType must be non-null. The RELPOS_index_I case prints
                // seven items; every other position type adds ", pos: <value>".
                if(posType.t == EReleasePosType.RELPOS_index_I)
                return String.Format("x: {0}, y: {1}, z: {2}, xx: {3}, yy: {4}, zz: {5}, posType: {6}",
                            x, y, z, xx, yy, zz, posType);
                else
                    return String.Format("x: {0}, y: {1}, z: {2}, xx: {3}, yy: {4}, zz: {5}, posType: {6}, pos: {7}",
                               x, y, z, xx, yy, zz, posType, pos);
            }

            #endregion public methods
        }

        /// <summary>
        /// One degree-of-freedom release. The function is used only when the release type is
        /// ERT_SEMIRIGID.
        /// </summary>
        public class AxRelease
        {
            public ENUM_ReleaseType release;
            public AxSpringCharacteristics func;

            #region constructors
            public AxRelease(ENUM_ReleaseType release, AxSpringCharacteristics func)
            {
                this.release = release;
                this.func = func;
            }
            #endregion constructors

            #region public static properties

            /// <summary>
            /// Both fields refer to the shared Default instances of their own types, so a clone is
            /// needed before changing anything reached through this object.
            /// </summary>
            public static AxRelease Default { get; } = new AxRelease(
               ENUM_ReleaseType.Default, AxSpringCharacteristics.Default);
            #endregion public static properties


            #region public methods

            /// <summary>
            /// Equal when release and func each satisfy the shared null rule; func comparison
            /// relies on AxSpringCharacteristics.Equals.
            /// </summary>
            public override bool Equals(object? obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                AxRelease other = (AxRelease)obj;
                bool comp = true;

                comp = comp && (release != null && other.release != null && release.Equals(other.release) || release == null && other.release == null);
                comp = comp && (func != null && other.func != null && func.Equals(other.func) || func == null && other.func == null);
                return comp;
            }
           /// <summary>
           /// One constant for all instances, matching the field-wise Equals.
           /// </summary>
           public override int GetHashCode()
            {
                return 1;
            }

            /// <summary>
            /// Uses null-conditional calls, so a null release or func stays null in the copy
            /// instead of throwing.
            /// </summary>
            public AxRelease Clone()
            {
                return new AxRelease(release?.Clone(), func?.Clone());
            }

            /// <summary>
            /// Reads release.t before anything else, so release must be non-null; func may be null
            /// and then only the release type is printed.
            /// </summary>
            public override string ToString()
            {
                // The function is shown only for ERT_SEMIRIGID releases. Its name is shown when it
                // is non-empty; otherwise its id is shown when the id is positive. In all other
                // cases only the release type is printed.
                if (release.t == AxisVM.EReleaseType.ERT_SEMIRIGID && func != null && func.name != "")
                    return String.Format("{0}, Function: {1}", release, func.name);
                else if (release.t == AxisVM.EReleaseType.ERT_SEMIRIGID && func != null && func.axisid > 0)
                    return String.Format("{0}, ID: {1}", release, func.axisid);
                return release.ToString();
            }

            #endregion public methods
        }

        /// <summary>
        /// Holds one AxRelease for each of x, y, z, xx, yy and zz, plus a seventh, ew.
        /// </summary>
        public class AxReleases
        {
            public AxRelease x;
            public AxRelease y;
            public AxRelease z;
            public AxRelease xx;
            public AxRelease yy;
            public AxRelease zz;
            public AxRelease ew;

            #region constructors
            public AxReleases(AxRelease x, AxRelease y, AxRelease z, AxRelease xx, AxRelease yy, AxRelease zz, AxRelease ew)
            {
                this.x = x;
                this.y = y;
                this.z = z; 
                this.xx = xx;
                this.yy = yy;
                this.zz = zz;
                this.ew = ew;
            }
            #endregion constructors

            #region public static properties

            /// <summary>
            /// All seven fields point at the single AxRelease.Default object. Changing
            /// Default.x.release therefore also changes y through ew, and every other user of
            /// AxRelease.Default. Clone before editing.
            /// </summary>
            public static AxReleases Default { get; } = new AxReleases(
                AxRelease.Default, AxRelease.Default, AxRelease.Default,
                AxRelease.Default, AxRelease.Default, AxRelease.Default, AxRelease.Default);

            #endregion public static properties


            #region public methods

            /// <summary>
            /// All seven releases are compared with the shared null rule, each through
            /// AxRelease.Equals.
            /// </summary>
            public override bool Equals(object? obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                AxReleases other = (AxReleases)obj;
                bool comp = true;

                comp = comp && (x != null && other.x != null && x.Equals(other.x) || x == null && other.x == null);
                comp = comp && (y != null && other.y != null && y.Equals(other.y) || y == null && other.y == null);
                comp = comp && (z != null && other.z != null && z.Equals(other.z) || z == null && other.z == null);
                comp = comp && (xx != null && other.xx != null && xx.Equals(other.xx) || xx == null && other.xx == null);
                comp = comp && (yy != null && other.yy != null && yy.Equals(other.yy) || yy == null && other.yy == null);
                comp = comp && (zz != null && other.zz != null && zz.Equals(other.zz) || zz == null && other.zz == null);
                comp = comp && (ew != null && other.ew != null && ew.Equals(other.ew) || ew == null && other.ew == null);
                return comp;
            }
           /// <summary>
           /// Same constant hash as the other classes here, consistent with Equals.
           /// </summary>
           public override int GetHashCode()
            {
                return 1;
            }

            /// <summary>
            /// Each field is cloned separately, so a clone of Default no longer shares one object
            /// across its seven fields. All seven must be non-null.
            /// </summary>
            public AxReleases Clone()
            {
                return new AxReleases(x.Clone(), y.Clone(), z.Clone(),
                   xx.Clone(), yy.Clone(), zz.Clone(), ew.Clone());
            }

            /// <summary>
            /// Each release is printed through AxRelease.ToString, so a semirigid one also shows
            /// its function name or id.
            /// </summary>
            public override string ToString()
            {
                return String.Format("x: {0}, y: {1}, z: {2}, xx: {3}, yy: {4}, zz: {5}, (ew: {6} - for 7DOF only)",
                           x, y, z, xx, yy, zz, ew);
            }

            #endregion public methods
        }


        /// <summary>
        /// Describes how a line member is offset at its start and end. For each end it holds an
        /// eccentricity type with Y and Z offsets, alignment points, an optional reference line and
        /// an end release set. One group index and one auto-eccentricity type cover both ends.
        /// </summary>
        public class AxLineEccentricity
        {
            public ENUM_AutoExcentricityType aeType;
            public double startEccentricity_Y;
            public double startEccentricity_Z;
            public double endEccentricity_Y;
            public double endEccentricity_Z;
            public ENUM_LEEccType startEccentricityType;
            public ENUM_LEEccType endEccentricityType;
            public ENUM_LEEccAlignementPoint startAlignmentPoint;
            public ENUM_LEEccAlignementPoint endAlignmentPoint;
            public int eccGroupIndex;
            public AxisLine startRefLine;
            public AxisLine endRefLine;
            public ENUM_LEEccAlignementPoint refStartAlignmentPoint;
            public ENUM_LEEccAlignementPoint refEndAlignmentPoint;
            public AxEccReleases startEccRelease;
            public AxEccReleases endEccRelease;

            #region constructors
            /// <summary>
            /// Parameters group each end's type with its Y and Z offsets, an order that differs
            /// from the field order; excGroupIndex is stored as eccGroupIndex.
            /// </summary>
            public AxLineEccentricity(ENUM_AutoExcentricityType aeType,
                ENUM_LEEccType startEccentricityType, double startEccentricity_Y,
                double startEccentricity_Z, ENUM_LEEccType endEccentricityType,
                double endEccentricity_Y, double endEccentricity_Z,
                ENUM_LEEccAlignementPoint startAlignmentPoint, ENUM_LEEccAlignementPoint endAlignmentPoint,
                int excGroupIndex, AxisLine startRefLine, AxisLine endRefLine,
                ENUM_LEEccAlignementPoint refStartAlignmentPoint, ENUM_LEEccAlignementPoint refEndAlignmentPoint,
                AxEccReleases startEccRelease, AxEccReleases endEccRelease
                )
            {
                this.aeType = aeType;
                this.startEccentricity_Y = startEccentricity_Y;
                this.startEccentricity_Z = startEccentricity_Z;
                this.endEccentricity_Y = endEccentricity_Y;
                this.endEccentricity_Z = endEccentricity_Z;
                this.startEccentricityType = startEccentricityType;
                this.endEccentricityType = endEccentricityType;
                this.startAlignmentPoint = startAlignmentPoint;
                this.endAlignmentPoint = endAlignmentPoint;
                this.eccGroupIndex = excGroupIndex;
                this.startRefLine = startRefLine;
                this.endRefLine = endRefLine;
                this.refStartAlignmentPoint = refStartAlignmentPoint;
                this.refEndAlignmentPoint = refEndAlignmentPoint;
                this.startEccRelease = startEccRelease;
                this.endEccRelease = endEccRelease;
            }
            #endregion constructors

            #region public static properties

            /// <summary>
            /// Zero offsets and group index, Default enum wrappers, AxisLine.Default for both
            /// reference lines and the shared AxEccReleases.Default for both releases.
            /// </summary>
            public static AxLineEccentricity Default { get; } = new AxLineEccentricity(
                ENUM_AutoExcentricityType.Default, ENUM_LEEccType.Default, 0, 0, 
                ENUM_LEEccType.Default, 0, 0, ENUM_LEEccAlignementPoint.Default, ENUM_LEEccAlignementPoint.Default,
                0, AxisLine.Default, AxisLine.Default, ENUM_LEEccAlignementPoint.Default, ENUM_LEEccAlignementPoint.Default,
                AxEccReleases.Default, AxEccReleases.Default);
            #endregion public static properties


            #region public methods

            /// <summary>
            /// The four offsets and the group index are compared exactly. All other fields follow
            /// the shared null rule, with reference lines compared through AxisLine.Equals.
            /// </summary>
            public override bool Equals(object? obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                AxLineEccentricity other = (AxLineEccentricity)obj;
                bool comp = true;

                comp = comp && (aeType != null && other.aeType != null && aeType.Equals(other.aeType) || aeType == null && other.aeType == null);
                comp = comp && startEccentricity_Y == other.startEccentricity_Y;
                comp = comp && startEccentricity_Z == other.startEccentricity_Z;
                comp = comp && endEccentricity_Y == other.endEccentricity_Y;
                comp = comp && endEccentricity_Z == other.endEccentricity_Z;
                comp = comp && (startEccentricityType != null && other.startEccentricityType != null && startEccentricityType.Equals(other.startEccentricityType) || startEccentricityType == null && other.startEccentricityType == null);
                comp = comp && (endEccentricityType != null && other.endEccentricityType != null && endEccentricityType.Equals(other.endEccentricityType) || endEccentricityType == null && other.endEccentricityType == null);
                comp = comp && (startAlignmentPoint != null && other.startAlignmentPoint != null && startAlignmentPoint.Equals(other.startAlignmentPoint) || startAlignmentPoint == null && other.startAlignmentPoint == null);
                comp = comp && (endAlignmentPoint != null && other.endAlignmentPoint != null && endAlignmentPoint.Equals(other.endAlignmentPoint) || endAlignmentPoint == null && other.endAlignmentPoint == null);
                comp = comp && eccGroupIndex == other.eccGroupIndex;
                comp = comp && (startRefLine != null && other.startRefLine != null && startRefLine.Equals(other.startRefLine) || startRefLine == null && other.startRefLine == null);
                comp = comp && (endRefLine != null && other.endRefLine != null && endRefLine.Equals(other.endRefLine) || endRefLine == null && other.endRefLine == null);
                comp = comp && (refStartAlignmentPoint != null && other.refStartAlignmentPoint != null && refStartAlignmentPoint.Equals(other.refStartAlignmentPoint) || refStartAlignmentPoint == null && other.refStartAlignmentPoint == null);
                comp = comp && (refEndAlignmentPoint != null && other.refEndAlignmentPoint != null && refEndAlignmentPoint.Equals(other.refEndAlignmentPoint) || refEndAlignmentPoint == null && other.refEndAlignmentPoint == null);
                comp = comp && (startEccRelease != null && other.startEccRelease != null && startEccRelease.Equals(other.startEccRelease) || startEccRelease == null && other.startEccRelease == null);
                comp = comp && (endEccRelease != null && other.endEccRelease != null && endEccRelease.Equals(other.endEccRelease) || endEccRelease == null && other.endEccRelease == null);
                return comp;
            }
           /// <summary>
           /// Constant hash, consistent with the field-wise Equals.
           /// </summary>
           public override int GetHashCode()
            {
                return 1;
            }

            /// <summary>
            /// Every nested object is cloned with ?., so null fields stay null in the copy.
            /// AxisLine.Clone's result is cast back to AxisLine.
            /// </summary>
            public AxLineEccentricity Clone()
            {
                return new AxLineEccentricity(aeType?.Clone(), startEccentricityType?.Clone(), 
                    startEccentricity_Y, startEccentricity_Z, 
                    endEccentricityType?.Clone(),
                    endEccentricity_Y, endEccentricity_Z,
                    startAlignmentPoint?.Clone(), endAlignmentPoint?.Clone(),
                    eccGroupIndex, (AxisLine)startRefLine?.Clone(), (AxisLine)endRefLine?.Clone(),
                    refStartAlignmentPoint?.Clone(), refEndAlignmentPoint?.Clone(),
                    startEccRelease?.Clone(), endEccRelease?.Clone());
            }

            /// <summary>
            /// Reads .t on the start type, end type and aeType, so these three must be non-null.
            /// Example: a CustomOffset start with any other end type and a non-custom aeType prints
            /// both types, then only the start Y and Z offsets.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new();

                sb.Append("Line Ecc.:\n")
                    .Append(" Start ecc. type: ").Append(startEccentricityType).Append("\n")
                    .Append(" End ecc. type: ").Append(endEccentricityType).Append("\n");

                // The start alignment point applies to AlignmentPoint and Group. The group index
                // applies only to Group. The end alignment point applies only to AlignmentPoint.
                if (startEccentricityType.t == AxisVM.ELEEccType.EccentricityType_AlignmentPoint ||
                    startEccentricityType.t == AxisVM.ELEEccType.EccentricityType_Group)
                    sb.Append(" Start alignment point: ").Append(startAlignmentPoint).Append("\n");
                if (startEccentricityType.t == AxisVM.ELEEccType.EccentricityType_Group)
                    sb.Append(" GroupID: ").Append(eccGroupIndex).Append("\n");
                if (endEccentricityType.t == AxisVM.ELEEccType.EccentricityType_AlignmentPoint)
                    sb.Append(" End alignment point: ").Append(endAlignmentPoint).Append("\n");

                // The auto-eccentricity type is printed only when both ends are Rib.
                if (startEccentricityType.t == AxisVM.ELEEccType.EccentricityType_Rib &&
                    endEccentricityType.t == AxisVM.ELEEccType.EccentricityType_Rib)
                    sb.Append(" Rib auto ecc. type: ").Append(aeType).Append("\n");

                // A custom auto-eccentricity shows both offsets even when the end type is not USER.
                if (aeType.t == AxisVM.EAutoExcentricityType.AET_Custom ||
                    startEccentricityType.t == AxisVM.ELEEccType.EccentricityType_CustomOffset)
                    sb.Append(" Start ecc. Y: ").Append(startEccentricity_Y).Append("\n")
                        .Append(" Start ecc. Z: ").Append(startEccentricity_Z).Append("\n");

                if (aeType.t == AxisVM.EAutoExcentricityType.AET_Custom ||
                    endEccentricityType.t == AxisVM.ELEEccType.EccentricityType_CustomOffset)
                    sb.Append(" End ecc. Y: ").Append(endEccentricity_Y).Append("\n")
                        .Append(" End ecc. Z: ").Append(endEccentricity_Z).Append("\n");

                // Needs a non-null startRefLine when the start type is Ref. Only the reference
                // line's starting cross-section is printed.
                if (startEccentricityType.t == AxisVM.ELEEccType.EccentricityType_Ref)
                    sb.Append(" Ref. start alignment point: ").Append(refStartAlignmentPoint).Append("\n")
                            .Append(" Start ref. line type: ").Append(startRefLine.lineType)
                            .Append(", material: ").Append(startRefLine.material)
                            .Append(", crossSec: ").Append(startRefLine.crs_start)
                            .Append("\n");

                // The same as the start, for the end: endRefLine must be non-null when the end
                // type is Ref.
                if (endEccentricityType.t == AxisVM.ELEEccType.EccentricityType_Ref)
                    sb.Append(" Ref. end alignment point: ").Append(refEndAlignmentPoint).Append("\n")
                            .Append(" End ref. line type: ").Append(endRefLine.lineType)
                            .Append(", material: ").Append(endRefLine.material)
                            .Append(", crossSec: ").Append(endRefLine.crs_start)
                            .Append("\n");

                // Release details are not printed, only a notice when a release is present and
                // differs by Equals from AxEccReleases.Default.
                if (startEccRelease != null && !startEccRelease.Equals(AxEccReleases.Default))
                    sb.Append(" Start ecc. release defined.").Append("\n");

                if (endEccRelease != null && !endEccRelease.Equals(AxEccReleases.Default))
                    sb.Append(" End ecc. release defined.").Append("\n");

                return sb.ToString();
            }

            /// <summary>
            /// Returns BoundingBox.Empty when neither end uses a reference line. Otherwise it
            /// starts from a new box and merges the box of each Ref end's line, skipping a null
            /// line or one without segments.
            /// </summary>
            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox box = new BoundingBox();
                    if (startEccentricityType.t != ELEEccType.EccentricityType_Ref &&
                        endEccentricityType.t != ELEEccType.EccentricityType_Ref)
                        return BoundingBox.Empty;
                    if (startEccentricityType.t == ELEEccType.EccentricityType_Ref)
                    {
                        if (startRefLine != null && startRefLine.line.Count > 0)
                            box.Union(startRefLine.ClippingBox);
                    }
                    if (endEccentricityType.t == ELEEccType.EccentricityType_Ref)
                    {
                        if (endRefLine != null && endRefLine.line.Count > 0)
                            box.Union(endRefLine.ClippingBox);
                    }
                    return box;
                }
            }

            /// <summary>
            /// Uses the same conditions as ClippingBox, so the reference lines drawn are the ones
            /// whose boxes were merged there and the preview clip covers them.
            /// </summary>
            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (startEccentricityType.t != ELEEccType.EccentricityType_Ref &&
                        endEccentricityType.t != ELEEccType.EccentricityType_Ref)
                    return;
                if (startEccentricityType.t == ELEEccType.EccentricityType_Ref)
                {
                    if (startRefLine != null && startRefLine.line.Count > 0)
                        startRefLine.DrawViewportWires(args);
                }
                if (endEccentricityType.t == ELEEccType.EccentricityType_Ref)
                {
                    if (endRefLine != null && endRefLine.line.Count > 0)
                        endRefLine.DrawViewportWires(args);
                }
            }

            #endregion public methods
        }

        /// <summary>
        /// Eccentricity of a domain: up to three points, offsets stored as x, y and z, a
        /// distribution type and a group id. ToString, ClippingBox and DrawViewportWires all treat
        /// a point equal to Point3d.Unset as absent.
        /// </summary>
        public class AxDomainEccentricity
        {
            public Point3d P1;
            public Point3d P2;
            public Point3d P3;
            public XYZ eccentricities;
            public ENUM_DomainExcentricityType type;
            public int groupID;

            #region constructors
            public AxDomainEccentricity(Point3d P1, Point3d P2, Point3d P3, XYZ excentricities, ENUM_DomainExcentricityType type, int groupID)
            {
                this.P1 = P1;
                this.P2 = P2;
                this.P3 = P3;
                this.eccentricities = excentricities;
                this.type = type;
                this.groupID = groupID;
            }
            #endregion constructors

            #region public static properties

            /// <summary>
            /// Three unset points, the shared XYZ.Default object and group id 0. Because the XYZ is
            /// shared, clone before changing its values.
            /// </summary>
            public static AxDomainEccentricity Default { get; } = new AxDomainEccentricity(new Point3d(Point3d.Unset), new Point3d(Point3d.Unset), new Point3d(Point3d.Unset), XYZ.Default,
                    ENUM_DomainExcentricityType.Default, 0);
            #endregion public static properties


            #region public methods

            /// <summary>
            /// The points are compared with Point3d ==, coordinate by coordinate, so two unset
            /// points count as equal. The offsets and type use the shared null rule.
            /// </summary>
            public override bool Equals(object? obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                AxDomainEccentricity other = (AxDomainEccentricity)obj;
                bool comp = true;

                comp = comp && P1 == other.P1;
                comp = comp && P2 == other.P2;
                comp = comp && P3 == other.P3;
                comp = comp && (eccentricities != null && other.eccentricities != null && eccentricities.Equals(other.eccentricities) || eccentricities == null && other.eccentricities == null);
                comp = comp && (type != null && other.type != null && type.Equals(other.type) || type == null && other.type == null);
                comp = comp && (groupID == other.groupID); 
                return comp;
            }
            
           /// <summary>
           /// Constant hash, consistent with Equals.
           /// </summary>
           public override int GetHashCode()
            {
                return 1;
            }

            /// <summary>
            /// Points are structs and are copied as values. Eccentricities and type are cloned
            /// directly, so both must be non-null.
            /// </summary>
            public AxDomainEccentricity Clone()
            {
                return new AxDomainEccentricity(
                    P1, P2, P3, eccentricities.Clone(), type.Clone(), groupID);
            }

            /// <summary>
            /// Example: Unidirectional with x 0.1, y 0.2, P1 (0,0,0), P2 (1,0,0) and group 5 gives
            /// "Ecc. type: &lt;type&gt;, Ecc.: 0.1, 0.2\n, Points: (0,0,0) (1,0,0), GroupID: 5\n".
            /// The type must be non-null.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder("");
                sb.Append(String.Format("Ecc. type: {0}", type));

                // A constant eccentricity shows only x, a unidirectional one x and y, and a
                // bidirectional one adds z.
                if (type.t == EDomainExcentricityType.DEXC_CONSTANT)
                    sb.Append(String.Format(", Ecc.: {0}", eccentricities.x));
                if(type.t == EDomainExcentricityType.DET_Unidirectional || type.t == EDomainExcentricityType.DET_Bidirectional)
                    sb.Append(String.Format(", Ecc.: {0}, {1}", eccentricities.x, eccentricities.y));

                if (type.t == EDomainExcentricityType.DET_Bidirectional)
                    sb.Append(String.Format(", {0}", eccentricities.z));
                sb.Append("\n");
                // Points are listed only for the varying types, and P3 only for bidirectional. An unset point
                // prints a notice in its place.
                if (type.t == EDomainExcentricityType.DET_Unidirectional ||
                    type.t == EDomainExcentricityType.DET_Bidirectional)
                {
                    // The ", Points: " prefix is written only with a set P1, so an unset P1 leaves
                    // its notice line followed directly by P2's coordinates.
                    if(P1 != Point3d.Unset)
                        sb.Append(String.Format(", Points: ({0},{1},{2}) ", P1.X, P1.Y, P1.Z));
                    else
                        sb.Append("Point 1 is unset\n");
                    if (P2 != Point3d.Unset)
                        sb.Append(String.Format("({0},{1},{2})", P2.X, P2.Y, P2.Z));
                    else
                        sb.Append("Point 2 is unset\n");
                }
                    if (type.t == EDomainExcentricityType.DET_Bidirectional)
                {

                    if (P3 != Point3d.Unset)
                        sb.Append(String.Format(" ({0},{1},{2})", P3.X, P3.Y, P3.Z));
                    else
                        sb.Append("Point 3 is unset\n");
                }
                // A group id of 0 is not printed; any other value, negative included, is.
                if (groupID != 0)
                    sb.Append(", GroupID: ").Append(groupID).Append("\n");
                return sb.ToString();
            }

            /// <summary>
            /// Each set point becomes a box inflated by 1 in every direction, so a lone point still
            /// has size. For example, P1 (5,5,5) gives (4,4,4)–(6,6,6). The boxes are merged into
            /// one, and unset points add nothing.
            /// </summary>
            public BoundingBox ClippingBox
            {
                get
                {
                    var clippingBox = new BoundingBox();
                    if(P1 != Point3d.Unset)
                    {
                        var bb = new BoundingBox(P1, P1);
                        bb.Inflate(1);
                        clippingBox.Union(bb);
                    }
                    if (P2 != Point3d.Unset)
                    {
                        var bb = new BoundingBox(P2, P2);
                        bb.Inflate(1);
                        clippingBox.Union(bb);
                    }
                    if (P3 != Point3d.Unset)
                    {
                        var bb = new BoundingBox(P3, P3);
                        bb.Inflate(1);
                        clippingBox.Union(bb);
                    }
                    return clippingBox;
                }
            }

            /// <summary>
            /// Draws each set point as an active-point marker of size 3 in the preview colour
            /// supplied by Grasshopper; unset points are skipped.
            /// </summary>
            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (P1 != Point3d.Unset)
                {
                    args.Pipeline.DrawPoint(P1, Rhino.Display.PointStyle.ActivePoint,
                           3, args.Color);
                }
                if (P2 != Point3d.Unset)
                {
                    args.Pipeline.DrawPoint(P2, Rhino.Display.PointStyle.ActivePoint,
                           3, args.Color);
                }
                if (P3 != Point3d.Unset)
                {
                    args.Pipeline.DrawPoint(P3, Rhino.Display.PointStyle.ActivePoint,
                           3, args.Color);
                }
            }
            #endregion public methods
        }

        /// <summary>
        /// Three public doubles used as a small mutable vector, for example the offsets of a domain
        /// eccentricity.
        /// </summary>
        public class XYZ
        {
            /// <summary>
            /// A single shared all-zero instance. Its fields are public, so changing them changes
            /// the default seen by every user, including AxDomainEccentricity.Default; clone first.
            /// </summary>
            public static XYZ Default { get; } = new();
            public double x = 0;
            public double y = 0;
            public double z = 0;
            public XYZ() { }

            public XYZ(double x, double y, double z)
            {
                this.x = x;
                this.y = y;
                this.z = z;
            }

            /// <summary>
            /// Converting z rounds it to the nearest integer, so equal objects, which share z, also
            /// share a hash. For example, z 2.4 and 2.6 give 2 and 3.
            /// </summary>
            public override int GetHashCode()
            {
                return Convert.ToInt32(z);
            }

            /// <summary>
            /// Requires the same runtime type and exactly equal x, y and z doubles.
            /// </summary>
            public override bool Equals(object? obj)
            {
                if (obj == null || this.GetType() != obj.GetType())
                {
                    return false;
                }
                else
                {
                    XYZ other = (XYZ)obj;
                    return this.x == other.x && this.y == other.y && this.z == other.z;
                }
            }
            public XYZ Clone()
            {
                 return new XYZ(x, y, z);
            }

            /// <summary>
            /// Prints the three components as "x, y, z", for example "1, 0, 2.5".
            /// </summary>
            public override string ToString() => string.Format("{0}, {1}, {2}", x, y, z);
        }
    }
}
