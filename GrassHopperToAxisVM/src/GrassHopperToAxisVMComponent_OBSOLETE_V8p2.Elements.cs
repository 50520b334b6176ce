/*
 * Converts geometry between Rhino curves and AxisVM line records, and sends modelling items
 * (meshes, diaphragms, rigid bodies, edge connections, references, storeys) into the open AxisVM
 * model. The work goes through AxisVM collections held on the component: axObjectCreator, axNodes,
 * axLines, axDomains, axRigidBodies, axDiaphragms, axEdgeConnections, axReferences, axStoreys and
 * axModel. These must be set up before any method here runs. Each Draw method walks its input list
 * and calls Add or Create on the matching collection. A failing result code goes to AddError as an
 * error enum member, and clones of the handled items are returned. GetDiaphragms and
 * GetRigidBodies split one diaphragm list on isRigidBody, so each part can go to DrawDiaphragms or
 * DrawRigidBodies.
 */
#region Using
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Rhino;
using Rhino.Geometry;

using System.Xml.Serialization;
using Grasshopper.Kernel.Types;
using AxisVM;
using GrassHopperToAxisVM.Properties;
#endregion

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p2 : AxGH_Component
    {

        #region functions




        /// <summary>
        /// Each polyline segment becomes one straight RLine3d in a new AxisVM line list. For
        /// example, a polyline through 4 points gives 3 records, and a closed one repeats its first
        /// point as the last segment's end.
        /// </summary>
        AxisVMLines3d PolylineToAxisVMLines3d(Polyline polyline)
        {
            AxisVMLines3d axlines = axObjectCreator.NewLines3d();
            Line[] rhinolines = polyline.GetSegments();
            foreach (Line line in rhinolines)
            {
                RPoint3d axline_p1 = new RPoint3d { x = line.FromX, y = line.FromY, z = line.FromZ };
                RPoint3d axline_p2 = new RPoint3d { x = line.ToX, y = line.ToY, z = line.ToZ };
                var axline = new RLine3d { LineType = ELine3dType.l3dLINE, P1 = axline_p1, P2 = axline_p2 };
                axlines.Add(ref axline);
            }
            return axlines;
        }


        /// <summary>
        /// Emits one record per curve using only its start and end points. Linear curves become
        /// straight lines, and arcs or full circles also carry centre, normal and orientation. Any
        /// other curve gets no LineType assignment, so its record keeps the struct's default type
        /// and loses the shape between its endpoints.
        /// </summary>
        AxisVMLines3d CurveListToAxisVMLines3d(List<Curve> polycurve)
        {
            AxisVMLines3d axlines = axObjectCreator.NewLines3d();
            foreach (Curve crv in polycurve)
            {
                RPoint3d axline_p1 = new RPoint3d { x = crv.PointAtStart.X, y = crv.PointAtStart.Y, z = crv.PointAtStart.Z };
                RPoint3d axline_p2 = new RPoint3d { x = crv.PointAtEnd.X, y = crv.PointAtEnd.Y, z = crv.PointAtEnd.Z };
                RLine3d rline = new RLine3d { P1 = axline_p1, P2 = axline_p2 };
                //Check if straight lines
                if (crv.IsLinear())
                {
                    rline.LineType = ELine3dType.l3dLINE;

                }
                //Check if segment is arc or circle
                else if (crv.IsArc() || crv.IsCircle())
                {

                    rline.LineType = ELine3dType.l3dARC;
                    // If TryGetArc fails, the record stays typed as an arc but its centre, normal
                    // and orientation are never filled.
                    bool converted = crv.TryGetArc(out Arc arc);
                    if (converted)
                    {
                        rline.ArcCenter.x = arc.Center.X;
                        rline.ArcCenter.y = arc.Center.Y;
                        rline.ArcCenter.z = arc.Center.Z;

                        rline.NormVect.x = arc.Plane.Normal.X;
                        rline.NormVect.y = arc.Plane.Normal.Y;
                        rline.NormVect.z = arc.Plane.Normal.Z;

                        double angle = Vector3d.VectorAngle(arc.Plane.ZAxis, arc.Plane.Normal);
                        if (RhinoMath.EpsilonEquals(angle, 180.0, 1e-05) == true)
                            rline.ArcOrientation = EArcAngleOrientation.EAAO_CLOCK;
                        if (RhinoMath.EpsilonEquals(angle, 0.0, 1e-05) == true)
                            rline.ArcOrientation = EArcAngleOrientation.EAAO_COUNTERCLOCK;
                    }
                }


                // The record is added whatever branch ran, so the output list has exactly one
                // entry per input curve.
                axlines.Add(ref rline);


            }
            return axlines;
        }




        /// <summary>
        /// Rebuilds a Rhino curve from an AxisVM line record. Any type other than l3dLINE is
        /// treated as an arc. The arc is rebuilt from its start point, its start tangent and its
        /// end point, as the inverse of CurveListToAxisVMLines3d.
        /// </summary>
        Curve RLine3dToCurve(RLine3d line)
        {
            Point3d p1 = new Point3d(line.P1.x, line.P1.y, line.P1.z);
            Point3d p2 = new Point3d(line.P2.x, line.P2.y, line.P2.z);

            if (line.LineType == ELine3dType.l3dLINE)
            {
                return new Line(p1, p2).ToNurbsCurve();
            }
            else
            {
                Point3d center = new Point3d(line.ArcCenter.x, line.ArcCenter.y, line.ArcCenter.z);
                // The radius vector from the centre to the start point. Crossing it with the
                // normal gives the tangent at the start.
                Vector3d centVector = new Vector3d(p1 - center);
                Vector3d normdVector = new Vector3d(line.NormVect.x, line.NormVect.y, line.NormVect.z);

                // Worked example: centre at the origin, P1 = (1,0,0), normal (0,0,1). Normal ×
                // radius = (0,1,0), so the arc runs counterclockwise. Radius × normal = (0,-1,0),
                // so it runs clockwise.
                Vector3d dirVector;

                //Determine arc orientation
                if (line.ArcOrientation == EArcAngleOrientation.EAAO_CLOCK)
                    dirVector = Vector3d.CrossProduct(centVector, normdVector);
                else
                    dirVector = Vector3d.CrossProduct(normdVector, centVector);



                // The Arc constructor takes start point, start direction and end point, so the
                // tangent's sign decides which of the two arcs between p1 and p2 is built.
                return new Arc(p1, dirVector, p2).ToNurbsCurve();


            }
        }



        /// <summary>
        /// Rebuilds a curve from an AxisVM line's node ids, looking up each end in axNodes.
        /// Straight lines and circular arcs are handled, and any other geometry type returns null.
        /// </summary>
        Curve RLineDataToCurve(RLineData lineData)
        {

            RPoint3d startPoint = new RPoint3d();
            // A failed lookup is only reported, not aborted. The point then keeps whatever the
            // freshly created RPoint3d holds, and the curve is still built from it.
            int result1 = axNodes.GetNodeCoord(lineData.NodeId1, ref startPoint);
            if (result1 <= 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(result1), "Loadcase", $"Load Panel: get coordinates of node #{lineData.NodeId1}.", "");

            RPoint3d endPoint = new RPoint3d();
            int result2 = axNodes.GetNodeCoord(lineData.NodeId2, ref endPoint);
            if (result2 <= 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(result2), "Loadcase", $"Load Panel: get coordinates of node #{lineData.NodeId2}.", "");

            Point3d p1 = new Point3d(startPoint.x, startPoint.y, startPoint.z);
            Point3d p2 = new Point3d(endPoint.x, endPoint.y, endPoint.z);

            if (lineData.GeomType == ELineGeomType.lgtStraightLine)
            {
                return new Line(p1, p2).ToNurbsCurve();
            }
            else if (lineData.GeomType == ELineGeomType.lgtCircleArc)
            {
                RCircleArcGeomData lineGeom = lineData.CircleArc;
                Point3d center = new Point3d(lineGeom.Center.x, lineGeom.Center.y, lineGeom.Center.z);
                Vector3d centVector = new Vector3d(p1 - center);
                Vector3d normdVector = new Vector3d(lineGeom.NormalVector.x, lineGeom.NormalVector.y, lineGeom.NormalVector.z);
                Vector3d dirVector;

                //Determine arc orientation
                if (lineGeom.Alfa < 0.0)
                    dirVector = Vector3d.CrossProduct(centVector, normdVector);
                else
                    dirVector = Vector3d.CrossProduct(normdVector, centVector);

                return new Arc(p1, dirVector, p2).ToNurbsCurve();

            }
            else return null;
        }

        #endregion


        /// <summary>
        /// Generates mesh on every member first, then on domains from finest to coarsest element
        /// size. It collects AxisVM errors and selects the points and lines where domain meshing
        /// failed. Only items with startMeshing set are meshed. Only those that finish without
        /// errors are returned, as clones.
        /// </summary>
        public List<Structs.AxMeshSettings> DrawMeshOnMembersDomains(List<AxMeshSettings> meshSettings)
        {
            List<Structs.AxMeshSettings> drawedMesh = new List<Structs.AxMeshSettings>();

            //No mesh to compute, return empty [drawedMesh] list
            if (meshSettings.Count == 0) return drawedMesh;

            //Create a duplicate and flatten [meshSettings]
            List<Structs.AxMeshSettings> sortedMeshList = new List<Structs.AxMeshSettings>();

            //Get members only
            List<Structs.AxMeshSettings> members = meshSettings.Where(x => x != null && x.Value.Type == ItemType.member).Select(x => x.Value).ToList();
            //Add them in sortedList
            sortedMeshList.AddRange(members);

            //Get domains only and sort them in ascending order of [elementSize]
            List<AxDomainMeshSettings> domains = meshSettings.Where(x => x != null && x.Value.Type == ItemType.domain).Select(x => (AxDomainMeshSettings)x.Value).ToList();
            // OrderBy is a stable sort, so domains with equal elementSize keep their input order.
            // For example, sizes 0.5, 0.2, 0.5 are meshed as 0.2, then the first 0.5, then the
            // second 0.5.
            sortedMeshList.AddRange(domains.OrderBy(x => x.elementSize));

            //Global selection of error points and lines
            List<int> errorPoints = new List<int>();
            List<int> errorLines = new List<int>();
            // Starts true and latches to false once any failing domain has selectErrorPointsLines
            // off. One such domain suppresses the error selection for the whole call.
            bool allowGlobalSelection = true;

            //Generate mesh in sorted member list
            foreach (Structs.AxMeshSettings ms in sortedMeshList)
            {
                if (ms.startMeshing == true)
                {
                    //Generate mesh on AXISVM model
                    ms.GenerateMesh(axModel);

                    //Error occured during mesh generation
                    if (ms.ErrorList.Count > 0)
                    {
                        //Add errors to list of [AXVMError]
                        foreach (Structs.AXISVMError er in ms.ErrorList)
                        {
                            // Errors are cloned into the component's errorList, so later changes
                            // to the settings object do not alter what is reported.
                            if (er != null) errorList.Add(new AXISVMError { Value = er.Clone() });
                        }

                        //Check if ms is [AxDomainMeshSettings] to keep track of error points
                        if (ms.Type == ItemType.domain)
                        {
                            // The cast is safe here because the Type check above marks this item
                            // as domain settings.
                            AxDomainMeshSettings axDomainMeshSetting = ms as AxDomainMeshSettings;
                            errorPoints.AddRange(axDomainMeshSetting.errorPointUIDList);
                            errorLines.AddRange(axDomainMeshSetting.errorLineUIDList);
                            if (allowGlobalSelection == true) allowGlobalSelection = axDomainMeshSetting.selectErrorPointsLines;

                        }



                        //No errors, add ms to list of [drawnMesh]
                    }
                    else
                    {
                        // Failed items are left out, so the returned list holds only the meshes
                        // actually generated.
                        drawedMesh.Add(ms.Clone());
                    }
                }
            }

            //Select error points and lines
            if (allowGlobalSelection == true)
            {
                foreach (int errPoint in errorPoints)
                {
                    // AxisVM selection works by index, so each stored UID is first turned into its
                    // current index. The model is refreshed after every single selection.
                    int index = axNodes.get_IndexOfUID(errPoint);
                    axNodes.set_Selected(index, ELongBoolean.lbTrue);
                    axModel.Refresh();
                }

                foreach (int errLine in errorLines)
                {
                    int index = axLines.get_IndexOfUID(errLine);
                    axLines.set_Selected(index, ELongBoolean.lbTrue);
                    axModel.Refresh();
                }
            }
            else
            {
                // When error selection is turned off, the selection is cleared in all node, line
                // and domain collections, so nothing from earlier remains highlighted.
                axNodes.SelectAll(ELongBoolean.lbFalse);
                axLines.SelectAll(ELongBoolean.lbFalse);
                axDomains.SelectAllOthers(ELongBoolean.lbFalse);
                axDomains.SelectAllSlabs(ELongBoolean.lbFalse);
                axDomains.SelectAllWalls(ELongBoolean.lbFalse);
                axModel.Refresh();
            }

            return drawedMesh;
        }



        /// <summary>
        /// Keeps the diaphragms that are not rigid bodies. The same wrapper objects are returned,
        /// not copies.
        /// </summary>
        public List<AxDiaphragm> GetDiaphragms(List<AxDiaphragm> diaphragms)
        {
            List<AxDiaphragm> drawedDiaphragms = new List<AxDiaphragm>();
            foreach (AxDiaphragm dia in diaphragms)
            {
                //Check that cross section is not [isRigitBody]
                if (dia.Value.isRigidBody == false)
                {
                    //Add to list
                    drawedDiaphragms.Add(dia);
                }
            }
            return drawedDiaphragms;
        }


        /// <summary>
        /// Wraps the line set of each rigid-body diaphragm in a new AxRigidBody, ready for
        /// DrawRigidBodies.
        /// </summary>
        public List<AxRigidBody> GetRigidBodies(List<AxDiaphragm> diaphragms)
        {
            List<AxRigidBody> RB = new List<AxRigidBody>();

            //Get rigid bodies from diaphragms
            foreach (AxDiaphragm dia in diaphragms)
            {
                //Rigid Body has [iaRigidBody == true]
                if (dia.Value.isRigidBody == true)
                {
                    //Add to list
                    RB.Add(new AxRigidBody(dia.Value.lines));
                }


            }
            return RB;
        }


        public List<Structs.AxRigidBody> DrawRigidBodies(List<AxRigidBody> rbs)
        {


            List<Structs.AxRigidBody> drawedRBs = new List<Structs.AxRigidBody>();

            foreach (AxRigidBody rb in rbs)
            {

                // AxisVM identifies lines by their ids, so axisid_line must already hold the ids
                // of lines sent to the model. A result of zero or less is an error code.
                int index = axRigidBodies.Add(rb.Value.lines.axisid_line.ToArray());
                if (index <= 0) AddError(Converter.GetErrorEnumMember<ERigidBodiesError>(index), "Rigid Element", "Rigid Elements have not been sent.", "");
                else
                {
                    // On success the stored id is the collection count after the add. For example,
                    // with two rigid bodies already in the model, the new one gets 3.
                    rb.Value.axis_id = axRigidBodies.Count;
                    drawedRBs.Add(rb.Value.Clone());
                }
            }
            return drawedRBs;
        }

        public List<Structs.AxDiaphragm> DrawDiaphragms(List<AxDiaphragm> diaphragms)
        {


            List<Structs.AxDiaphragm> drawedDias = new List<Structs.AxDiaphragm>();

            foreach (AxDiaphragm dia in diaphragms)
            {
                // The degree-of-freedom enum is passed as its integer value together with the ids
                // of the diaphragm's lines.
                int index = axDiaphragms.Add((int)(dia.Value.degreeOfFreedom.t), dia.Value.lines.axisid_line.ToArray());
                if (index <= 0) AddError(Converter.GetErrorEnumMember<EDiaphragmError>(index), "Diaphragm", "Diaphragm(s) have not been sent.", "");
                else
                {
                    dia.Value.axis_id = axDiaphragms.Count;
                    drawedDias.Add(dia.Value.Clone());
                }
            }
            return drawedDias;
        }


        public List<Structs.AxEdgeConnection> DrawEdgeConnections(List<AxEdgeConnection> edgeconnections)
        {
            List<Structs.AxEdgeConnection> drawedCons = new List<Structs.AxEdgeConnection>();


            // These three records are created once and reused for every connection. Each pass
            // overwrites the fields set below before the add.
            REdgeConnectionRec RConnection = new REdgeConnectionRec();
            RStiffnesses RStiff = new RStiffnesses();
            RResistances RResis = new RResistances();

            foreach (AxEdgeConnection Con in edgeconnections)
            {
                // A connection without a line or a domain id is skipped. Later
                // connections are still sent.
                if (Con.Value.line.axisid_line.Count == 0) continue;
                // Only the first line id and the first domain id are used, even if the wrappers
                // hold more.
                RConnection.LineId = Con.Value.line.axisid_line[0];

                if (Con.Value.domain.axisid_domain.Count == 0) continue;
                RConnection.DomainId = Con.Value.domain.axisid_domain[0];

                // RStiffnesses struct
                RStiff.x = Con.Value.stiffnesses.x;
                RStiff.y = Con.Value.stiffnesses.y;
                RStiff.z = Con.Value.stiffnesses.z;
                RStiff.xx = Con.Value.stiffnesses.xx;
                RStiff.yy = Con.Value.stiffnesses.yy;
                RStiff.zz = Con.Value.stiffnesses.zz;

                RConnection.Stiffnesses = RStiff;

                // RResistances struct
                RResis.x = Con.Value.resistances.x;
                RResis.y = Con.Value.resistances.y;
                RResis.z = Con.Value.resistances.z;
                RResis.xx = Con.Value.resistances.xx;
                RResis.yy = Con.Value.resistances.yy;
                RResis.zz = Con.Value.resistances.zz;

                RConnection.Resistances = RResis;

                // The add result is stored as axis_id even when it is an error code. The clone is
                // returned either way, so failed connections come back with a value of zero or
                // less in axis_id.
                Con.Value.axis_id = axEdgeConnections.Add(ref RConnection);
                if (Con.Value.axis_id <= 0) AddError(Converter.GetErrorEnumMember<EEdgeConnectionError>(Con.Value.axis_id), "Edge Connection", "Edge Connection(s) have not been set.", "");
                drawedCons.Add(Con.Value.Clone());
            }

            return drawedCons;
        }


        public List<Structs.AxReference> DrawReferences(List<AxReference> references)
        {
            List<Structs.AxReference> drawedRefs = new List<Structs.AxReference>();


            // Handles each reference in one of three ways. A null entry is skipped. An unbound
            // entry with type RT_NONE is returned unchanged. Anything else either reads back an
            // existing reference or creates a new one.
            foreach (AxReference refe in references)
            {

                //Ignore if reference is null
                if (refe == null)
                { }
                //Ignore if reference is not bound and has not been set
                else if (refe.Value.axisid <= 0 && refe.Value.refType.t == EReferenceType.RT_NONE)
                {
                    drawedRefs.Add(refe.Value.Clone());
                }
                //Manage reference to be modified or deleted
                else
                {
                    RReference refData = new RReference();
                    refData.ReferenceType = refe.Value.refType.t;

                    RRefData refRefData = new RRefData();



                    //Modify existing reference
                    if (refe.Value.axisid > 0 && refe.Value.refType.t == EReferenceType.RT_NONE)
                    {
                        //Get reference data from [axisid]
                        axReferences.GetItem(refe.Value.axisid, ref refData);

                        refRefData = refData.ReferenceData;
                        // The stored type replaces RT_NONE on the item, so the switch below and
                        // the returned clone carry the real kind of reference.
                        refe.Value.refType.t = refData.ReferenceType;

                        switch (refData.ReferenceType)
                        {
                            case EReferenceType.RT_POINT:
                                refe.Value.P1 = RPoint3dToPoint3d(refRefData.Point.P);
                                break;
                            case EReferenceType.RT_VECTOR:
                                refe.Value.P1 = RPoint3dToPoint3d(refRefData.Vector.P1);
                                refe.Value.P2 = RPoint3dToPoint3d(refRefData.Vector.P2);
                                break;
                            case EReferenceType.RT_AXIS:
                                refe.Value.P1 = RPoint3dToPoint3d(refRefData.Axis.P1);
                                refe.Value.P2 = RPoint3dToPoint3d(refRefData.Axis.P2);
                                break;
                            case EReferenceType.RT_PLANE:
                                refe.Value.P1 = RPoint3dToPoint3d(refRefData.Plane.P1);
                                refe.Value.P2 = RPoint3dToPoint3d(refRefData.Plane.P2);
                                refe.Value.P3 = RPoint3dToPoint3d(refRefData.Plane.P3);
                                break;
                            case EReferenceType.RT_ANGLE:
                                refe.Value.beta = refRefData.Beta.Beta;
                                break;
                            case EReferenceType.RT_NONE:
                                break;
                        }

                        drawedRefs.Add(refe.Value.Clone());
                    }


                    //Create new reference
                    else
                    {

                        // This branch is reached only with a type other than RT_NONE, so at most
                        // one block below fills refRefData. Each block copies only the points (or
                        // angle) that its kind of reference uses.
                        if (refData.ReferenceType == EReferenceType.RT_ANGLE)
                        {
                            RRefBeta RBeta = new RRefBeta { Beta = refe.Value.beta };
                            refRefData.Beta = RBeta;
                        }
                        if (refData.ReferenceType == EReferenceType.RT_POINT)
                        {
                            RRefPoint RPoint = new RRefPoint { P = Point3dToRPoint3d(refe.Value.P1) };
                            refRefData.Point = RPoint;
                        }
                        if (refData.ReferenceType == EReferenceType.RT_VECTOR)
                        {
                            RRefVector RVector = new RRefVector { P1 = Point3dToRPoint3d(refe.Value.P1), P2 = Point3dToRPoint3d(refe.Value.P2) };
                            refRefData.Vector = RVector;
                        }
                        if (refData.ReferenceType == EReferenceType.RT_AXIS)
                        {
                            RRefAxis RAxis = new RRefAxis { P1 = Point3dToRPoint3d(refe.Value.P1), P2 = Point3dToRPoint3d(refe.Value.P2) };
                            refRefData.Axis = RAxis;
                        }
                        if (refData.ReferenceType == EReferenceType.RT_PLANE)
                        {
                            RRefPlane RPlane = new RRefPlane { P1 = Point3dToRPoint3d(refe.Value.P1), P2 = Point3dToRPoint3d(refe.Value.P2), P3 = Point3dToRPoint3d(refe.Value.P3) };
                            refRefData.Plane = RPlane;
                        }

                        refData.ReferenceData = refRefData;
                        // A positive result is the new reference's id. Zero or less is an error
                        // code, and the item's axisid is then left as it was, though its clone is
                        // still returned.
                        int res = axReferences.Add(ref refData); //Output [refAxis_id]
                        if (res <= 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(res), "Reference", "Reference(s) have not been created.", "");
                        else refe.Value.axisid = res;
                        drawedRefs.Add(refe.Value.Clone());

                    }

                }

            }



            return drawedRefs;
        }




        /// <summary>
        /// Creates every storey through its own Create call, records the returned index as axisid,
        /// and returns clones of those created. Storeys left empty are then removed from the model.
        /// </summary>
        public List<Structs.AxStorey> DrawStoreys(List<AxStorey> storeys)
        {
            List<Structs.AxStorey> drawedStoreys = new List<Structs.AxStorey> { };


            foreach (AxStorey storey in storeys)
            {
                //Create storeys
                int index = storey.Value.Create(axStoreys);
                // Unlike the other Draw methods, only a negative result counts as failure here, so
                // an index of 0 is accepted as valid.
                if (index < 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(index), "Storey", $"Storey(s) called {storey.Value.name} has not been created.", "");
                else
                {
                    storey.Value.axisid = index;
                    drawedStoreys.Add(storey.Value.Clone());
                }
            }

            // The empty-storey cleanup runs over the whole storey collection, not just the storeys
            // sent here. The count of deleted storeys is passed to AddError with no error member,
            // as a note rather than a failure.
            bool test = axStoreys.HasEmptyStorey == ELongBoolean.lbTrue;
            if (test)
            {
                int num = axStoreys.DeleteEmptyStoreys();
                AddError(null, "Storey", $"Note: {num} empty storeys have been deleted from the model.", "");
            }

            return drawedStoreys;
        }


        #region Coordinate conversions

        /// <summary>
        /// Copies each coordinate one to one between Rhino points and AxisVM point records. No unit
        /// or axis change is applied in either direction.
        /// </summary>
        public RPoint3d Point3dToRPoint3d(Point3d point)
        {
            return new RPoint3d { x = point.X, y = point.Y, z = point.Z };
        }
        public Point3d RPoint3dToPoint3d(RPoint3d point)
        {
            return new Point3d { X = point.x, Y = point.y, Z = point.z };
        }

        #endregion
    }
}
