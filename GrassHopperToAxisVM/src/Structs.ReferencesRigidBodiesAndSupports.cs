/*
 * Turns AxisVM model items into Grasshopper-side records and draws them in Rhino previews. The
 * reference and rigid-body `SetupAxItem` methods walk the model's COM collections by 1-based
 * index, build records and append them to the `appData` lists, never replacing their contents. For
 * rigid bodies, each body's lines are also appended to `appData.lines_sent`, and that same
 * `AxisLine` object is held by the rigid body. The nodal support passes its `ClippingBox` and
 * `DrawViewportWires` calls on to whichever parts are present. `Equals`, `Clone` and `ToString`
 * let the records be compared, copied and shown as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

using Rhino.Display;
using Rhino.Geometry;
using Rhino.Geometry.Collections;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Components;
using Grasshopper.Kernel.Parameters.Hints;

using System.Drawing;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM {
    public partial class Structs {
        #region GUI/GH
        /// <summary>
        /// Class for Reference items that are put on the lists of AxisVM items to be sent, and selected items to be sent in AXISInput interface.
        /// It implements IAXISVMItem interface and has a Grasshopper dependent method too (all other methods are GH indpendent).
        /// </summary>
        public partial class AxReference : IAXISVMItem {
            /// <summary>
            /// Drawing method for Rhino viewport that can display the parameter computed in Grasshopper
            /// </summary>
            public void DrawViewportWires(GH_PreviewWireArgs args) {
                //Input checks and conversions
                switch (refType.t) {
                    // Only `P1` is used here, drawn as an X marker of size 3.
                    case EReferenceType.RT_POINT:
                        args.Pipeline.DrawPoint(P1, PointStyle.X, 3, args.Color);
                        break;
                    case EReferenceType.RT_VECTOR:
                        // The arrow line stops at 95% of the way from `P1` to `P2`. For example,
                        // `P1`=(0,0,0) and `P2`=(10,0,0) give an arrow ending at (9.5,0,0).
                        var p2 = P1 + 0.95 * (P2 - P1);
                        Line l = new Line(P1, p2);
                        args.Pipeline.DrawLineArrow(l, args.Color, 2, 0.3);
                        break;
                    case EReferenceType.RT_AXIS:
                        // The axis is drawn one full length past each end point. With `P1`=(0,0,0)
                        // and `P2`=(1,0,0): `p1b`=(-1,0,0), `p2a`=(0.8,0,0), `p2b`=(0.9,0,0) and
                        // `p2c`=(2,0,0). The arrow segments `l1` and `l2` put two arrowheads near
                        // 0.8 and 0.9. The other three segments are plain lines.
                        var p1b = P1 - (P2 - P1);
                        var p2a = P1 + 0.8 * (P2 - P1);
                        var p2b = P1 + 0.9 * (P2 - P1);
                        var p2c = P2 + (P2 - P1);
                        Line l0 = new Line(p1b, P1);
                        Line l1 = new Line(P1, p2a);
                        Line l2 = new Line(p2a, p2b);
                        Line l3 = new Line(p2b, P2);
                        Line l4 = new Line(P2, p2c);
                        args.Pipeline.DrawLine(l0, args.Color, 2);
                        args.Pipeline.DrawLineArrow(l1, args.Color, 2, 0.3);
                        args.Pipeline.DrawLineArrow(l2, args.Color, 2, 0.3);
                        args.Pipeline.DrawLine(l3, args.Color, 2);
                        args.Pipeline.DrawLine(l4, args.Color, 2);
                        break;
                    case EReferenceType.RT_PLANE:
                        // The three points are marked, and the closing flag joins them into a
                        // dotted triangle.
                        args.Pipeline.DrawPoints(new List<Point3d> { P1, P2, P3 }, PointStyle.X, 3, args.Color);
                        args.Pipeline.DrawDottedPolyline(new List<Point3d> { P1, P2, P3 }, args.Color, true);
                        break;
                    // These two types carry no points to draw. An angle reference holds only
                    // `beta`, as set in `SetupAxItem`.
                    case EReferenceType.RT_NONE:
                        break;
                    case EReferenceType.RT_ANGLE:
                        break;
                }
            }
            /// <summary>
            /// Method to get a parameter list for a component
            /// </summary>
            public List<IGH_Param> GetIGHParamList(bool param = false) {
                // A new `GH_AxisReference` component is built on every call, only so that its
                // input parameter list can be returned.
                GH_Component comp = new GH_AxisReference();
                List<IGH_Param> list = comp.Params.Input;
                return list;
            }
            /// <summary>
            /// Updates the list of selected items
            /// </summary>
            public bool SetupAxItem(AxisAppData appData) {
                //temporary list
                List<AxReference> geom_ref = new List<AxReference>();
                //variable to access AxisVM COM objects
                IAxisVMModel oModel = appData?.GetAxModel();
                // A null `appData` also ends up here through the null-conditional call. Nothing is
                // appended and false is returned.
                if (oModel == null) {
                    return false;
                }
                //main references structure
                IAxisVMReferences refs = oModel.References;
                // The COM collection is read with indices 1 through `Count` inclusive. An empty
                // model adds nothing but still returns true.
                int refLast = refs.Count;
                //for each directive in the model, take the necessary items and fill in structures
                for (int i = 1; i <= refLast; i++) {
                    // `GetItem` fills this structure through the `ref` argument.
                    RReference rref = new RReference();
                    //get directive from COM object
                    refs.GetItem(i, ref rref);
                    // The model index `i` is given to the constructor and is also stored as
                    // `axisid` below.
                    AxReference axref = new AxReference(i);
                    // The COM enum value is wrapped in `ENUM_ReferenceType`, which
                    // `DrawViewportWires` and the nodal support's visibility checks switch on.
                    axref.refType = new ENUM_ReferenceType(rref.ReferenceType);
                    RRefData refData = rref.ReferenceData;
                    RPoint3d rPoint;

                    //switch for reference types
                    switch (rref.ReferenceType) {
                        case EReferenceType.RT_POINT:
                            rPoint = refData.Point.P;
                            axref.P1 = new Point3d(rPoint.x, rPoint.y, rPoint.z);
                            break;
                        case EReferenceType.RT_VECTOR:
                            rPoint = refData.Vector.P1;
                            axref.P1 = new Point3d(rPoint.x, rPoint.y, rPoint.z);
                            rPoint = refData.Vector.P2;
                            axref.P2 = new Point3d(rPoint.x, rPoint.y, rPoint.z);
                            break;
                        case EReferenceType.RT_AXIS:
                            rPoint = refData.Axis.P1;
                            axref.P1 = new Point3d(rPoint.x, rPoint.y, rPoint.z);
                            rPoint = refData.Axis.P2;
                            axref.P2 = new Point3d(rPoint.x, rPoint.y, rPoint.z);
                            break;
                        case EReferenceType.RT_PLANE:
                            rPoint = refData.Plane.P1;
                            axref.P1 = new Point3d(rPoint.x, rPoint.y, rPoint.z);
                            rPoint = refData.Plane.P2;
                            axref.P2 = new Point3d(rPoint.x, rPoint.y, rPoint.z);
                            rPoint = refData.Plane.P3;
                            axref.P3 = new Point3d(rPoint.x, rPoint.y, rPoint.z);
                            break;
                        case EReferenceType.RT_ANGLE:
                            // An angle reference keeps only its `beta` value and no points.
                            axref.beta = refData.Beta.Beta;
                            break;
                        case EReferenceType.RT_NONE:
                            break;
                    }
                    axref.axisid = i;
                    geom_ref.Add(axref);
                }
                // The references are appended, so a second call adds the same model references
                // again.
                appData.references_sent.AddRange(geom_ref);
                return true;
            }
        }
        /// <summary>
        /// A rigid body is stored as one `AxisLine` that holds all of the body's curves together
        /// with their AxisVM node and line ids.
        /// </summary>
        public class AxRigidBody : IAXISVMItem {
            public AxisLine lines;
            /// <summary>
            /// `SetupAxItem` sets this to the body's 1-based model index. Otherwise it stays 0.
            /// </summary>
            public int axis_id = 0;
            #region Constructors
            public AxRigidBody(AxisLine lines) {
                this.lines = lines;
            }
            #endregion

            #region Default
            /// <summary>
            /// Gets the default value of the AxRigidBody parameter.
            /// </summary>
            public static AxRigidBody Default { get; } = new AxRigidBody(AxisLine.Default);
            /// <summary>
            /// Gets the associated select item type.
            /// </summary>
            public GHAxSelectItemType SelectItemType
            {
                get { return GHAxSelectItemType.sitRigidBody; }
            }
            #endregion

            /// <summary>
            /// Only `lines` is compared, so two bodies with equal lines but different `axis_id`
            /// values count as equal.
            /// </summary>
            public override bool Equals(object obj) {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                AxRigidBody other = (AxRigidBody)obj;
                bool eq = true; //lines
                eq = eq && ((lines != null && other.lines != null && lines.Equals(other.lines)) || (lines == null && other.lines == null));
                return eq;
            }
            /// <summary>
            /// A constant hash always agrees with `Equals`, whatever the line contents are.
            /// </summary>
            public override int GetHashCode() {
                return 1;
            }
            public AxRigidBody Clone() {
                // `lines` is copied through `AxisLine.Clone`, and the id is carried across.
                AxRigidBody axrb =  new AxRigidBody((AxisLine)lines.Clone());
                axrb.axis_id = axis_id;
                return axrb;
            }
            public override string ToString() {
                StringBuilder sb = new StringBuilder();
                // The header is singular for exactly one curve. Each curve then gets one line of
                // output.
                sb.Append(lines.line.Count == 1 ? "Line:\n" : "Lines:\n");

                for (int i = 0; i < lines.line.Count; i++) {
                    Curve crv = lines.line[i];
                    // Coordinates and length are rounded to 3 decimals. For example, a curve from
                    // (0,0,0) to (1.23456,0,0) prints end coordinates 1.235 and a length of 1.235
                    // m.
                    sb.Append(String.Format("Nodes: ({0},{1},{2}), ({3},{4},{5}), Length: {6} m \n", Math.Round(crv.PointAtStart.X, 3), Math.Round(crv.PointAtStart.Y, 3), Math.Round(crv.PointAtStart.Z, 3), Math.Round(crv.PointAtEnd.X, 3), Math.Round(crv.PointAtEnd.Y, 3), Math.Round(crv.PointAtEnd.Z, 3), Math.Round(crv.GetLength(), 3)));
                }
                return sb.ToString();
            }
            /// <summary>
            /// Method to get a parameter list for a component
            /// </summary>
            public List<IGH_Param> GetIGHParamList(bool param = false) {
                // A new `GH_RB` component is built on every call, only to return its input
                // parameters.
                GH_Component comp = new GH_RB();
                List<IGH_Param> list = comp.Params.Input;
                return list;
            }
            /// <summary>
            /// Populates the These are objects sent by the user button.
            /// The user pushes the "Send As" button and the program gathers the selected items.
            /// Objects are created and getting passed to each function of AXISInput to fill in the objects.
            /// The objects must be filled in order to forward them to the Grasshopper components.
            /// Each of these is saved separately to the appropriate list in Appdata.
            /// </summary>
            /// <param name="appData">Class that holds all necessary method-independent data.
            /// This object is being created and used throughout the method calls.</param>
            /// <returns>True or false, depending on success.</returns>
            public bool SetupAxItem(AxisAppData appData) {
                //temporary list
                List<AxRigidBody> geom_rb = new List<AxRigidBody>();
                //variable to access AxisVM COM objects
                IAxisVMModel oModel = appData?.GetAxModel();
                // A null `appData` or model stops the read with false, and no list is changed.
                if (oModel == null) {
                    return false;
                }
                //main structures
                IAxisVMNodes nodes = oModel.Nodes;
                IAxisVMLines ilines = oModel.Lines;
                IAxisVMRigidBodies irbs = oModel.RigidBodies;
                // Rigid bodies are read with 1-based indices 1 through `Count`.
                int rbLast = irbs.Count;
                //for each rigidbody in the model, take the necessary items and fill in structures
                for (int j = 1; j <= rbLast; j++) {
                    //temporary arrays to get bulk information from the COM object
                    Array rb_lineInfo = null;
                    // The COM bulk calls fill these arrays through `ref` and `out` arguments.
                    Array rb_lineIDs = null;
                    Array rb_uniqueIDsOfLines = null;
                    //bulk access all relevant information for lines in a rigidbody
                    irbs.GetLines(j, ref rb_lineIDs);
                    ilines.BulkGetUIDs(rb_lineIDs, ref rb_uniqueIDsOfLines);
                    ilines.BulkGetLineData(rb_lineIDs, out rb_lineInfo);
                    // A body with no line data is skipped completely. In that case
                    // `rigidbodies_sent` gets fewer entries than the model's count, and the later
                    // bodies still keep their own index `j`.
                    if (rb_lineInfo == null) {
                        continue;
                    }
                    //parse and convert temporary arrays to lists
                    //rb lines ids
                    List<int> list_rbl_id = new List<int>();
                    // The COM arrays are copied into typed lists so that they can be appended to
                    // the `AxisLine` id lists.
                    foreach (int item in rb_lineIDs) {
                        list_rbl_id.Add(item);
                    }
                    //unique ids of rb lines ids
                    List<int> list_rbl_uids = new List<int>();
                    foreach (int item in rb_uniqueIDsOfLines) {
                        list_rbl_uids.Add(item);
                    }
                    //rb line datas
                    List<RLineData> list_rbl_info = new List<RLineData>();
                    foreach (RLineData item in rb_lineInfo) {
                        list_rbl_info.Add(item);
                    }
                    //main structures to create the GH material
                    List<AxisLine> list_rb_line_GH = new List<AxisLine>();
                    List<int> list_rb_point_id_GH = new List<int>();
                    List<Curve> crvs = new List<Curve>();
                    int rb_lCount = 0;
                    //for each rigid body line get the points of the lines, convert them to rhino geom and advance the line info index
                    foreach (int rb_lID in rb_lineIDs) {
                        // `rb_lCount` walks `list_rbl_info` in step with `rb_lineIDs`, which pairs
                        // each line id with its data entry.
                        RLineData rbline = list_rbl_info[rb_lCount];
                        // Each line adds both of its node ids, so shared nodes repeat. For
                        // example, lines with nodes 1-2 and 2-3 give [1,2,2,3].
                        list_rb_point_id_GH.Add(rbline.NodeId1);
                        list_rb_point_id_GH.Add(rbline.NodeId2);
                        // The curve is built from the line data, with `appData.points_sent` and
                        // the model nodes passed to the converter as well.
                        var crv = Converter.ConvertRLineDataToRhinoGeom(appData.points_sent, nodes, rbline);
                        // A null curve is left out, so `crvs` can hold fewer entries than the line
                        // id lists.
                        if (crv != null) {
                            crvs.Add(crv);
                        }
                        rb_lCount++;
                    }
                    //get the unique ids for the gh material
                    Array rbpoint_uids = null;
                    // Node UIDs are fetched for the whole node id list at once and keep its order,
                    // including repeated nodes.
                    nodes.BulkGetUIDs(list_rb_point_id_GH.ToArray(), ref rbpoint_uids);
                    List<int> rb_uids_GH = new List<int>();
                    foreach (int item in rbpoint_uids) {
                        rb_uids_GH.Add(item);
                    }

                    //create the geometry record
                    AxisLine al = new AxisLine(crvs, null, null, new ENUM_LineType(ELineType.LT_SIMPLELINE), -1);
                    al.axisid_point.AddRange(list_rb_point_id_GH);
                    al.axisUID_point.AddRange(rb_uids_GH);
                    al.axisid_line.AddRange(list_rbl_id);
                    al.axisUID_line.AddRange(list_rbl_uids);
                    //. . .and add it to the list
                    appData.lines_sent.Add(al);

                    //create grasshopper specific class for the rb
                    AxRigidBody rb = new AxRigidBody(al);
                    // The 1-based model index of the body is kept for later matching.
                    rb.axis_id = j;

                    geom_rb.Add(rb);
                }
                //append the list of geom_rb to the appdata list that holds these structures
                appData.rigidbodies_sent.AddRange(geom_rb);
                return true;
            }
        }
        /// <summary>
        /// A nodal support has a point and can also be tied to a member, two surfaces, two domains
        /// and two references. Drawing and bounding boxes skip any part that is null or empty.
        /// </summary>
        public class AxisNodalSupport {
            public AxisPoint point = null;
            public AxisLine member = null;
            public AxisMesh surface1 = null;
            public AxisMesh surface2 = null;
            public AxisDomain domain1 = null;
            public AxisDomain domain2 = null;
            /// <summary>
            /// This is a reference type: `Equals` and `Clone` check it for null, and the
            /// two-argument constructor leaves it null.
            /// </summary>
            public ENUM_NodalSupportType supportType;
            public XYZXXYYZZ_SC springChars; //Structure jellemzők
            /// <summary>
            /// This is the reference paired with `referenceZ`. Both are drawn only when their type
            /// is neither none nor angle.
            /// </summary>
            public AxReference reference; //Referencia pont
            public AxReference referenceZ;
            /// <summary>
            /// These two values are shown by `ToString` only when the support type is a seismic
            /// isolator.
            /// </summary>
            public int isolatorCharID = 0;
            public double isolatorD2 = 0;
            /// <summary>
            /// `ToString` uses these values when any component is positive. A value of -1 in every
            /// component makes the support show by type instead.
            /// </summary>
            public XYZXXYYZZ stiffness;
            /// <summary>
            /// The first id is used as the hash code, and `Clone` copies this list.
            /// </summary>
            public List<int> axisid = new List<int>();

            #region Constructors
            /// <summary>
            /// Only the point and stiffness are set. All other object fields stay null.
            /// </summary>
            public AxisNodalSupport(AxisPoint point, XYZXXYYZZ stiffness) {
                this.point = point;
                this.stiffness = stiffness;
            }
            public AxisNodalSupport(AxisPoint point, AxisLine member, AxisMesh surf1, AxisMesh surf2, AxisDomain dom1, AxisDomain dom2, ENUM_NodalSupportType supportType, XYZXXYYZZ_SC springChars, AxReference refX, AxReference refZ, int isolatorCharID, double isolatorD2) {
                this.point = point;
                this.member = member;
                this.surface1 = surf1;
                this.surface2 = surf2;
                this.domain1 = dom1;
                this.domain2 = dom2;
                this.supportType = supportType;
                this.springChars = springChars;
                this.reference = refX;
                this.referenceZ = refZ;
                this.isolatorCharID = isolatorCharID;
                this.isolatorD2 = isolatorD2;
                // This constructor sets all six stiffness components to -1, so `ToString`
                // describes the support by its type and characteristics.
                this.stiffness = new XYZXXYYZZ(-1, -1, -1, -1, -1, -1);
            }
            public AxisNodalSupport(AxisPoint point, AxisLine member, AxisMesh surf1, AxisMesh surf2, AxisDomain dom1, AxisDomain dom2, ENUM_NodalSupportType supportType, XYZXXYYZZ_SC springChars, AxReference refX, AxReference refZ, int isolatorCharID, double isolatorD2, XYZXXYYZZ stiffness) {
                this.point = point;
                this.member = member;
                this.surface1 = surf1;
                this.surface2 = surf2;
                this.domain1 = dom1;
                this.domain2 = dom2;
                this.supportType = supportType;
                this.springChars = springChars;
                this.reference = refX;
                this.referenceZ = refZ;
                this.isolatorCharID = isolatorCharID;
                this.isolatorD2 = isolatorD2;
                this.stiffness = stiffness;
            }
            /// <summary>
            /// Every object field stays null here, including `stiffness`.
            /// </summary>
            public AxisNodalSupport() { }
            #endregion

            #region Default
            /// <summary>
            /// Gets the default value of the AxisNodalSupport parameter.
            /// </summary>
            public static AxisNodalSupport Default { get; } = new AxisNodalSupport(AxisPoint.Default, null, null, null, null, null, ENUM_NodalSupportType.Default, XYZXXYYZZ_SC.Default, null, null, 0, 0, new XYZXXYYZZ(-1, -1, -1, -1, -1, -1));
            #endregion

            #region boolean methods
            /// <summary>
            /// The hash is the first id, or 0 when there are no ids. `axisid` is not part of
            /// `Equals`.
            /// </summary>
            public override int GetHashCode() {
                return this.axisid.Count > 0 ? Convert.ToInt32(this.axisid[0]) : 0;
            }
            /// <summary>
            /// Each object field matches when both sides are null, or when both are set and
            /// `Equals` holds. The isolator values use exact equality, and `axisid` is not
            /// compared.
            /// </summary>
            public override bool Equals(object obj) {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                AxisNodalSupport other = (AxisNodalSupport)obj;
                bool eq = true; //point
                eq = eq && ((point == null && other.point == null) || (point != null && other.point != null && point.Equals(other.point)));
                //member
                eq = eq && ((member == null && other.member == null) || (member != null && other.member != null && member.Equals(other.member)));
                //surface1
                eq = eq && ((surface1 == null && other.surface1 == null) || (surface1 != null && other.surface1 != null && surface1.Equals(other.surface1)));
                //surface2
                eq = eq && ((surface2 == null && other.surface2 == null) || (surface2 != null && other.surface2 != null && surface2.Equals(other.surface2)));
                //domain1
                eq = eq && ((domain1 == null && other.domain1 == null) || (domain1 != null && other.domain1 != null && domain1.Equals(other.domain1)));
                //domain2
                eq = eq && ((domain2 == null && other.domain2 == null) || (domain2 != null && other.domain2 != null && domain2.Equals(other.domain2)));
                //supportType
                eq = eq && ((supportType == null && other.supportType == null) || (supportType != null && other.supportType != null && supportType.Equals(other.supportType)));
                //springChars
                eq = eq && ((springChars == null && other.springChars == null) || (springChars != null && other.springChars != null && springChars.Equals(other.springChars)));
                //reference
                eq = eq && ((reference == null && other.reference == null) || (reference != null && other.reference != null && reference.Equals(other.reference)));
                //referenceZ
                eq = eq && ((referenceZ == null && other.referenceZ == null) || (referenceZ != null && other.referenceZ != null && referenceZ.Equals(other.referenceZ)));
                //isolator id and d2
                eq = eq && ((isolatorCharID == other.isolatorCharID) && (isolatorD2 == other.isolatorD2));
                //stiffness
                eq = eq && ((stiffness == null && other.stiffness == null) || (stiffness != null && other.stiffness != null && stiffness.Equals(other.stiffness)));
                return eq;
            }
            #endregion

            public AxisNodalSupport Clone() {
                // Every optional part is deep-copied and a null part stays null. The point is
                // cloned without a null check.
                AxisNodalSupport c = new AxisNodalSupport(
                    (AxisPoint)this.point.Clone(),
                    this.member == null ? null : (AxisLine)this.member.Clone(),
                    this.surface1 == null ? null : (AxisMesh)this.surface1.Clone(),
                    this.surface2 == null ? null : (AxisMesh)this.surface2.Clone(),
                    this.domain1 == null ? null : (AxisDomain)this.domain1.Clone(),
                    this.domain2 == null ? null : (AxisDomain)this.domain2.Clone(),
                    this.supportType == null ? null : this.supportType.Clone(),
                    this.springChars == null ? null : this.springChars.Clone(),
                    this.reference == null ? null : this.reference.Clone(),
                    this.referenceZ == null ? null : this.referenceZ.Clone(),
                    this.isolatorCharID,
                    this.isolatorD2);
                // The copied list is independent, so changing the clone's ids leaves the
                // original's ids as they were.
                c.axisid = (this.axisid.Select(x => x).ToList()); //copies the id list
                // The twelve-argument constructor resets stiffness to -1 values, so the original
                // stiffness has to be cloned in after it.
                c.stiffness = this.stiffness.Clone();
                return c;
            }

            public override string ToString() {
                //spring is only defined by its stiffness
                if (this.stiffness.x > 0 || this.stiffness.y > 0 || this.stiffness.z > 0 || this.stiffness.xx > 0 || this.stiffness.yy > 0 || this.stiffness.zz > 0 || this.stiffness.zz > 0) {
                    // The values use one-decimal scientific notation with the invariant culture,
                    // so 15000 prints as 1.5E+004 whatever the user's locale.
                    return String.Format("{0}Resistances: {1}, {2}, {3}, {4}, {5}, {6}\n", this.point.ToString(), stiffness.x.ToString("E1", CultureInfo.InvariantCulture), stiffness.y.ToString("E1", CultureInfo.InvariantCulture), stiffness.z.ToString("E1", CultureInfo.InvariantCulture), stiffness.xx.ToString("E1", CultureInfo.InvariantCulture), stiffness.yy.ToString("E1", CultureInfo.InvariantCulture), stiffness.zz.ToString("E1", CultureInfo.InvariantCulture));
                }
                else {
                    StringBuilder s = new StringBuilder();
                    s.Append("Type: ").Append(supportType.ToString()).Append("\n");
                    s.Append(point.ToString());
                    // A seismic isolator shows its characteristic id and D2 value in place of the
                    // spring characteristics.
                    if (supportType.t == ENodalSupportType.NODALSUPPORT_SEISMIC_ISOLATOR) {
                        s.Append($"Isolator characteristic #").Append(this.isolatorCharID).Append("\n");
                        s.Append($"IsolatorD2: ").Append(this.isolatorD2).Append("\n");
                    }
                    else {
                        s.Append("Spring characteristics: ").Append(springChars.ToString());
                    }
                    
                    return s.ToString();
                }
            }

            #region viewport methods
            /// <summary>
            /// Makes it possible to adjust Rhino3d viewport clipping box if it needs to be done.
            /// </summary>
            public BoundingBox ClippingBox {
                // The box starts from the point and takes in each part under the same conditions
                // `DrawViewportWires` uses. This keeps the preview bounds matched to what is
                // actually drawn.
                get {
                    // With no point, the box is empty and none of the other parts count.
                    if (point == null)
                        return BoundingBox.Empty;
                    BoundingBox bb = this.point.ClippingBox;
                    if (member != null && member.line.Count > 0) bb.Union(member.ClippingBox);
                    if (surface1?.mesh != null) bb.Union(this.surface1.ClippingBox);
                    if (surface2?.mesh != null) bb.Union(this.surface2.ClippingBox);
                    if (domain1 != null && domain1.polyline.Count > 0) bb.Union(domain1.ClippingBox);
                    if (domain2 != null && domain2.polyline.Count > 0) bb.Union(domain2.ClippingBox);
                    // References of type none or angle draw nothing, so they are left out of the
                    // bounds.
                    if (reference != null && reference.refType.t != EReferenceType.RT_NONE && reference.refType.t != EReferenceType.RT_ANGLE) bb.Union(reference.ClippingBox);
                    if (referenceZ != null && referenceZ.refType.t != EReferenceType.RT_NONE && referenceZ.refType.t != EReferenceType.RT_ANGLE) bb.Union(referenceZ.ClippingBox);
                    return bb;
                }
            }
            /// <summary>
            /// Draws the components of the class for Rhino3d previews only.
            /// </summary>
            public void DrawViewportWires(GH_PreviewWireArgs args) {
                //if the whole object is empty
                if (point == null)
                    return;
                //Calling the methods of the objects that make up the support.
                point.DrawViewportWires(args);
                // Each part draws itself only when it exists and has geometry. The checks mirror
                // `ClippingBox`.
                if (member != null && member.line.Count > 0) member.DrawViewportWires(args);
                if (surface1?.mesh != null) surface1.DrawViewportWires(args);
                if (surface2?.mesh != null) surface2.DrawViewportWires(args);
                if (domain1 != null && domain1.polyline.Count > 0) domain1.DrawViewportWires(args);
                if (domain2 != null && domain2.polyline.Count > 0) domain2.DrawViewportWires(args);
                // References of type none or angle are skipped, because the reference draw method
                // has nothing to show for them.
                if (reference != null && reference.refType.t != EReferenceType.RT_NONE && reference.refType.t != EReferenceType.RT_ANGLE) reference.DrawViewportWires(args);
                if (referenceZ != null && referenceZ.refType.t != EReferenceType.RT_NONE && referenceZ.refType.t != EReferenceType.RT_ANGLE) referenceZ.DrawViewportWires(args);
            }
            #endregion
        }
        public partial class CrossSection : IAXISVMItem {
            public const double xOffset = 100;
            public const double yOffset = 0;
            public string csShape = "";
            public string csName = "";
            public string tableFileName = "";
            /// <summary>
            /// Both ids start at -100 and are copied by `Clone`. `Equals` ignores them.
            /// </summary>
            public int axisUID = -100;
            public int axisID = -100;
            /// <summary>
            /// This starts as the shared default drawn section. `Clone` also puts that default in
            /// place of a null.
            /// </summary>
            public AxCrossSectionDrawn crs_draw = AxCrossSectionDrawn.Default;
            public ParametricCS crs_param = null;
            /// <summary>
            /// Only the parametric constructor sets this to true. `ToString` then prints a plain
            /// name line instead of looking up the catalog.
            /// </summary>
            public bool sendAsParametric = false;
            public AxisVM.AxisVMPolygon2dList csPolygons = null; //polygons can only be filled in with the open method
            #region preview vars
            public List<Point3d> polygonPoints = new List<Point3d>();
            public List<PolyCurve> pcList = new List<PolyCurve>();
            public List<GH_CustomPreviewItem> ghPreviewItems = new List<GH_CustomPreviewItem>();
            public BoundingBox boundingBox = new BoundingBox();
            public double csMinX = 0;
            #endregion

            #region constructors
            public CrossSection(AxCrossSectionDrawn crs_draw) {
                this.crs_draw = crs_draw;
            }
            /// <summary>
            /// The shape text comes from the parametric shape's `ToString`, and `tableFileName`
            /// stays empty.
            /// </summary>
            public CrossSection(string csName, ParametricCS crs_param) {
                this.csName = csName;
                this.csShape = crs_param.Shape.ToString();
                this.crs_param = crs_param;
                this.sendAsParametric = true;
            }
            /// <summary>
            /// This is a catalog section given by shape, table file and name. The drawn shape keeps
            /// its default.
            /// </summary>
            public CrossSection(string csShape, string tableFileName, string csName) {
                this.csShape = csShape;
                this.csName = csName;
                this.tableFileName = tableFileName;
            }
            /// <summary>
            /// Chaining with empty strings keeps every string field non-null, which `Equals`
            /// depends on when it calls `csName.Equals`.
            /// </summary>
            public CrossSection()
                : this("", "", "")
            { }
            #endregion
            #region Default
            /// <summary>
            /// Gets the default value of the CrossSection parameter.
            /// </summary>
            public static CrossSection Default { get; } = new CrossSection();
            /// <summary>
            /// Gets the associated select item type.
            /// </summary>
            public GHAxSelectItemType SelectItemType
            {
                get { return GHAxSelectItemType.sitCrossSection; }
            }
            #endregion
            /// <summary>
            /// Names, shape, table, drawn geometry, parametric values and the parametric flag must
            /// all match. `axisID` and `axisUID` are ignored.
            /// </summary>
            public override bool Equals(object obj) {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                CrossSection other = (CrossSection)obj;

                return this.csName.Equals(other.csName)
                    && this.csShape.Equals(other.csShape)
                    && this.tableFileName.Equals(other.tableFileName)
                    && ((this.crs_draw != null && this.crs_draw.Equals(other.crs_draw)) || this.crs_draw == null && other.crs_draw == null)
                    && ((this.crs_param == null && other.crs_param == null) || (this.crs_param != null && this.crs_param.Equals(other.crs_param)))
                    && this.sendAsParametric == other.sendAsParametric;
            }
            /// <summary>
            /// A constant hash always agrees with `Equals`.
            /// </summary>
            public override int GetHashCode() {
                return 1;
            }
            public CrossSection Clone() {
                // The string fields are copied into new instances through `string.Copy`.
                CrossSection clone = new CrossSection(string.Copy(this.csShape), string.Copy(this.tableFileName), string.Copy(this.csName));
                // A null drawn shape becomes the shared default, so a clone always has a drawn
                // shape.
                clone.crs_draw = this.crs_draw != null ? this.crs_draw.Clone() : AxCrossSectionDrawn.Default;
                clone.crs_param = this.crs_param != null ? this.crs_param.Clone() : null;
                clone.sendAsParametric = this.sendAsParametric;
                clone.axisID = this.axisID;
                clone.axisUID = this.axisUID;
                return clone;
            }
            public override string ToString() {
                // Drawn polylines take priority over every other description.
                if (crs_draw.polylines.Count > 0)
                    return crs_draw.ToString();
                else if (this.csShape == "" || this.csShape == null)
                    return "Empty AXISVM Cross-Section parameter.";
                else {
                    StringBuilder sb = new StringBuilder();
                    // A catalog lookup is used only for non-parametric sections, and only once the
                    // catalog dictionary has been filled.
                    if (!sendAsParametric && AxCatalogTools.CSTreeViewAndDictFilled) {
                        if (AxCatalogTools.csNameDict.ContainsKey(csName)) {
                            var valueList = AxCatalogTools.csNameDict[csName];
                            // Several tables can hold the same section name, so the entry whose
                            // table file matches this section is chosen to supply the table name.
                            var valueInd = valueList.Find(x => x.tableFileName == tableFileName);
                            var tableName = valueInd.tablePrgName;
                            sb.Append(string.Format("{0} / {1} / {2}\n", CamelCaseStringTools.GetWordWithoutPrefix(csShape), tableName, csName));
                        } else {
                            // A name that is not in the catalog dictionary is printed without a
                            // table part.
                            sb.Append(string.Format("{0} / {1}\n", CamelCaseStringTools.GetWordWithoutPrefix(csShape), csName));
                        }
                    } else
                        sb.Append("Name: ").Append(csName).Append(" \n");
                    // The parameter listing is added only when parametric values exist.
                    if( crs_param != null && crs_param.CSParameterList.Count != 0)
                        sb.Append(crs_param.ToString());
                    return sb.ToString();
                }
            }
            public void FillParamsFromDatabase(ECrossSectionShapeEx shape, AxisVMCrossSection selectedCS) {
                // If no template exists for the shape, `crs_param` is left unchanged.
                ParametricCS _crs_param = ParametricCSHandler.GetByShape(shape);
                if (_crs_param != null) {
                    // A fresh instance is filled, so the template returned by the handler is not
                    // changed by the reads below.
                    this.crs_param = _crs_param.CreateNewInstance();
                    foreach (CSParameter param in this.crs_param.CSParameterList) {
                        param.GetValueFromDatabase(selectedCS);
                        // Each value read from the database is rounded to 3 decimals, for example
                        // 0.12345 becomes 0.123.
                        param.DoubleValue = Math.Round(param.DoubleValue, 3);
                    }
                }
            }
            public event EventHandler PolygonsGotFromDatabase;
            /// <summary>
            /// Notifies the Form_CrossSectionParams that it can use the texts and images stored in this class to draw cross-section geometry.
            /// </summary>
            protected virtual void OnPolygonsGotFromDatabase() {
                // The null-conditional call raises the event only when there is at least one
                // subscriber.
                PolygonsGotFromDatabase?.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
