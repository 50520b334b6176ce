/*
 * Translates Grasshopper-side geometry and element wrappers into AxisVM objects, adds them to the
 * open model, and returns cloned records that carry the ids AxisVM assigned. The geometry helpers
 * turn Rhino polylines and curves into Lines3d collections, and the point converters move
 * coordinates between Rhino Point3d and AxisVM RPoint3d. The Draw methods mostly follow one
 * pattern: build the AxisVM record, call Add on the component's matching collection field, store
 * the returned id on the wrapper's Value, and report non-positive results through AddError with a
 * code looked up by Converter.GetErrorEnumMember. GetDiaphragms and GetRigidBodies split one
 * diaphragm list into the inputs for DrawDiaphragms and DrawRigidBodies, which, like
 * DrawEdgeConnections, read the AxisVM line and domain ids already held by the wrappers. Mesh
 * generation also appends to the shared errorList and changes the node, line and domain selection
 * in the model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AxisVM;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Math = System.Math;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V6p2 : AxGH_Component
    {
        /// <summary>
        /// Converts a Polyline to an Axisvm Lines3d object instance.
        /// </summary>
        /// <param name="polyline">The Polyline to be converted to Lines3d.</param>
        /// <returns>A Lines3d object instance.</returns>
        private AxisVMLines3d PolylineToAxisVMLines3d(Polyline polyline)
        {
            // A fresh Lines3d comes from the component's object creator, and each polyline segment
            // becomes one straight record, so a closed square with 5 vertices yields 4 lines.
            AxisVMLines3d lines3d = axObjectCreator.NewLines3d();
            Line[] segments = polyline.GetSegments();
            foreach(Line line in segments)
            {
                RPoint3d p1 = new RPoint3d() { x = line.FromX, y = line.FromY, z = line.FromZ };
                RPoint3d p2 = new RPoint3d() { x = line.ToX, y = line.ToY, z = line.ToZ };

                RLine3d rLine3d = new RLine3d();
                rLine3d.LineType = ELine3dType.l3dLINE;
                rLine3d.P1 = p1;
                rLine3d.P2 = p2;

                // The record is passed by ref to Add, and a new RLine3d is built on each pass, so
                // no field carries over from one segment to the next.
                lines3d.Add(ref rLine3d);
            }
            return lines3d;
        }

        /// <summary>
        /// Converts a List of Curves to an Axisvm Lines3d object instance.
        /// </summary>
        /// <param name="polycurve">The Curves to be converted to Lines3d.</param>
        /// <returns>A Lines3d object instance.</returns>
        private AxisVMLines3d CurveListToAxisVMLines3d(List<Curve> polycurve)
        {
            // Each curve becomes exactly one record spanning its start and end points. A curve
            // that is neither linear nor an arc or circle, such as a spline, is reduced to its
            // endpoints, and its LineType is left as the new record holds it.
            AxisVMLines3d lines3d = axObjectCreator.NewLines3d();
            foreach(Curve curve in polycurve)
            {
                RPoint3d p1 = new RPoint3d() { x = curve.PointAtStart.X, y = curve.PointAtStart.Y, z = curve.PointAtStart.Z };
                RPoint3d p2 = new RPoint3d() { x = curve.PointAtEnd.X, y = curve.PointAtEnd.Y, z = curve.PointAtEnd.Z };

                RLine3d rLine3d = new RLine3d();
                rLine3d.P1 = p1;
                rLine3d.P2 = p2;

                if(curve.IsLinear())
                {
                    rLine3d.LineType = ELine3dType.l3dLINE;
                }
                else if(curve.IsArc() || curve.IsCircle())
                {
                    // Circles take this branch too; for a closed circle the start and end
                    // coincide, so the center and normal from TryGetArc carry the geometry. If
                    // TryGetArc fails, the record stays typed as an arc without a center or
                    // normal.
                    rLine3d.LineType = ELine3dType.l3dARC;
                    Arc arc;
                    if(curve.TryGetArc(out arc))
                    {
                        //Arc center
                        rLine3d.ArcCenter.x = arc.Center.X;
                        rLine3d.ArcCenter.y = arc.Center.Y;
                        rLine3d.ArcCenter.z = arc.Center.Z;

                        //Arc Normal
                        rLine3d.NormVect.x = arc.Plane.Normal.X;
                        rLine3d.NormVect.y = arc.Plane.Normal.Y;
                        rLine3d.NormVect.z = arc.Plane.Normal.Z;

                        //Arc orientation
                        //ArcOrientation Enum is a bit confusing as AvisVM TS_Forward is clock wise whereas TS_Reverse is counter clockwise.

                        //Found logic for this code here: https://stackoverflow.com/questions/20030089/detect-counter-clockwise-or-clock-wise-winding-of-a-planar-arc/20049084#20049084
                        double angle = Vector3d.VectorAngle(arc.Plane.ZAxis, arc.Plane.Normal);
                        // The angle between the arc plane's Z axis and its normal picks the
                        // orientation. ArcOrientation is set only when the angle matches one of
                        // the two compared values within 0.00001; otherwise the record keeps its
                        // initial value.
                        if(Rhino.RhinoMath.EpsilonEquals(angle, 180, 0.00001)) rLine3d.ArcOrientation = EArcAngleOrientation.EAAO_CLOCK;
                        if(Rhino.RhinoMath.EpsilonEquals(angle, 0, 0.00001)) rLine3d.ArcOrientation = EArcAngleOrientation.EAAO_COUNTERCLOCK;
                    }
                }

                lines3d.Add(ref rLine3d);
            }

            return lines3d;
        }

        /// <summary>
        /// Draws a Mesh based on AxisVM Members and Domains.
        /// </summary>
        /// <param name="meshSettings"></param>
        /// <returns></returns>
        public List<Structs.AxMeshSettings> DrawMeshOnMembersDomains(List<AxMeshSettings> meshSettings)
        {
            // The result holds a clone of every setting that was meshed. An empty input returns it
            // empty, without touching the model selection.
            List<Structs.AxMeshSettings> meshObjectList = new List<Structs.AxMeshSettings>();
            if(meshSettings.Count == 0) return meshObjectList;

            List<Structs.AxMeshSettings> axMeshSettings = new List<Structs.AxMeshSettings>();

            // Null wrappers are dropped. Member settings run first, in input order, followed by
            // domain settings sorted by ascending elementSize; for example, domains with sizes
            // 0.5, 0.2 and 1.0 are meshed in the order 0.2, 0.5, 1.0.
            List<Structs.AxMeshSettings> membersSettings = meshSettings.Where(x => x != null && x.Value.Type == ItemType.member).Select(x => x.Value).ToList();
            axMeshSettings.AddRange(membersSettings);

            // Domain items are cast to AxDomainMeshSettings to reach elementSize and, later, the
            // error UID lists.
            List<AxDomainMeshSettings> domainSettings = meshSettings.Where(x => x != null && x.Value.Type == ItemType.domain).Select(x => (AxDomainMeshSettings)x.Value).ToList();
            axMeshSettings.AddRange(domainSettings.OrderBy(x => x.elementSize));

            //Create point list in case Error Points/Lines need to selected
            List<int> error_node_UIDList = new List<int>();
            List<int> error_line_UIDList = new List<int>();
            // This stays true unless some domain that reported errors has selectErrorPointsLines
            // off. A single such domain turns selection off for the whole run, and everything is
            // then deselected instead.
            bool selectPoint = true;

            foreach(Structs.AxMeshSettings axMeshSetting in axMeshSettings)
            {
                // Settings with startMeshing false are neither meshed nor returned.
                if(axMeshSetting.startMeshing)
                {
                    // GenerateMesh fills ErrorList on this setting, and the clone is taken
                    // afterwards, so it carries the mesh outcome, including any errors.
                    axMeshSetting.GenerateMesh(axModel);
                    meshObjectList.Add(axMeshSetting.Clone());
                    if(axMeshSetting.ErrorList.Count > 0)
                    {
                        foreach(Structs.AXISVMError errorItem in axMeshSetting.ErrorList)
                        {
                            // Null entries are skipped, and each error is cloned into the
                            // component's shared errorList.
                            if(errorItem != null) errorList.Add(new AXISVMError() { Value = errorItem.Clone() });
                        }

                        if(axMeshSetting.Type == ItemType.domain)
                        {
                            AxDomainMeshSettings axDomainMeshSettings = axMeshSetting as AxDomainMeshSettings;
                            // Only domain settings contribute node and line UIDs for highlighting;
                            // member errors are logged but select nothing.
                            error_node_UIDList.AddRange(axDomainMeshSettings.errorPointUIDList.ToList());
                            error_line_UIDList.AddRange(axDomainMeshSettings.errorLineUIDList.ToList());
                            if(!axDomainMeshSettings.selectErrorPointsLines) selectPoint = axDomainMeshSettings.selectErrorPointsLines;
                        }
                    }
                }
            }

            if(selectPoint)
            {
                foreach(int pointUID in error_node_UIDList)
                {
                    // Each UID is mapped to its current index before selecting, and the model is
                    // refreshed after every single selection.
                    int nodeId = axNodes.get_IndexOfUID(pointUID);
                    axNodes.set_Selected(nodeId, ELongBoolean.lbTrue);
                    axModel.Refresh();
                }

                foreach(int lineUID in error_line_UIDList)
                {
                    int lineId = axLines.get_IndexOfUID(lineUID);
                    axLines.set_Selected(lineId, ELongBoolean.lbTrue);
                    axModel.Refresh();
                }
            }
            else
            {
                //Deselect all points, Lines and Domains
                axNodes.SelectAll(ELongBoolean.lbFalse);
                axLines.SelectAll(ELongBoolean.lbFalse);
                axDomains.SelectAllOthers(ELongBoolean.lbFalse);
                axDomains.SelectAllSlabs(ELongBoolean.lbFalse);
                axDomains.SelectAllWalls(ELongBoolean.lbFalse);
                axModel.Refresh();
            }

            return meshObjectList;
        }

        /// <summary>
        /// Filters out DiaphragmObjects to get Standard Diaphragms only.
        /// </summary>
        /// <param name="diaphragms">List of AxDiaphragm to be filtered.</param>
        /// <returns>List of AxDiaphragm containing only standard diaphragms</returns>
        public List<AxDiaphragm> GetDiaphragms(List<AxDiaphragm> diaphragms)
        {
            // Keeps the wrappers whose isRigidBody is false, unchanged and in input order.
            // GetRigidBodies takes the complement of the same list.
            List<AxDiaphragm> axDiaphragms = new List<AxDiaphragm>();
            foreach(AxDiaphragm diaphragm in diaphragms)
            {
                if(!diaphragm.Value.isRigidBody)
                {
                    axDiaphragms.Add(diaphragm);
                }
            }
            return axDiaphragms;
        }

        /// <summary>
        /// Filters out DiaphragmObjects to get Rigid Bodies only.
        /// </summary>
        /// <param name="diaphragms">List of AxDiaphragm to be filtered.</param>
        /// <returns>List of AxRigidBodies containing only standard rigid bodies</returns>
        public List<AxRigidBody> GetRigidBodies(List<AxDiaphragm> diaphragms)
        {
            List<AxRigidBody> rigidBodies = new List<AxRigidBody>();
            foreach(AxDiaphragm diaphragm in diaphragms)
            {
                if(diaphragm.Value.isRigidBody)
                {
                    // Only the lines carry over into the new AxRigidBody; no other field of the
                    // diaphragm is used.
                    rigidBodies.Add(new AxRigidBody(diaphragm.Value.lines));
                }
            }
            return rigidBodies;
        }

        /// <summary>
        /// Creates Rigid Bodies in the AxisVM Model.
        /// </summary>
        /// <param name="rbs"></param>
        /// <returns></returns>
        public List<Structs.AxRigidBody> DrawRigidBodies(List<AxRigidBody> rbs)
        {
            List<Structs.AxRigidBody> axRigidBodies = new List<Structs.AxRigidBody>();

            foreach(AxRigidBody rb in rbs)
            {
                // The AxisVM line ids held by the wrapper are copied into a plain int array for
                // Add.
                List<int> new_list = new List<int>();
                foreach(int i in rb.Value.lines.axisid_line)
                {
                    new_list.Add(i);
                }

                // A positive return is the new rigid body's id. Zero or a negative value is mapped
                // to an ERigidBodiesError member and logged, and the body is still cloned into the
                // result carrying that value as axis_id.
                rb.Value.axis_id = this.axRigidBodies.Add(new_list.ToArray());
                if(!(rb.Value.axis_id > 0))
                    AddError(Converter.GetErrorEnumMember<ERigidBodiesError>(rb.Value.axis_id), "Rigid Element", "Rigid Elements have not been sent.");

                axRigidBodies.Add(rb.Value.Clone());
            }

            return axRigidBodies;
        }

        /// <summary>
        /// Creates Diaphragms in the AxisVM Model.
        /// </summary>
        /// <param name="diaphragms"></param>
        /// <returns></returns>
        public List<Structs.AxDiaphragm> DrawDiaphragms(List<AxDiaphragm> diaphragms)
        {
            List<Structs.AxDiaphragm> new_diaph_list = new List<Structs.AxDiaphragm>();

            foreach(AxDiaphragm aphrd in diaphragms)
            {
                List<int> new_list = new List<int>();
                foreach(int i in aphrd.Value.lines.axisid_line)
                {
                    new_list.Add(i);
                }

                // The degree-of-freedom enum is passed as its integer value together with the line
                // ids. The same positive-id check as for rigid bodies follows, and failed
                // diaphragms are still returned.
                aphrd.Value.axis_id = axDiaphragms.Add((int)aphrd.Value.degreeOfFreedom.t, new_list.ToArray());
                if(!(aphrd.Value.axis_id > 0))
                    AddError(Converter.GetErrorEnumMember<EDiaphragmError>(aphrd.Value.axis_id), "Diaphragm", "Diaphragm(s) have not been sent.");

                new_diaph_list.Add(aphrd.Value.Clone());
            }

            return new_diaph_list;
        }

        /// <summary>
        /// Creates Edge Connections in the AxisVM Model.
        /// </summary>
        /// <param name="edgeconnections"></param>
        /// <returns></returns>
        public List<Structs.AxEdgeConnection> DrawEdgeConnections(List<AxEdgeConnection> edgeconnections)
        {
            List<Structs.AxEdgeConnection> new_edge_connection_list = new List<Structs.AxEdgeConnection>();
            foreach(AxEdgeConnection edgeconnection in edgeconnections)
            {
                REdgeConnectionRec _edgeconnection = new REdgeConnectionRec();
                RStiffnesses _stiffnesses = new RStiffnesses();
                RResistances _resistances = new RResistances();

                // A connection whose line has no AxisVM id is skipped and left out of the result.
                if(edgeconnection.Value.line.axisid_line.Count == 0) continue;

                // Only the first line id and the first domain id are used, so a wrapper spanning
                // several lines yields a single connection.
                _edgeconnection.LineId = edgeconnection.Value.line.axisid_line[0];
                _edgeconnection.DomainId = edgeconnection.Value.domain.axisid_domain[0];

                // Stiffnesses and resistances are copied component by component, all six of x, y,
                // z, xx, yy and zz each, into fresh AxisVM records.
                _stiffnesses.x = edgeconnection.Value.stiffnesses.x;
                _stiffnesses.y = edgeconnection.Value.stiffnesses.y;
                _stiffnesses.z = edgeconnection.Value.stiffnesses.z;
                _stiffnesses.xx = edgeconnection.Value.stiffnesses.xx;
                _stiffnesses.yy = edgeconnection.Value.stiffnesses.yy;
                _stiffnesses.zz = edgeconnection.Value.stiffnesses.zz;

                _edgeconnection.Stiffnesses = _stiffnesses;

                _resistances.x = edgeconnection.Value.resistances.x;
                _resistances.y = edgeconnection.Value.resistances.y;
                _resistances.z = edgeconnection.Value.resistances.z;
                _resistances.xx = edgeconnection.Value.resistances.xx;
                _resistances.yy = edgeconnection.Value.resistances.yy;
                _resistances.zz = edgeconnection.Value.resistances.zz;

                _edgeconnection.Resistances = _resistances;

                // A positive return becomes the connection's id; any other value is logged as an
                // EEdgeConnectionError, and the clone is still returned.
                edgeconnection.Value.axis_id = axEdgeConnections.Add(ref _edgeconnection);
                if(!(edgeconnection.Value.axis_id > 0))
                    AddError(Converter.GetErrorEnumMember<EEdgeConnectionError>(edgeconnection.Value.axis_id), "Edge Connection", "Edge Connection(s) have not been set.");

                new_edge_connection_list.Add(edgeconnection.Value.Clone());
            }

            return new_edge_connection_list;
        }

        /// <summary>
        /// Creates Referneces in the AxisVM Model.
        /// </summary>
        /// <param name="references"></param>
        /// <returns></returns>
        public List<Structs.AxReference> DrawReferences(List<AxReference> references)
        {
            // Each non-null reference appears in the result once, in input order, and null entries
            // are dropped.
            List<Structs.AxReference> new_reference_list = new List<Structs.AxReference>();
            foreach(AxReference reference in references)
            {
                if(reference == null)
                {
                    // do nothing
                }
                else if(reference.Value.axisid <= 0 && reference.Value.refType.t == EReferenceType.RT_NONE)
                {
                    // A reference with neither an id nor a type has nothing to send or read, so it
                    // passes through unchanged.
                    new_reference_list.Add(reference.Value.Clone());
                }
                else
                {
                    // The record starts with the wrapper's type. In the read branch, GetItem
                    // replaces it with the type stored in the model.
                    RReference _reference = new RReference();
                    _reference.ReferenceType = reference.Value.refType.t;
                    RRefData _data = new RRefData();
                    // An existing id with type RT_NONE means read back: the stored reference
                    // supplies the wrapper's type and its points or angle. Any reference whose
                    // type is not RT_NONE goes to the else branch and is added as a new model
                    // reference, even if it already has an id.
                    if(reference.Value.axisid > 0 && reference.Value.refType.t == EReferenceType.RT_NONE)
                    {
                        axReferences.GetItem(reference.Value.axisid, ref _reference);
                        _data = _reference.ReferenceData;

                        // update reftype parent class
                        reference.Value.refType.t = _reference.ReferenceType;

                        // Each type fills only its own fields: a point sets P1, a vector or an
                        // axis sets P1 and P2, a plane sets P1 to P3, and an angle sets beta.
                        switch(_reference.ReferenceType)
                        {
                            case EReferenceType.RT_POINT:
                                {
                                    reference.Value.P1 = RPoint3dToPoint3d(_data.Point.P);
                                }
                                break;
                            case EReferenceType.RT_VECTOR:
                                {
                                    reference.Value.P1 = RPoint3dToPoint3d(_data.Vector.P1);
                                    reference.Value.P2 = RPoint3dToPoint3d(_data.Vector.P2);
                                }
                                break;
                            case EReferenceType.RT_AXIS:
                                {
                                    reference.Value.P1 = RPoint3dToPoint3d(_data.Axis.P1);
                                    reference.Value.P2 = RPoint3dToPoint3d(_data.Axis.P2);
                                }
                                break;
                            case EReferenceType.RT_PLANE:
                                {
                                    reference.Value.P1 = RPoint3dToPoint3d(_data.Plane.P1);
                                    reference.Value.P2 = RPoint3dToPoint3d(_data.Plane.P2);
                                    reference.Value.P3 = RPoint3dToPoint3d(_data.Plane.P3);
                                }
                                break;
                            case EReferenceType.RT_ANGLE:
                                {
                                    reference.Value.beta = _data.Beta.Beta;
                                }
                                break;
                            case EReferenceType.RT_NONE:
                                break;
                            default:
                                break;
                        }
                        new_reference_list.Add(reference.Value.Clone());
                    }
                    else
                    {
                        // set up reference type & data
                        if(_reference.ReferenceType == EReferenceType.RT_ANGLE)
                        {
                            // Only the data member that matches the type is filled; the others
                            // stay at their defaults in the fresh RRefData.
                            RRefBeta refBeta = new RRefBeta() { Beta = reference.Value.beta };
                            _data.Beta = refBeta;
                        }

                        if(_reference.ReferenceType == EReferenceType.RT_POINT)
                        {
                            RRefPoint refPoint = new RRefPoint() { P = Point3dToRPoint3d(reference.Value.P1) };
                            _data.Point = refPoint;
                        }

                        if(_reference.ReferenceType == EReferenceType.RT_VECTOR)
                        {
                            RRefVector refVector = new RRefVector() { P1 = Point3dToRPoint3d(reference.Value.P1), P2 = Point3dToRPoint3d(reference.Value.P2) };
                            _data.Vector = refVector;
                        }

                        if(_reference.ReferenceType == EReferenceType.RT_AXIS)
                        {
                            RRefAxis refAxis = new RRefAxis() { P1 = Point3dToRPoint3d(reference.Value.P1), P2 = Point3dToRPoint3d(reference.Value.P2) };
                            _data.Axis = refAxis;
                        }

                        if(_reference.ReferenceType == EReferenceType.RT_PLANE)
                        {
                            RRefPlane refPlane = new RRefPlane() { P1 = Point3dToRPoint3d(reference.Value.P1), P2 = Point3dToRPoint3d(reference.Value.P2), P3 = Point3dToRPoint3d(reference.Value.P3) };
                            _data.Plane = refPlane;
                        }

                        _reference.ReferenceData = _data;

                        // On success, the new id is written back to the wrapper, so the returned
                        // clone carries it. On failure, the code is mapped to an EGeneralError
                        // member, and axisid keeps its previous value.
                        int ret = axReferences.Add(ref _reference);
                        if(!(ret > 0))
                        {
                            AddError(Converter.GetErrorEnumMember<EGeneralError>(ret), "Reference", "Reference(s) have not been created.");
                        }
                        else
                        {
                            reference.Value.axisid = ret;
                        }

                        new_reference_list.Add(reference.Value.Clone());
                    }
                }
            }
            return new_reference_list;
        }

        /// <summary>
        /// Creates Storeys in the AxisVM Model.
        /// </summary>
        /// <param name="storeys"></param>
        /// <returns></returns>
        public List<Structs.AxStorey> DrawStoreys(List<AxStorey> storeys)
        {
            List<Structs.AxStorey> new_storey_list = new List<Structs.AxStorey>();

            double originalbase = storeys.Count > 0 ? storeys[0].Value.z : 0;

            foreach(AxStorey storey in storeys)
            {
                // Create on the storey wrapper adds it to the shared axStoreys collection and
                // returns either its id or a negative error code. Zero counts as success here,
                // unlike in the other Draw methods, and failed storeys are left out of the result.
                int storeyid = storey.Value.Create(this.axStoreys);
                if(storeyid < 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(storeyid), "Storey", string.Format("Storey(s) called {0} has not been created.", storey.Value.name));
                else
                {
                    storey.Value.axisid = storeyid;
                    new_storey_list.Add(storey.Value.Clone());
                }
            }

            // Once all storeys exist, any that hold no elements are deleted, and the count is
            // reported through AddError with a null code, as a note rather than a failure.
            bool hasEmptyStorey = axStoreys.HasEmptyStorey == ELongBoolean.lbTrue ? true : false;

            if(hasEmptyStorey)
            {
                int numStoreyDeleted = axStoreys.DeleteEmptyStoreys();
                AddError(null, "Storey", string.Format("Note: {0} empty storeys have been deleted from the model.", numStoreyDeleted));
            }

            return new_storey_list;
        }

        /// <summary>
        /// Converts a Rhino Point3d object to an AxisVM RpPoint3d object.
        /// Both points are spatial with doubles representing x, y, and z coordinates.
        /// </summary>
        /// <param name="point">Rhino Point3d object.</param>
        /// <returns>RPoint3d object.</returns>
        public RPoint3d Point3dToRPoint3d(Point3d point)
        {
            // Copies the coordinates field by field; DrawReferences uses it to fill the points of
            // new references.
            RPoint3d _point = new RPoint3d();
            _point.x = point.X;
            _point.y = point.Y;
            _point.z = point.Z;
            return _point;
        }

        /// <summary>
        /// Converts an AxisVM RpPoint3d object to a Rhino Point3d object.
        /// Both points are spatial with doubles representing x, y, and z coordinates.
        /// </summary>
        /// <param name="point">RPoint3d object.</param>
        /// <returns>Rhino Point3d object.</returns>
        public Point3d RPoint3dToPoint3d(RPoint3d point)
        {
            // The inverse of Point3dToRPoint3d, used when reading reference points back from the
            // model.
            Point3d _point = new Point3d();
            _point.X = point.x;
            _point.Y = point.y;
            _point.Z = point.z;
            return _point;
        }
    }
}
