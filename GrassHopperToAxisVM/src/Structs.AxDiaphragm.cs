/*
 * Reads the diaphragms of a running AxisVM model into Grasshopper-side items, and defines the edge
 * connection item type. AxisAppData gets access to the model and a reset for its sent lists.
 * AxDiaphragm.SetupAxItem walks each diaphragm, fetches its lines, line data and UIDs, turns the
 * lines into Rhino curves through Converter using appData.points_sent, and appends the resulting
 * AxisLine to lines_sent and the diaphragms to diaphragms_sent. Both item classes compare their
 * fields null-safely in Equals but return a constant hash code, and their Clone methods rebuild
 * through a constructor and then copy the remaining fields.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {

        public partial class AxisAppData
        {
            /// <summary>
            /// Returns the model at index 1 when the application holds at least one model; when
            /// axApp is null the lifted comparison is false, so the result is null rather than an
            /// exception.
            /// </summary>
            public IAxisVMModel GetAxModel()
            {
                if (axApp?.Models.Count > 0)
                {
                    return axApp.Models[1];
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// SetupAxItem only appends to these lists, so calling this first keeps a repeated read
            /// from leaving the same diaphragms and lines in them twice.
            /// </summary>
            public void ClearSentLists()
            {
                crs_sent.Clear();
                mat_sent.Clear();
                xlamPanels_sent.Clear();
                references_sent.Clear();
                springChars_sent.Clear();
                points_sent.Clear();
                lines_sent.Clear();
                meshEdges_sent.Clear();
                meshSurfaces_sent.Clear();
                meshDomains_sent.Clear();
                domains_sent.Clear();
                rigidbodies_sent.Clear();
                diaphragms_sent.Clear();
                links_sent.Clear();

            }
        }

        #region IAxisVMItem


        #region AxDiaphragm

        /// <summary>
        /// Covers both constraint diaphragms and rigid bodies; isRigidBody decides which
        /// Grasshopper component and select type the item maps to.
        /// </summary>
        public class AxDiaphragm : IAXISVMItem
        {
            public ENUM_DegreeOfFreedom degreeOfFreedom;
            public AxisLine lines;
            public bool isRigidBody; // True: rigidbody; False: constraints.

            /// <summary>
            /// Stays 0 until SetupAxItem sets it to the diaphragm's index in the model, starting at
            /// 1.
            /// </summary>
            public int axis_id = 0;

            /*
             * Constructors
             */
            public AxDiaphragm(ENUM_DegreeOfFreedom dof, AxisLine lines)
            {
                this.degreeOfFreedom = dof;
                this.lines = lines;
                this.isRigidBody = false;
            }

            //Default value(has to be "lazy" because the types are quite complicated):
            public static AxDiaphragm Default { get; } = new AxDiaphragm(ENUM_DegreeOfFreedom.Default, AxisLine.Default);

            /// <summary>
            /// This rigid-body constructor leaves degreeOfFreedom unset, so ToString prints no DOF
            /// line for such items.
            /// </summary>
            public AxDiaphragm(AxisLine lines)
            {
                this.lines = lines;
                this.isRigidBody = true;
            }

           

            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxDiaphragm other = obj as AxDiaphragm;
                    bool isEqual = true;
                    // A field matches when both sides are null, or both are set and Equals agrees;
                    // one null and one set makes the items unequal.
                    isEqual &= (degreeOfFreedom != null && other.degreeOfFreedom != null && degreeOfFreedom.Equals(other.degreeOfFreedom)) || (degreeOfFreedom == null && other.degreeOfFreedom == null);
                    isEqual &= (lines != null && other.lines != null && lines.Equals(other.lines)) || (lines == null && other.lines == null);
                    isEqual &= isRigidBody == other.isRigidBody;

                    return isEqual;
                }
            }

            public override int GetHashCode()
            {
                // A constant hash stays consistent with Equals for any field values, at the cost
                // of putting every instance in the same hash bucket.
                return 1;
            }

            /*
             * Functions
             */
            public AxDiaphragm Clone()
            {
                // Cloning goes through the constraint constructor, which sets isRigidBody to
                // false, so the flag must be copied afterwards or a cloned rigid body would turn
                // into a diaphragm.
                AxDiaphragm dia = new AxDiaphragm(
                    this.degreeOfFreedom?.Clone(),
                    (AxisLine)this.lines?.Clone()
                    );
                dia.isRigidBody = this.isRigidBody;
                dia.axis_id = this.axis_id;
                return dia;
            }

            public override string ToString()
            {
                StringBuilder str = new StringBuilder();

                if (degreeOfFreedom != null)
                    str.Append(String.Format("DOF: {0}\n", degreeOfFreedom));

                //Line info
                str.Append(lines.line.Count == 1 ? "Line:\n" : "Lines:\n");
                // Coordinates and length are rounded to three decimals, so an end point at X =
                // 1.23456 prints as 1.235.
                for (int i = 0; i < lines.line.Count; i++)
                {
                    var l = lines.line[i];
                    str.Append(String.Format("Nodes: ({0},{1},{2}), ({3},{4},{5}), Length: {6} m \n",
                        Math.Round(l.PointAtStart.X, 3),
                        Math.Round(l.PointAtStart.Y, 3),
                        Math.Round(l.PointAtStart.Z, 3),
                        Math.Round(l.PointAtEnd.X, 3),
                        Math.Round(l.PointAtEnd.Y, 3),
                        Math.Round(l.PointAtEnd.Z, 3),
                        Math.Round(l.GetLength(), 3)));
                }

                return str.ToString();
            }

            public BoundingBox ClippingBox
            {
                get
                {
                    // With no lines there is nothing to bound, so an empty box is returned instead
                    // of asking the AxisLine.
                    if (lines == null || lines.line.Count == 0) return BoundingBox.Empty;
                    return lines.ClippingBox;
                }
            }

            public GHAxSelectItemType SelectItemType
            {
                get => isRigidBody ? GHAxSelectItemType.sitRigidBody : GHAxSelectItemType.sitDiaphragm;
            }

            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (lines == null || lines.line.Count == 0) { return; }
                lines.DrawViewportWires(args);
            }

            public List<IGH_Param> GetIGHParamList(bool param = false)
            {
                GH_Component component = null;

                // Builds a throwaway component of the matching kind only to read its input
                // parameter list.
                if (isRigidBody) component = new GH_RB();
                else component = new GH_Diaphragm();

                List<IGH_Param> list = component.Params.Input;
                return list;
            }

            public bool SetupAxItem(AxisAppData appData)
            {
                // Diaphragms are collected here and appended to appData in one step at the end; an
                // early return false leaves diaphragms_sent unchanged.
                List<AxDiaphragm> dias = new List<AxDiaphragm>();

                IAxisVMModel axModel = appData?.GetAxModel();
                if (axModel == null)
                    return false;
                    
                IAxisVMNodes axNodes = axModel.Nodes;
                IAxisVMLines axLines = axModel.Lines;
                IAxisVMDiaphragm axDiaphragms = axModel.Diaphragm;
               
                
                

                // AxisVM ids run from 1 to Count inclusive, hence the loop bounds below.
                int nCount = axDiaphragms.Count; // Get the number of diaphragms...

                for (int nID = 1; nID <= nCount; nID++) // Iterate through the diaphragms...
                {
                    Array axLQVa = null;
                    Array axLinVa = null;
                    Array uids = null;
                    // The -100 value only initialises the ref argument that GetDOF fills in.
                    int dof = -100;
                    axDiaphragms.GetLines(nID, ref axLinVa);
                    axDiaphragms.GetDOF(nID, ref dof);

                    axLines.BulkGetUIDs(axLinVa, ref uids);
                    axLines.BulkGetLineData(axLinVa, out axLQVa);
                    // When line data cannot be read, the diaphragm is skipped and nothing is added
                    // to lines_sent for it.
                    if (axLQVa == null) continue; // On error: skip

                    // The Array results are copied into typed lists so that they can be added to
                    // the AxisLine's id lists.
                    List<int> idst = new List<int>();
                    foreach (int id in axLinVa)
                    {
                        idst.Add(id);
                    }

                    List<int> uidst = new List<int>();
                    foreach (int uid in uids)
                    {
                        uidst.Add(uid);
                    }

                    List<RLineData> lqvals = new List<RLineData>();
                    foreach (RLineData lqval in axLQVa)
                    {
                        lqvals.Add(lqval);
                    }

                    List<AxisLine> axisLines = new List<AxisLine>();
                    List<int> axisLinesQuan = new List<int>();
                    List<Curve> curves = new List<Curve>();

                    // curveIndex pairs each line id with its line data by position, so both arrays
                    // are assumed to follow the same order.
                    int curveIndex = 0;
                    foreach (int axLin in axLinVa)
                    {
                        //Line quantum
                        var lqval = lqvals[curveIndex];

                        // Two node ids per line are kept, duplicates included: three lines give
                        // six ids even when they share corners.
                        axisLinesQuan.Add(lqval.NodeId1);
                        axisLinesQuan.Add(lqval.NodeId2);

                        var axisCurve = Converter.ConvertRLineDataToRhinoGeom(appData.points_sent, axNodes, lqval);
                        // Lines the converter cannot turn into a curve are left out, so curves can
                        // end up shorter than the line id list.
                        if (axisCurve != null)
                        {
                            curves.Add(axisCurve);
                        }
                        curveIndex++;
                    }

                    //Get the node UIDs
                    Array Nsuids = null;
                    // The node UIDs come back in the same order as axisLinesQuan, so axisid_point
                    // and axisUID_point line up index by index.
                    axNodes.BulkGetUIDs(axisLinesQuan.ToArray(), ref Nsuids);

                    List<int> uidPointst = new List<int>();
                    foreach (int uid in Nsuids)
                    {
                        uidPointst.Add(uid);
                    }

                    //Construct new Axis Line
                    var rectLine = new AxisLine(curves, null, null, new ENUM_LineType(ELineType.LT_SIMPLELINE), -1);
                    rectLine.axisid_point.AddRange(axisLinesQuan);
                    rectLine.axisUID_point.AddRange(uidPointst);

                    rectLine.axisid_line.AddRange(idst);
                    rectLine.axisUID_line.AddRange(uidst);
                    // The combined line is also registered in lines_sent, alongside the diaphragm
                    // that refers to it.
                    appData.lines_sent.Add(rectLine);


                    // The constraint constructor is used, so every diaphragm read here has
                    // isRigidBody set to false.
                    AxDiaphragm dia = new AxDiaphragm(new ENUM_DegreeOfFreedom(dof), rectLine);

                    dia.axis_id = nID;

                    dias.Add(dia);

                }

                // Appends rather than replaces, so earlier contents of diaphragms_sent stay in
                // place.
                appData.diaphragms_sent.AddRange(dias);
                return true;
            }
        }

        #endregion

        #region AxEdgeConnection

        public partial class AxEdgeConnection : IAXISVMItem
        {
            /*
             * Fields
             */
            public AxisLine line;
            /// <summary>
            /// The domain the edge connection belongs to, together with the line it runs along.
            /// </summary>
            public AxisDomain domain;
            /// <summary>
            /// Stiffness values for the three translations and three rotations.
            /// </summary>
            public XYZXXYYZZ stiffnesses;
            public XYZXXYYZZ resistances;
            /// <summary>
            /// Defaults to 0; Clone carries it over to the copy.
            /// </summary>
            public int axis_id = 0;

            /*
             * Constructors
             */

            public AxEdgeConnection(AxisLine line, AxisDomain domain, XYZXXYYZZ stiffnesses, XYZXXYYZZ resistances)
            {
                this.line = line;
                this.domain = domain;
                this.stiffnesses = stiffnesses;
                this.resistances = resistances;

            }

            //Default value(has to be "lazy" because the types are quite complicated):
            public static AxEdgeConnection Default { get; } =
                new AxEdgeConnection(AxisLine.Default, AxisDomain.Default, XYZXXYYZZ.Default, XYZXXYYZZ.Default);



            /*
             * STANDARD INTERFACES BELOW HERE
             */

            public GHAxSelectItemType SelectItemType
            {
                // Edge connections always report the edge hinge select type.
                get => GHAxSelectItemType.sitEdgeHinge;
            }

            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxEdgeConnection other = (AxEdgeConnection)obj;
                    bool isEqual = true;
                    // Each of the four fields must be null on both sides, or set on both sides and
                    // equal.
                    isEqual &= (line != null && other.line != null && line.Equals(other.line)) || (line == null && other.line == null);
                    isEqual &= (domain != null && other.domain != null && domain.Equals(other.domain)) || (domain == null && other.domain == null);
                    isEqual &= (stiffnesses != null && other.stiffnesses != null && stiffnesses.Equals(other.stiffnesses)) || (stiffnesses == null && other.stiffnesses == null);
                    isEqual &= (resistances != null && other.resistances != null && resistances.Equals(other.resistances)) || (resistances == null && other.resistances == null);

                    return isEqual;
                }
            }

            public override int GetHashCode()
            {
                // Constant for the same reason as in AxDiaphragm: it can never disagree with
                // Equals.
                return 1;
            }

            /*
             * Functions
             */
            public AxEdgeConnection Clone()
            {
                // Each field is cloned only when set, so a null field stays null in the copy.
                AxEdgeConnection con =  new AxEdgeConnection(
                    (AxisLine)this.line?.Clone(),
                    (AxisDomain)this.domain?.Clone(),
                    this.stiffnesses?.Clone(),
                    this.resistances?.Clone()
                    );

                con.axis_id = this.axis_id;

                return con;
            }
        }
        #endregion

        #endregion
    }
}
