/*
 * Converts Rhino geometry into AxisVM line records and pushes structural items into the open
 * AxisVM model through the component's shared collections (axModel, axNodes, axLines, axDomains,
 * axRigidBodies, axDiaphragms, axEdgeConnections, axReferences, axStoreys). Most Draw methods walk
 * their input list, call the matching AxisVM Add or Create, store the returned id back on the
 * item's Value, report failure codes through AddError into the shared error list, and return
 * clones of the items they handled. GetDiaphragms and GetRigidBodies split one diaphragm list by
 * its isRigidBody flag, and GetRigidBodies produces the list that DrawRigidBodies takes.
 * Diaphragms, rigid bodies and edge connections refer to lines by the ids already held in their
 * axisid_line lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Rhino.Geometry;

using AxisVM;
using Rhino;
using Grasshopper.Kernel.Parameters;
using static GrassHopperToAxisVM.Structs;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V7p2 : AxGH_Component
    {
        #region Complex structures methods

        /// <summary>
        /// Produces one straight AxisVM line per polyline segment, in the polyline's order, with
        /// each segment's start as P1 and its end as P2.
        /// </summary>
        AxisVMLines3d PolylineToAxisVMLines3d(Polyline polyline)
        {
            // The empty collection comes from axObjectCreator, which the rest of the component
            // also uses to create AxisVM objects.
            AxisVMLines3d axLines3d = axObjectCreator.NewLines3d();
            Line[] lineArray = polyline.GetSegments();
            foreach (var lineSegment in lineArray)
            {
                RPoint3d rPoint3DFrom = new RPoint3d()
                {
                    x = lineSegment.FromX,
                    y = lineSegment.FromY,
                    z = lineSegment.FromZ
                };
                RPoint3d rPoint3DTo = new RPoint3d()
                {
                    x = lineSegment.ToX,
                    y = lineSegment.ToY,
                    z = lineSegment.ToZ
                };
                RLine3d rline3d = new RLine3d()
                {
                    LineType = ELine3dType.l3dLINE,
                    P1 = rPoint3DFrom,
                    P2 = rPoint3DTo
                };
                axLines3d.Add(ref rline3d);
            }
            return axLines3d;
        }

        /// <summary>
        /// Each curve is reduced to its end points plus, for arcs and circles, a centre and normal.
        /// Linear curves become straight lines, arcs and circles become arc records, and every
        /// other curve is skipped and gets no record. For a closed circle, P1 and P2 are the same
        /// point.
        /// </summary>
        AxisVMLines3d CurveListToAxisVMLines3d(List<Curve> polycurve)
        {
            AxisVMLines3d axLines3d = axObjectCreator.NewLines3d();

            foreach (var curve in polycurve)
            {
                RPoint3d rPoint3DFrom = new RPoint3d()
                {
                    x = curve.PointAtStart.X,
                    y = curve.PointAtStart.Y,
                    z = curve.PointAtStart.Z
                };
                RPoint3d rPoint3DTo = new RPoint3d()
                {
                    x = curve.PointAtEnd.X,
                    y = curve.PointAtEnd.Y,
                    z = curve.PointAtEnd.Z
                };

                // LineType is left unset here because the branches below choose it, and the
                // continue for other curve types keeps a record with no type from being added.
                RLine3d rline3d = new RLine3d()
                {
                    P1 = rPoint3DFrom,
                    P2 = rPoint3DTo
                };
                //LineCurve is simple linear curve
                if (curve.IsLinear())
                {
                    rline3d.LineType = ELine3dType.l3dLINE;
                }
                //If circle or arc
                else if (curve.IsArc() || curve.IsCircle())
                {
                    rline3d.LineType = ELine3dType.l3dARC;

                    Arc arc;
                    // If TryGetArc fails, the record is still added as an arc, but its centre,
                    // normal and orientation keep their default values.
                    if (curve.TryGetArc(out arc))
                    {
                        rline3d.ArcCenter.x = arc.Center.X;
                        rline3d.ArcCenter.y = arc.Center.Y;
                        rline3d.ArcCenter.z = arc.Center.Z;

                        rline3d.NormVect.x = arc.Plane.Normal.X;
                        rline3d.NormVect.y = arc.Plane.Normal.Y;
                        rline3d.NormVect.z = arc.Plane.Normal.Z;

                        // Vector3d.VectorAngle returns the angle between the plane's Z axis and
                        // its normal, and the two checks below compare it with fixed values.
                        double ArcVectorAngles = Vector3d.VectorAngle(arc.Plane.ZAxis, arc.Plane.Normal);

                        // The orientation is set only when the angle lies within 0.00001 of one of
                        // the two compared values. Otherwise ArcOrientation keeps the value the
                        // record was created with.
                        if (RhinoMath.EpsilonEquals(ArcVectorAngles, 180, 0.00001)) rline3d.ArcOrientation = EArcAngleOrientation.EAAO_CLOCK;
                        if (RhinoMath.EpsilonEquals(ArcVectorAngles, 0, 0.00001)) rline3d.ArcOrientation = EArcAngleOrientation.EAAO_COUNTERCLOCK;
                    }
                }
                else
                    continue;

                axLines3d.Add(ref rline3d);
            }

            return axLines3d;
        }

        #endregion

        #region Draw methods
        /// <summary>
        /// Members are meshed first, then domains in ascending elementSize. For example, domains
        /// with sizes 0.5, 0.2 and 1.0 run as 0.2, 0.5, 1.0. Items of any other type are dropped.
        /// Only items that mesh without errors are returned, as clones.
        /// </summary>
        public List<Structs.AxMeshSettings> DrawMeshOnMembersDomains(List<AxMeshSettings> meshSettings)
        {
            var result = new List<Structs.AxMeshSettings>();
            if (meshSettings.Count == 0) return result;

            var GroupList = new List<Structs.AxMeshSettings>();
            // Null entries are filtered before Value is read. The Where/Select pair unwraps each
            // entry to its settings object.
            var members = meshSettings.Where(x => x != null && x.Value.Type == ItemType.member).Select(x => x.Value).ToList();
            GroupList.AddRange(members);
            var domains = meshSettings.Where(x => x != null && x.Value.Type == ItemType.domain).Select(x => (AxDomainMeshSettings)x.Value).ToList();
            GroupList.AddRange(domains.OrderBy(x => x.elementSize));

            List<int> errorPointUIDList = new List<int>();
            List<int> errorLineUIDList = new List<int>();

            // Starts true and turns false as soon as any failing domain has selectErrorPointsLines
            // false. After that it never returns to true. Failing members do not affect it.
            var selectErrorLinesPoints = true;
            foreach (var mesh in GroupList)
            {
                // Items with startMeshing off are neither meshed nor returned, and they add no
                // errors.
                if (!mesh.startMeshing) continue;

                mesh.GenerateMesh(axModel);

                // A failing item copies each non-null error into errorList, and a failing domain
                // also contributes the node and line uids it flagged. The item is then left out of
                // the result.
                if (mesh.ErrorList.Count > 0)
                {
                    foreach (var error in mesh.ErrorList)
                    {
                        if (error != null)
                            errorList.Add(new AXISVMError { Value = error.Clone() });
                    }

                    if (mesh.Type == ItemType.domain)
                    {
                        var dmesh = mesh as AxDomainMeshSettings;
                        errorPointUIDList.AddRange(dmesh.errorPointUIDList);
                        errorLineUIDList.AddRange(dmesh.errorLineUIDList);

                        if (selectErrorLinesPoints == true) selectErrorLinesPoints = dmesh.selectErrorPointsLines;
                    }

                    continue;
                }
                else
                    result.Add(mesh.Clone());

            }

            // With no failures the flag stays true and both uid lists are empty, so the current
            // selection is left untouched. Only an explicit opt-out from a failing domain clears
            // every node, line and domain selection.
            if (selectErrorLinesPoints)
            {
                foreach (int uid in errorPointUIDList)
                {
                    // Each flagged uid is mapped to its collection index before it is selected,
                    // and the model is refreshed after every single selection.
                    var index = axNodes.IndexOfUID[uid];
                    axNodes.Selected[index] = ELongBoolean.lbTrue;
                    axModel.Refresh();
                }

                foreach (int uid in errorLineUIDList)
                {
                    var index = axLines.IndexOfUID[uid];
                    axLines.Selected[index] = ELongBoolean.lbTrue;
                    axModel.Refresh();
                }
            }
            else
            {
                axNodes.SelectAll(ELongBoolean.lbFalse);
                axLines.SelectAll(ELongBoolean.lbFalse);
                axDomains.SelectAllOthers(ELongBoolean.lbFalse);
                axDomains.SelectAllSlabs(ELongBoolean.lbFalse);
                axDomains.SelectAllWalls(ELongBoolean.lbFalse);
                axModel.Refresh();
            }

            return result;
        }

        /// <summary>
        /// Keeps the diaphragms whose isRigidBody flag is false, in input order. The entries are
        /// added as they are, without cloning.
        /// </summary>
        public List<AxDiaphragm> GetDiaphragms(List<AxDiaphragm> diaphragms)
        {
            List<AxDiaphragm> result = new List<AxDiaphragm>();

            foreach (AxDiaphragm d in diaphragms)
            {
                if (d.Value.isRigidBody == false)
                {
                    result.Add(d);
                }
            }

            return result;

        }

        /// <summary>
        /// Each diaphragm flagged as a rigid body becomes a new AxRigidBody built from that
        /// diaphragm's lines alone.
        /// </summary>
        public List<AxRigidBody> GetRigidBodies(List<AxDiaphragm> diaphragms)
        {
            List<AxRigidBody> rigidbodies = new List<AxRigidBody>();

            foreach (AxDiaphragm d in diaphragms)
            {
                if (d.Value.isRigidBody == true)
                {
                    rigidbodies.Add(new AxRigidBody(d.Value.lines));
                }
            }

            return rigidbodies;
        }

        /// <summary>
        /// Each rigid body is added from all of its line ids. The id AxisVM returns is stored on
        /// the item, and a non-positive id is mapped to an ERigidBodiesError member and reported.
        /// The item is cloned into the result even when the add failed, so callers see its
        /// non-positive axis_id.
        /// </summary>
        public List<Structs.AxRigidBody> DrawRigidBodies(List<AxRigidBody> rbs)
        {
            List<Structs.AxRigidBody> axRigidBody = new List<Structs.AxRigidBody>();
            foreach (AxRigidBody rb in rbs)
            {
                List<int> lineIDs = new List<int>();

                foreach(int i in rb.Value.lines.axisid_line)
                {
                    lineIDs.Add(i);
                }

                // The id list is copied into an array because Add takes the ids as an array.
                rb.Value.axis_id = axRigidBodies.Add(lineIDs.ToArray());

                //Error Handling
                {
                    if (rb.Value.axis_id <= 0)
                        AddError(Converter.GetErrorEnumMember<ERigidBodiesError>(rb.Value.axis_id), "Rigid Element", "Rigid Elements have not been sent.");
                }

                axRigidBody.Add(rb.Value.Clone());
            }
            return axRigidBody;
        }

        /// <summary>
        /// Works like DrawRigidBodies, but it also passes the diaphragm's degree-of-freedom
        /// setting, cast to int, as the first argument to Add. Failed diaphragms are still returned
        /// with their non-positive id.
        /// </summary>
        public List<Structs.AxDiaphragm> DrawDiaphragms(List<AxDiaphragm> diaphragms)
        {
            List<Structs.AxDiaphragm> geo = new List<Structs.AxDiaphragm>();

            foreach (AxDiaphragm d in diaphragms)
            {

                List<int> lineIDs = new List<int>();
                foreach (int i in d.Value.lines.axisid_line)
                {
                    lineIDs.Add(i);
                }

                d.Value.axis_id = axDiaphragms.Add((int)d.Value.degreeOfFreedom.t, lineIDs.ToArray());

                //Error Handling
                {
                    if (d.Value.axis_id <= 0)
                        AddError(Converter.GetErrorEnumMember<EDiaphragmError>(d.Value.axis_id), "Diaphragm", "Diaphragm(s) have not been sent.");
                }

                geo.Add(d.Value.Clone());
            }

            return geo;
        }

        /// <summary>
        /// Each edge connection uses only the first line id and the first domain id of its item.
        /// The record and the two stiffness and resistance structs are created once and reused.
        /// Every field set below is overwritten on each pass, so no values carry over between
        /// connections. Unlike diaphragms, failed connections are reported but left out of the
        /// result.
        /// </summary>
        public List<Structs.AxEdgeConnection> DrawEdgeConnections(List<AxEdgeConnection> edgeconnections)
        {
            List<Structs.AxEdgeConnection> geo = new List<Structs.AxEdgeConnection>();

            REdgeConnectionRec EdgeConnection = new REdgeConnectionRec();

            RStiffnesses stiff = new RStiffnesses();

            RResistances resist = new RResistances();

            foreach (AxEdgeConnection ec in edgeconnections)
            {
                // A connection with no line is skipped; later connections are still sent.
                if (ec.Value.line.axisid_line.Count == 0) continue;

                EdgeConnection.LineId = ec.Value.line.axisid_line[0];

                EdgeConnection.DomainId = ec.Value.domain.axisid_domain[0];


                stiff.x = ec.Value.stiffnesses.x;
                stiff.y = ec.Value.stiffnesses.y;
                stiff.z = ec.Value.stiffnesses.z;
                stiff.xx = ec.Value.stiffnesses.xx;
                stiff.yy = ec.Value.stiffnesses.yy;
                stiff.zz = ec.Value.stiffnesses.zz;

                // The stiffness and resistance values are copied component by component, x, y, z
                // for translation and xx, yy, zz for rotation, before each struct is assigned to
                // the record.
                EdgeConnection.Stiffnesses = stiff;


                resist.x = ec.Value.resistances.x;
                resist.y = ec.Value.resistances.y;
                resist.z = ec.Value.resistances.z;
                resist.xx = ec.Value.resistances.xx;
                resist.yy = ec.Value.resistances.yy;
                resist.zz = ec.Value.resistances.zz;

                EdgeConnection.Resistances = resist;


                // Add takes the record by reference and returns the new connection's id, and a
                // non-positive id marks a failure.
                ec.Value.axis_id = axEdgeConnections.Add(ref EdgeConnection);

                //Error Handling
                {
                    if (ec.Value.axis_id <= 0)
                        AddError(Converter.GetErrorEnumMember<EEdgeConnectionError>(ec.Value.axis_id), "Edge Connection", "Edge Connection(s) have not been set.");
                    else
                        geo.Add(ec.Value.Clone());
                }
            }

            return geo;
        }
        /// <summary>
        /// A reference takes one of four paths. Null entries are dropped. An entry with no id and
        /// type RT_NONE is returned unchanged. An entry with a positive id and type RT_NONE is
        /// filled from the model. Every other entry is added as a new AxisVM reference. For
        /// example, an entry with axisid 5 and type RT_POINT takes the last path and gets the new
        /// id.
        /// </summary>
        public List<Structs.AxReference> DrawReferences(List<AxReference> references)
        {
            List<Structs.AxReference> geo = new List<Structs.AxReference>();

            foreach (AxReference r in references)
            {
                if (r == null)
                {

                }
                else if (r.Value.axisid <= 0 && r.Value.refType.t == EReferenceType.RT_NONE)//If no axisid and none for reftype
                {
                    geo.Add(r.Value.Clone());
                }
                else
                {
                    // The item's type is copied first. The read path then overwrites it through
                    // GetItem, and the add path uses it to pick which data part to fill.
                    RReference reference = new RReference();
                    reference.ReferenceType = r.Value.refType.t;
                    RRefData refData = new RRefData();

                    //If reference is found in the model
                    if (r.Value.axisid > 0 && r.Value.refType.t == EReferenceType.RT_NONE)
                    {
                        // The type stored in the model replaces RT_NONE on the item so later runs
                        // see the real type.
                        axReferences.GetItem(r.Value.axisid, ref reference);
                        refData = reference.ReferenceData;
                        r.Value.refType.t = reference.ReferenceType;

                        // Only the fields for the stored type are copied back. Unused fields, such
                        // as P2 and P3 for a point, keep the values they already had on the item.
                        switch (reference.ReferenceType)
                        {
                            case EReferenceType.RT_POINT:
                                r.Value.P1 = RPoint3dToPoint3d(refData.Point.P);
                                break;
                            case EReferenceType.RT_VECTOR:
                                r.Value.P1 = RPoint3dToPoint3d(refData.Vector.P1);
                                r.Value.P2 = RPoint3dToPoint3d(refData.Vector.P2);
                                break;
                            case EReferenceType.RT_AXIS:
                                r.Value.P1 = RPoint3dToPoint3d(refData.Axis.P1);
                                r.Value.P2 = RPoint3dToPoint3d(refData.Axis.P2);
                                break;
                            case EReferenceType.RT_PLANE:
                                r.Value.P1 = RPoint3dToPoint3d(refData.Plane.P1);
                                r.Value.P2 = RPoint3dToPoint3d(refData.Plane.P2);
                                r.Value.P3 = RPoint3dToPoint3d(refData.Plane.P3);
                                break;
                            case EReferenceType.RT_ANGLE:
                                r.Value.beta = refData.Beta.Beta;
                                break;
                            case EReferenceType.RT_NONE:
                                break;
                            default:
                                break;
                        }

                        geo.Add(r.Value.Clone());
                    }
                    else
                    {
                        // Both RT_NONE cases are handled above, so the type here is always a real
                        // one. Exactly one of the checks below fills refData.
                        if (reference.ReferenceType == EReferenceType.RT_ANGLE)
                        {
                            RRefBeta val = new RRefBeta();
                            val.Beta = r.Value.beta;

                            refData.Beta = val;
                        }

                        if (reference.ReferenceType == EReferenceType.RT_POINT)
                        {
                            RRefPoint val = new RRefPoint()
                            {
                                P = Point3dToRPoint3d(r.Value.P1)
                            };

                            refData.Point = val;

                        }

                        if (reference.ReferenceType == EReferenceType.RT_VECTOR)
                        {
                            RRefVector val = new RRefVector()
                            {
                                P1 = Point3dToRPoint3d(r.Value.P1),
                                P2 = Point3dToRPoint3d(r.Value.P2)
                            };

                            refData.Vector = val;
                        }

                        if (reference.ReferenceType == EReferenceType.RT_AXIS)
                        {
                            RRefAxis val = new RRefAxis()
                            {
                                P1 = Point3dToRPoint3d(r.Value.P1),
                                P2 = Point3dToRPoint3d(r.Value.P2)
                            };

                            refData.Axis = val;
                        }

                        if (reference.ReferenceType == EReferenceType.RT_PLANE)
                        {
                            RRefPlane val = new RRefPlane()
                            {
                                P1 = Point3dToRPoint3d(r.Value.P1),
                                P2 = Point3dToRPoint3d(r.Value.P2),
                                P3 = Point3dToRPoint3d(r.Value.P3)
                            };

                            refData.Plane = val;
                        }

                        reference.ReferenceData = refData;

                        // If creation fails, the error is reported, the item keeps its previous
                        // axisid, and it is still returned.
                        int integer = axReferences.Add(ref reference);

                        //Error Handling
                        {
                            if (integer <= 0)
                                AddError(Converter.GetErrorEnumMember<EGeneralError>(integer), "Reference", "Reference(s) have not been created.");
                            else
                                r.Value.axisid = integer;
                        }

                        geo.Add(r.Value.Clone());
                    }
                }
            }

            return geo;
        }

        /// <summary>
        /// Storeys are created in input order, and only those that succeed are returned with their
        /// new id. After all of them are created, any empty storeys are deleted in a single call.
        /// </summary>
        public List<Structs.AxStorey> DrawStoreys(List<AxStorey> storeys)
        {
            List<Structs.AxStorey> geo = new List<Structs.AxStorey>();

            // The first storey is read before the loop; empty input leaves the height 0.
            var prevHeight = storeys.Count > 0 ? storeys[0].Value.z : 0;

            foreach (AxStorey s in storeys)
            {
                // Create returns the new storey's id. Only negative values count as failures, so
                // an id of 0 is accepted here, unlike the other Draw methods, which reject it.
                var integer = s.Value.Create(axStoreys);

                //Error Handling
                if (integer < 0)
                    AddError(Converter.GetErrorEnumMember<EGeneralError>(integer), "Storey", $"Storey(s) called {s.Value.name} has not been created.");
                else
                {
                    s.Value.axisid = integer;

                    geo.Add(s.Value.Clone());
                }
            }

            // This check covers the whole model, not just the storeys sent here. The returned list
            // is already complete and is not changed by the deletion.
            var emptyStorey = axStoreys.HasEmptyStorey == ELongBoolean.lbTrue;
            if (emptyStorey)
            {
                int integer = axStoreys.DeleteEmptyStoreys();
                // AddError is passed a null code, so the deleted count is reported as a note
                // rather than as a failure code.
                AddError(null, "Storey", $"Note: {integer} empty storeys have been deleted from the model.");
            }

            return geo;
        }

        #endregion Draw methods

        #region Conversion methods
        /// <summary>
        /// Copies the coordinates field by field with no unit or axis conversion, and
        /// RPoint3dToPoint3d below does the reverse.
        /// </summary>
        public RPoint3d Point3dToRPoint3d(Point3d point)
        {
            RPoint3d rPoint3D = new RPoint3d()
            {
                x = point.X,
                y = point.Y,
                z = point.Z
            };
            return rPoint3D;
        }
        public Point3d RPoint3dToPoint3d(RPoint3d point)
        {
            Point3d point3D = new Point3d()
            {
                X = point.x,
                Y = point.y,
                Z = point.z
            };
            return point3D;
        }
        #endregion
    }
}
