/*
 * Converts geometry and model items between Rhino/Grasshopper and an AxisVM model, in both
 * directions. Rhino polylines and curve lists become AxisVM line lists, and AxisVM line records
 * become Rhino NURBS curves again. The Draw methods push lists of wrapped items (meshes, rigid
 * bodies, diaphragms, edge connections, references, storeys) into the model through shared
 * collection fields such as axNodes, axLines, axRigidBodies and axReferences. Failures go to
 * AddError, and the methods return clones that carry the model ids they were given. GetDiaphragms
 * and GetRigidBodies split one diaphragm list, so each half can go to DrawDiaphragms or
 * DrawRigidBodies.
 */
using AxisVM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rhino;
using Rhino.Geometry;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.GUI.Canvas;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p0 : AxGH_Component
    {
        /// <summary>
        /// Each polyline segment becomes one straight l3dLINE entry with its two end points, so a
        /// polyline with 4 vertices gives 3 entries, in vertex order.
        /// </summary>
        AxisVMLines3d PolylineToAxisVMLines3d(Polyline polyline)
        {
            var axLines3d = axObjectCreator.NewLines3d();
            var segments = polyline.GetSegments();
            foreach (var line in segments)
            {
                RPoint3d rp1 = new RPoint3d { x = line.FromX, y = line.FromY, z = line.FromZ };
                RPoint3d rp2 = new RPoint3d { x = line.ToX, y = line.ToY, z = line.ToZ };
                RLine3d rline3d = new RLine3d { LineType = ELine3dType.l3dLINE, P1 = rp1, P2 = rp2 };
                axLines3d.Add(ref rline3d);
            }
            return axLines3d;
        }

        /// <summary>
        /// Each curve gives exactly one entry, built only from its start and end points. Linear
        /// curves become lines, and arcs or circles become arcs with a center and a normal. Any
        /// other curve type still gets an entry, but its LineType keeps the struct's default value,
        /// so its shape between the end points is lost.
        /// </summary>
        AxisVMLines3d CurveListToAxisVMLines3d(List<Curve> polycurve)
        {
            var axLines3d = axObjectCreator.NewLines3d();
            foreach (var segment in polycurve)
            {
                RPoint3d rp1 = new RPoint3d { x = segment.PointAtStart.X, y = segment.PointAtStart.Y, z = segment.PointAtStart.Z };
                RPoint3d rp2 = new RPoint3d { x = segment.PointAtEnd.X, y = segment.PointAtEnd.Y, z = segment.PointAtEnd.Z };
                RLine3d rline3d = new RLine3d { P1 = rp1, P2 = rp2 };
                // The linear test runs first, so a curve that passes it is never sent as an arc.
                if (segment.IsLinear())
                {
                    rline3d.LineType = ELine3dType.l3dLINE;
                }
                else if (segment.IsArc() || segment.IsCircle())
                {
                    rline3d.LineType = ELine3dType.l3dARC;
                    // If TryGetArc fails, the entry is still an arc, but ArcCenter and NormVect
                    // keep their default values.
                    if(segment.TryGetArc(out Arc arc))
                    {
                        rline3d.ArcCenter.x = arc.Center.X;
                        rline3d.ArcCenter.y = arc.Center.Y;
                        rline3d.ArcCenter.z = arc.Center.Z;
                        rline3d.NormVect.x = arc.Plane.Normal.X;
                        rline3d.NormVect.y = arc.Plane.Normal.Y;
                        rline3d.NormVect.z = arc.Plane.Normal.Z;
                        // ArcOrientation is set only when the angle is within 1e-5 of one of the
                        // two compared values. In any other case it keeps the struct's default.
                        var angle = Vector3d.VectorAngle(arc.Plane.ZAxis, arc.Plane.Normal);
                        if (RhinoMath.EpsilonEquals(angle, 180, 1e-5)) rline3d.ArcOrientation = EArcAngleOrientation.EAAO_CLOCK;
                        if (RhinoMath.EpsilonEquals(angle, 0, 1e-5)) rline3d.ArcOrientation = EArcAngleOrientation.EAAO_COUNTERCLOCK;
                    }
                }
                axLines3d.Add(ref rline3d);
            }
            return axLines3d;
        }

        /// <summary>
        /// Reverses CurveListToAxisVMLines3d. Any LineType other than l3dLINE is treated as an arc.
        /// The arc is rebuilt from its start point, its start tangent and its end point, so the
        /// radius comes from the distance between P1 and ArcCenter.
        /// </summary>
        Curve RLine3dToCurve(RLine3d line)
        {
            Point3d p1 = new Point3d(line.P1.x,line.P1.y,line.P1.z);
            Point3d p2 = new Point3d(line.P2.x, line.P2.y, line.P2.z);
            if(line.LineType == ELine3dType.l3dLINE)
            {
                return new Line(p1,p2).ToNurbsCurve();
            }
            else
            {
                Point3d center = new Point3d(line.ArcCenter.x, line.ArcCenter.y, line.ArcCenter.z);
                // Radius vector from the center to the start point. The start tangent must be
                // perpendicular to it and lie in the arc plane.
                Vector3d x_axis = new Vector3d(p1 - center);
                Vector3d normal = new Vector3d(line.NormVect.x, line.NormVect.y, line.NormVect.z);
                Vector3d y_axis;
                // Worked example: center (0,0,0), P1 (1,0,0), normal (0,0,1). Clockwise gives
                // x_axis×normal = (0,-1,0), so the arc leaves P1 heading -Y. Counterclockwise
                // gives normal×x_axis = (0,1,0), heading +Y.
                if( line.ArcOrientation == EArcAngleOrientation.EAAO_CLOCK)
                {
                    y_axis = Vector3d.CrossProduct(x_axis, normal);
                }
                else
                {
                    y_axis = Vector3d.CrossProduct(normal, x_axis);
                }                
                return new Arc(p1,y_axis,p2).ToNurbsCurve();
            }
        }

        /// <summary>
        /// Like RLine3dToCurve, but the end points come from the model's nodes instead of the
        /// record. A failed node lookup is reported, and conversion then goes on with that point
        /// left at its default coordinates. Geometry types other than straight line and circle arc
        /// return null, so callers must handle null.
        /// </summary>
        Curve RLineDataToCurve(RLineData lineData)
        {
            RPoint3d point1 = new RPoint3d();
            int errorcode = axNodes.GetNodeCoord(lineData.NodeId1, ref point1);
            // GetNodeCoord returns a positive value on success. Zero or a negative value is mapped
            // to an EGeneralError member for the message.
            if (errorcode <= 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(errorcode), "Loadcase", $"Load Panel: get coordinates of node #{lineData.NodeId1}.", "");

            RPoint3d point2 = new RPoint3d();
            errorcode = axNodes.GetNodeCoord(lineData.NodeId2, ref point2);
            if (errorcode <= 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(errorcode), "Loadcase", $"Load Panel: get coordinates of node #{lineData.NodeId2}.", "");

            Point3d start = new Point3d(point1.x, point1.y, point1.z);
            Point3d end = new Point3d(point2.x, point2.y, point2.z);

            if (lineData.GeomType == ELineGeomType.lgtStraightLine)
            {
                return new Line(start, end).ToNurbsCurve();
            }
            else if(lineData.GeomType == ELineGeomType.lgtCircleArc)
            {
                RCircleArcGeomData circleArcData = lineData.CircleArc;
                Point3d center = new Point3d(circleArcData.Center.x, circleArcData.Center.y, circleArcData.Center.z);
                Vector3d x_axis = new Vector3d(start - center);
                Vector3d normal = new Vector3d(circleArcData.NormalVector.x, circleArcData.NormalVector.y, circleArcData.NormalVector.z);
                Vector3d y_axis;
                // The sign of Alfa picks the turning direction, in the same way ArcOrientation
                // does in RLine3dToCurve. A negative Alfa gives the tangent x_axis×normal, so the
                // arc turns clockwise about the normal.
                if (circleArcData.Alfa < 0)
                {
                    y_axis = Vector3d.CrossProduct(x_axis, normal);
                }
                else
                {
                    y_axis = Vector3d.CrossProduct(normal, x_axis);
                }
                return new Arc(start, y_axis, end).ToNurbsCurve();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Meshes members first, in input order, then domains in ascending elementSize order. Only
        /// items flagged startMeshing are meshed. Items that mesh without errors are cloned into
        /// the result. Error messages go into errorList, and for domains the error node and line
        /// UIDs are gathered and then either selected in the model or the whole selection is
        /// cleared.
        /// </summary>
        public List<Structs.AxMeshSettings> DrawMeshOnMembersDomains(List<AxMeshSettings> meshSettings)
        {
            var newMesh = new List<Structs.AxMeshSettings>();
            // Empty input returns at once, without touching the model selection.
            if (meshSettings.Count == 0) return newMesh;

            //first connect members and domains, and order by meshSize asc.
            var meshMD = new List<Structs.AxMeshSettings>();
            var mem = meshSettings.Where(x => x != null && x.Value.Type == ItemType.member).Select(x => x.Value).ToList();
            meshMD.AddRange(mem);
            var dom = meshSettings.Where(x => x != null && x.Value.Type == ItemType.domain).Select(x => (AxDomainMeshSettings)x.Value).ToList();
            // OrderBy is stable, so domains with the same elementSize keep their input order.
            // Example: sizes 0.5, 0.2, 0.5 are meshed as 0.2, then the first 0.5, then the second
            // 0.5.
            meshMD.AddRange(dom.OrderBy(x => x.elementSize));

            //start meshing

            var errorPoints = new List<int>();
            var errorLines = new List<int>();
            bool selectErrorPointsLines = true;

            foreach (var item in meshMD)
            {
                if (item.startMeshing)
                {
                    item.GenerateMesh(axModel);
                    if(item.ErrorList.Count > 0)
                    {
                        foreach (var m in item.ErrorList)
                            if (m != null) errorList.Add(new AXISVMError() { Value = m.Clone() });

                        if (item.Type == ItemType.domain)
                        {
                            var domainMeshItem = item as AxDomainMeshSettings;
                            errorPoints.AddRange(domainMeshItem.errorPointUIDList);
                            errorLines.AddRange(domainMeshItem.errorLineUIDList);
                            // The flag can only go from true to false. One failing domain that
                            // opts out turns off error highlighting for every domain in this call.
                            if (!domainMeshItem.selectErrorPointsLines) selectErrorPointsLines = 
                                    domainMeshItem.selectErrorPointsLines;

                        }
                    }
                    else
                    {
                        newMesh.Add(item.Clone());
                    }

                }
            }

            if (selectErrorPointsLines)
            {
                foreach (var point_index in errorPoints)
                {
                    // The collected values are UIDs. They must be turned into collection indices
                    // before set_Selected can use them.
                    var nodeIndex = axNodes.get_IndexOfUID(point_index);
                    axNodes.set_Selected(nodeIndex, ELongBoolean.lbTrue);
                    axModel.Refresh();
                }

                foreach (var line_index in errorLines)
                {
                    var nodeIndex = axLines.get_IndexOfUID(line_index);
                    axLines.set_Selected(nodeIndex, ELongBoolean.lbTrue);
                    axModel.Refresh();
                }
            }
            else
            {
                // When highlighting is turned off, nodes, lines and all three domain groups are
                // deselected, so no earlier selection is left that could be mistaken for error
                // markers.
                axNodes.SelectAll(ELongBoolean.lbFalse);
                axLines.SelectAll(ELongBoolean.lbFalse);
                axDomains.SelectAllOthers(ELongBoolean.lbFalse);
                axDomains.SelectAllSlabs(ELongBoolean.lbFalse);
                axDomains.SelectAllWalls(ELongBoolean.lbFalse);
                axModel.Refresh();
            }

            return newMesh;
        }

        /// <summary>
        /// Keeps only the items whose isRigidBody is false. Together with GetRigidBodies this
        /// splits one input list into two disjoint parts.
        /// </summary>
        public List<AxDiaphragm> GetDiaphragms(List<AxDiaphragm> diaphragms)
        {
            var diaph = new List<AxDiaphragm>();
            foreach (var diaphragm in diaphragms)
            {
                if (diaphragm.Value.isRigidBody == false)
                {
                    diaph.Add(diaphragm);
                }
            }
            return diaph;
        }
        /// <summary>
        /// Each item marked isRigidBody is rebuilt as an AxRigidBody from its line set alone. No
        /// other diaphragm data is carried over.
        /// </summary>
        public List<AxRigidBody> GetRigidBodies(List<AxDiaphragm> diaphragms)
        {
            var rbs = new List<AxRigidBody>();
            foreach (var diaphragm in diaphragms)
            {
                if (diaphragm.Value.isRigidBody == true)
                {
                    rbs.Add(new AxRigidBody(diaphragm.Value.lines));
                }
            }
            return rbs;
        }
        public List<Structs.AxRigidBody> DrawRigidBodies(List<AxRigidBody> rbs)
        {
            var newRB = new List<Structs.AxRigidBody>();
            foreach (var rb in rbs)
            {
                // Sends every AxisVM line id of the item's line set as one rigid body.
                var itemIndex = axRigidBodies.Add(rb.Value.lines.axisid_line.ToArray());
                if (itemIndex <= 0)
                    AddError(Converter.GetErrorEnumMember<ERigidBodiesError>(itemIndex), "Rigid Element", "Rigid Elements have not been sent.", "");
                else
                {
                    // axis_id is set from the collection's Count after the add, not from the
                    // returned value. Example: with 2 rigid bodies already in the model, a
                    // successful add gives axis_id 3.
                    rb.Value.axis_id = axRigidBodies.Count;
                    newRB.Add(rb.Value.Clone());
                }
            }

            return newRB;
        }

        public List<Structs.AxDiaphragm> DrawDiaphragms(List<AxDiaphragm> diaphragms)
        {
            var newDiph = new List<Structs.AxDiaphragm>();
            foreach (var diaphragm in diaphragms)
            {
                // degreeOfFreedom.t is cast to int for the Add call, which takes the DOF setting
                // as an integer.
                var itemIndex = axDiaphragms.Add((int)diaphragm.Value.degreeOfFreedom.t, diaphragm.Value.lines.axisid_line.ToArray());
                if (itemIndex <= 0)
                    AddError(Converter.GetErrorEnumMember<EDiaphragmError>(itemIndex), "Diaphragm", "Diaphragm(s) have not been sent.", "");
                else
                {
                    // As with rigid bodies, the id is the collection's Count after the add. Failed
                    // diaphragms are left out of the returned list.
                    diaphragm.Value.axis_id = axDiaphragms.Count;
                    newDiph.Add(diaphragm.Value.Clone());
                }
            }
            return newDiph;
        }

        public List<Structs.AxEdgeConnection> DrawEdgeConnections(List<AxEdgeConnection> edgeconnections)
        {
            // The three records below are reused on every pass. Every field is written anew each
            // time, so no value carries over from an earlier edge.
            var edgeReturn = new List<Structs.AxEdgeConnection>();

            REdgeConnectionRec edgeRec = new REdgeConnectionRec();
            RStiffnesses stiffness = new RStiffnesses();
            RResistances resistances = new RResistances();

            foreach (var edge in edgeconnections)
            {
                // An edge without an AxisVM line is skipped; edges after it are still sent and
                // returned.
                if (edge.Value.line.axisid_line.Count == 0) continue;
                // Only the first line id and the first domain id are used. The domain list is not
                // checked for emptiness the way the line list is.
                edgeRec.LineId = edge.Value.line.axisid_line[0];
                edgeRec.DomainId = edge.Value.domain.axisid_domain[0];
                stiffness.x = edge.Value.stiffnesses.x;
                stiffness.y = edge.Value.stiffnesses.y;
                stiffness.z = edge.Value.stiffnesses.z;
                stiffness.xx = edge.Value.stiffnesses.xx;
                stiffness.yy = edge.Value.stiffnesses.yy;
                stiffness.zz = edge.Value.stiffnesses.zz;
                edgeRec.Stiffnesses = stiffness;
                resistances.x = edge.Value.resistances.x;
                resistances.y = edge.Value.resistances.y;
                resistances.z = edge.Value.resistances.z;
                resistances.xx = edge.Value.resistances.xx;
                resistances.yy = edge.Value.resistances.yy;
                resistances.zz = edge.Value.resistances.zz;
                edgeRec.Resistances = resistances;
                // axis_id receives the raw return value. On failure it holds the error code, and
                // the edge is still cloned into the returned list.
                edge.Value.axis_id = axEdgeConnections.Add(ref edgeRec);
                if (edge.Value.axis_id <= 0) 
                    AddError(Converter.GetErrorEnumMember<EEdgeConnectionError>(edge.Value.axis_id), "Edge Connection", "Edge Connection(s) have not been set.", "");

                edgeReturn.Add(edge.Value.Clone());
            }

            return edgeReturn;
        }

        /// <summary>
        /// Handles each reference in one of three ways. RT_NONE with no model id passes through
        /// unchanged. RT_NONE with a positive id is read back from the model. Any other type is
        /// created as a new model reference. References that are null are dropped.
        /// </summary>
        public List<Structs.AxReference> DrawReferences(List<AxReference> references)
        {
            var newRef = new List<Structs.AxReference>();

            foreach (var reference in references)
            {
                if (reference == null)
                    continue;

                // A reference of type RT_NONE with no model id has nothing to fetch or create, so
                // it passes through unchanged.
                if (reference.Value.axisid <= 0 && reference.Value.refType.t == EReferenceType.RT_NONE)
                {
                    newRef.Add(reference.Value.Clone());
                    continue;
                }

                RReference refdata = new RReference();
                refdata.ReferenceType = reference.Value.refType.t;
                RRefData refTypeData = new RRefData();
                // A positive id combined with RT_NONE means "read back from the model": the stored
                // type and coordinates replace the local values.
                if (reference.Value.axisid > 0 && reference.Value.refType.t == EReferenceType.RT_NONE)
                {
                    //Get reference
                    axReferences.GetItem(reference.Value.axisid, ref refdata);
                    refTypeData = refdata.ReferenceData;
                    reference.Value.refType.t = refdata.ReferenceType;
                    // Only the fields that belong to the fetched type are overwritten. Point
                    // fields it does not use keep their local values.
                    switch (refdata.ReferenceType)
                    {
                        case EReferenceType.RT_POINT:
                            reference.Value.P1 = RPoint3dToPoint3d(refTypeData.Point.P);
                            break;
                        case EReferenceType.RT_VECTOR:
                            reference.Value.P1 = RPoint3dToPoint3d(refTypeData.Vector.P1);
                            reference.Value.P2 = RPoint3dToPoint3d(refTypeData.Vector.P2);
                            break;
                        case EReferenceType.RT_AXIS:
                            reference.Value.P1 = RPoint3dToPoint3d(refTypeData.Axis.P1);
                            reference.Value.P2 = RPoint3dToPoint3d(refTypeData.Axis.P2);
                            break;
                        case EReferenceType.RT_PLANE:
                            reference.Value.P1 = RPoint3dToPoint3d(refTypeData.Plane.P1);
                            reference.Value.P2 = RPoint3dToPoint3d(refTypeData.Plane.P2);
                            reference.Value.P3 = RPoint3dToPoint3d(refTypeData.Plane.P3);
                            break;
                        case EReferenceType.RT_ANGLE:
                            reference.Value.beta = refTypeData.Beta.Beta;
                            break;
                        case EReferenceType.RT_NONE:
                            break;
                        default:
                            break;
                    }
                    newRef.Add(reference.Value.Clone());
                    continue;
                }
                else
                {

                    // Reached only for a type other than RT_NONE, whatever the axisid. Even a
                    // reference that already has a positive id is created again and takes the new
                    // id. Exactly one of the following blocks fills the field of RRefData that
                    // matches the type.
                    if (refdata.ReferenceType == EReferenceType.RT_ANGLE)
                    {
                        RRefBeta refbeta = new RRefBeta();
                        refbeta.Beta = reference.Value.beta;
                        refTypeData.Beta = refbeta;
                    }

                    if (refdata.ReferenceType == EReferenceType.RT_POINT)
                    {
                        //Set reference to a RRefData struct
                        RRefPoint refpoint = new RRefPoint();
                        refpoint.P = Point3dToRPoint3d(reference.Value.P1);
                        refTypeData.Point = refpoint;
                    }

                    if (refdata.ReferenceType == EReferenceType.RT_VECTOR)
                    {
                        RRefVector refvector = new RRefVector();
                        refvector.P1 = Point3dToRPoint3d(reference.Value.P1);
                        refvector.P2 = Point3dToRPoint3d(reference.Value.P2);
                        refTypeData.Vector = refvector;
                    }

                    if (refdata.ReferenceType == EReferenceType.RT_AXIS)
                    {
                        RRefAxis refaxis = new RRefAxis();
                        refaxis.P1 = Point3dToRPoint3d(reference.Value.P1);
                        refaxis.P2 = Point3dToRPoint3d(reference.Value.P2);
                        refTypeData.Axis = refaxis;
                    }

                    if (refdata.ReferenceType == EReferenceType.RT_PLANE)
                    {
                        RRefPlane refplane = new RRefPlane();
                        refplane.P1 = Point3dToRPoint3d(reference.Value.P1);
                        refplane.P2 = Point3dToRPoint3d(reference.Value.P2);
                        refplane.P3 = Point3dToRPoint3d(reference.Value.P3);
                        refTypeData.Plane = refplane;
                    }

                    refdata.ReferenceData = refTypeData;

                    //Get AxisID
                    int itemIndex = axReferences.Add(ref refdata);
                    // On failure the reference keeps its previous axisid and is still cloned into
                    // the returned list.
                    if (itemIndex <= 0)
                        AddError(Converter.GetErrorEnumMember<EGeneralError>(itemIndex), "Reference", "Reference(s) have not been created.", "");
                    else
                        reference.Value.axisid = itemIndex;

                    newRef.Add(reference.Value.Clone());
                }
            }

            return newRef;
        }

        public List<Structs.AxStorey> DrawStoreys(List<AxStorey> storeys)
        {
            var newStoreys = new List<Structs.AxStorey>();

            foreach (AxStorey storey in storeys)
            {
                // Create returns the new storey's id. Unlike the other Draw methods, only negative
                // values count as errors here, so 0 is accepted as an id.
                int itemIndex = storey.Value.Create(axStoreys);
                if(itemIndex < 0)
                    AddError(Converter.GetErrorEnumMember<EGeneralError>(itemIndex), "Storey",
                        $"Storey(s) called {storey.Value.name} has not been created.", "");
                else
                {
                    storey.Value.axisid = itemIndex;
                    newStoreys.Add(storey.Value.Clone());
                }
            }

            // The empty-storey cleanup runs once, after all storeys are created. The clones
            // returned above are not checked again against this deletion.
            bool hasEmptyStorey = axStoreys.HasEmptyStorey == ELongBoolean.lbTrue;
            if (hasEmptyStorey)
            {
                int cnt = axStoreys.DeleteEmptyStoreys();
                // AddError is given a null error member here, so it is reported as a note carrying
                // the number of storeys deleted.
                AddError(null, "Storey",
                    $"Note: {cnt} empty storeys have been deleted from the model.", "");
            }
                
            return newStoreys;
        }

        /// <summary>
        /// Field-by-field copy into the AxisVM point struct. DrawReferences uses it to fill
        /// reference geometry.
        /// </summary>
        public RPoint3d Point3dToRPoint3d(Point3d point)
        {
            return new RPoint3d { x = point.X, y = point.Y, z = point.Z };
        }

        /// <summary>
        /// Reverse of Point3dToRPoint3d, used when reference coordinates are read back from the
        /// model.
        /// </summary>
        public Point3d RPoint3dToPoint3d(RPoint3d point)
        {
            return new Point3d { X = point.x, Y = point.y, Z = point.z };
        }
    }
}
