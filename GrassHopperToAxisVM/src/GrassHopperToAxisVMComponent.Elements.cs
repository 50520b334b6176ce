/*
 * Converts between Rhino curves and AxisVM line records, and sends Grasshopper item lists into the
 * open AxisVM model through the component's shared interface fields. Each sending method walks its
 * input, fills an AxisVM record, calls the matching Add or creation method, and reads the returned
 * integer. A positive result is usually taken as the new index, and anything else as an error
 * code. Failures are reported through AddError or the component's errorList rather than thrown.
 * Items that are sent get their model id or UID written back and are returned as clones. The point
 * and curve helpers supply the geometry translation that the reference and load code relies on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Display;
using AxisVM;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;
using Rhino;
using GH_IO.Types;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent : AxGH_Component
    {
        /// <summary>
        /// Turns each polyline segment into a straight AxisVM line, keeping the order of
        /// GetSegments, so the result holds one record per segment.
        /// </summary>
        private AxisVMLines3d PolylineToAxisVMLines3d(Polyline polyline)
        {
            AxisVMLines3d lines = axObjectCreator.NewLines3d();
            Line[] rLines = polyline.GetSegments();
            foreach (var rLine in rLines)
            {
                // Only start and end coordinates are copied; the segment is always typed as a
                // straight line.
                RPoint3d p1 = new RPoint3d { x = rLine.FromX, y = rLine.FromY, z = rLine.FromZ };
                RPoint3d p2 = new RPoint3d { x = rLine.ToX, y = rLine.ToY, z = rLine.ToZ };
                RLine3d line = new RLine3d
                {
                    LineType = ELine3dType.l3dLINE,
                    P1 = p1,
                    P2 = p2
                };
                lines.Add(ref line);
            }
            return lines;
        }
        /// <summary>
        /// Emits one AxisVM line per curve, built from its start and end points only. Linear curves
        /// become straight lines, and arcs or circles become arcs with centre and normal. A curve
        /// that is neither keeps the struct's default LineType, and its interior shape is dropped.
        /// </summary>
        private AxisVMLines3d CurveListToAxisVMLines3d(List<Curve> polycurve)
        {
            AxisVMLines3d lines = axObjectCreator.NewLines3d();
            foreach (var c in polycurve)
            {
                RPoint3d p1 = new RPoint3d { x = c.PointAtStart.X, y = c.PointAtStart.Y, z = c.PointAtStart.Z };
                RPoint3d p2 = new RPoint3d { x = c.PointAtEnd.X, y = c.PointAtEnd.Y, z = c.PointAtEnd.Z };
                RLine3d line = new RLine3d
                {
                    P1 = p1,
                    P2 = p2
                };
                // The linear test comes first, so a curve that passes it is never examined as an
                // arc.
                if (c.IsLinear())
                {
                    line.LineType = ELine3dType.l3dLINE;
                }
                else if (c.IsArc() || c.IsCircle())
                {
                    // The arc type is set before TryGetArc; if extraction fails, the record is
                    // still an arc but has no centre or normal filled in.
                    line.LineType = ELine3dType.l3dARC;
                    if (c.TryGetArc(out Arc arc))
                    {
                        line.ArcCenter.x = arc.Center.X;
                        line.ArcCenter.y = arc.Center.Y;
                        line.ArcCenter.z = arc.Center.Z;

                        line.NormVect.x = arc.Plane.Normal.X;
                        line.NormVect.y = arc.Plane.Normal.Y;
                        line.NormVect.z = arc.Plane.Normal.Z;

                        // The angle between the arc plane's Z axis and its normal drives the
                        // orientation flag below.
                        double axvector = Vector3d.VectorAngle(arc.Plane.ZAxis, arc.Plane.Normal);

                        // ArcOrientation is set only when the angle matches one of the two
                        // compared values; otherwise it keeps the struct default.
                        if (RhinoMath.EpsilonEquals(axvector, 180.0, 0.00001)) line.ArcOrientation = EArcAngleOrientation.EAAO_CLOCK;
                        if (RhinoMath.EpsilonEquals(axvector, 0.0, 0.00001)) line.ArcOrientation = EArcAngleOrientation.EAAO_COUNTERCLOCK;
                    }
                }

                lines.Add(ref line);
            }
            return lines;
        }

        /// <summary>
        /// Rebuilds a Rhino curve from an AxisVM line record. Every type other than l3dLINE is
        /// treated as an arc.
        /// </summary>
        private Curve RLine3dToCurve(RLine3d line)
        {
            Point3d p1 = new Point3d(line.P1.x, line.P1.y, line.P1.z);
            Point3d p2 = new Point3d(line.P2.x, line.P2.y, line.P2.z);
            if (line.LineType == ELine3dType.l3dLINE)
            {
                return new Line(p1, p2).ToNurbsCurve();
            }
            else
            {
                // The arc is rebuilt from its start point, a start tangent and its end point, so
                // the tangent direction decides which way round the arc goes. The tangent is the
                // cross product of the radius vector (start minus centre) and the stored normal.
                Point3d center = new Point3d(line.ArcCenter.x, line.ArcCenter.y, line.ArcCenter.z);
                Vector3d dir = new Vector3d(p1 - center);
                Vector3d dir2 = new Vector3d(line.NormVect.x, line.NormVect.y, line.NormVect.z);
                Vector3d normalvector;
                // Example: centre at the origin, start (1,0,0), normal (0,0,1). Clockwise gives
                // dir x normal = (0,-1,0), and counter-clockwise gives normal x dir = (0,1,0),
                // which turns anticlockwise when seen from +Z.
                if (line.ArcOrientation == EArcAngleOrientation.EAAO_CLOCK)
                {
                    normalvector = Vector3d.CrossProduct(dir, dir2);
                }
                else
                {
                    normalvector = Vector3d.CrossProduct(dir2, dir);
                }
                return new Arc(p1, normalvector, p2).ToNurbsCurve();
            }
        }

        /// <summary>
        /// Converts a line record that refers to nodes by id into a Rhino curve, reading the end
        /// coordinates from the model's node list.
        /// </summary>
        private Curve RLineDataToCurve(RLineData lineData)
        {
            RPoint3d p1 = new RPoint3d();
            // A failed lookup is reported, but the method goes on with the point left as
            // constructed, so the curve is still built from that point.
            var error1 = axNodes.GetNodeCoord(lineData.NodeId1, ref p1);
            if (error1 <= 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(error1), "Loadcase", $"Load Panel: get coordinates of node #{lineData.NodeId1}.", "");

            RPoint3d p2 = new RPoint3d();
            var error2 = axNodes.GetNodeCoord(lineData.NodeId2, ref p2);
            if (error2 <= 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(error2), "Loadcase", $"Load Panel: get coordinates of node #{lineData.NodeId2}.", "");

            Point3d p1_ = new Point3d(p1.x, p1.y, p1.z);
            Point3d p2_ = new Point3d(p2.x, p2.y, p2.z);

            if (lineData.GeomType == ELineGeomType.lgtCircleArc)
            {
                RCircleArcGeomData c = lineData.CircleArc;
                Point3d center_ = new Point3d(c.Center.x, c.Center.y, c.Center.z);
                Vector3d dir = new Vector3d(p1_ - center_);
                Vector3d normal = new Vector3d(c.NormalVector.x, c.NormalVector.y, c.NormalVector.z);
                Vector3d normalvector;
                // The sign of Alfa picks the arc direction the same way ArcOrientation does in
                // RLine3dToCurve: a negative value uses dir x normal, and zero or positive uses
                // normal x dir.
                if (c.Alfa < 0)
                {
                    normalvector = Vector3d.CrossProduct(dir, normal);
                }
                else
                {
                    normalvector = Vector3d.CrossProduct(normal, dir);
                }
                return new Arc(p1_, normalvector, p2_).ToNurbsCurve();
            }
            else if (lineData.GeomType == ELineGeomType.lgtStraightLine)
            {
                return new Line(p1_, p2_).ToNurbsCurve();
            }
            // Geometry types other than circle arc and straight line give null, so callers must
            // handle a missing curve.
            return null;
        }

        /// <summary>
        /// Runs mesh generation for each item whose startMeshing flag is set. The returned list
        /// holds clones of the items that meshed with no errors. Items that were not started, or
        /// that produced errors, are left out.
        /// </summary>
        public List<Structs.AxMeshSettings> DrawMeshOnMembersDomains(List<AxMeshSettings> meshSettings)
        {
            List<Structs.AxMeshSettings> returnable = new List<Structs.AxMeshSettings>();

            // An empty input returns at once and leaves the model's selection untouched.
            if (meshSettings.Count == 0) return returnable;

            List<Structs.AxMeshSettings> settingsToProcess = new List<Structs.AxMeshSettings>();

            //membersMeshSettings are processed at first.
            List<Structs.AxMeshSettings> membersMeshSettings = meshSettings.Where(x => x != null && x.Value.Type == ItemType.member).Select(x => x.Value).ToList();
            // All member settings go first, in input order, and domain settings follow sorted by
            // ascending elementSize.
            settingsToProcess.AddRange(membersMeshSettings);

            //Next processed is domains mesh settings.
            List<AxDomainMeshSettings> domainMeshSettings = meshSettings.Where(x => x != null && x.Value.Type == ItemType.domain).Select(x => (AxDomainMeshSettings)x.Value).ToList();
            settingsToProcess.AddRange(domainMeshSettings.OrderBy(x => x.elementSize));

            List<int> errorPointsUID = new List<int>();
            List<int> errorLinesUID = new List<int>();

            // Selection of error geometry stays on only if no failing domain item has
            // selectErrorPointsLines cleared. A single cleared flag turns it off for the whole
            // batch.
            bool selection = true;
            foreach (var item in settingsToProcess)
            {
                if (item.startMeshing)
                {
                    item.GenerateMesh(axModel);

                    // Each non-null error is cloned into the component's errorList before the item
                    // is skipped.
                    if (item.ErrorList.Count > 0)
                    {
                        foreach (var error in item.ErrorList)
                        {
                            if (error != null)
                                errorList.Add(new AXISVMError { Value = error.Clone() });
                        }

                        // Only domain items carry UIDs of the offending points and lines; member
                        // items with errors contribute messages only.
                        if (item.Type == ItemType.domain)
                        {
                            AxDomainMeshSettings item_dms = item as AxDomainMeshSettings;
                            errorPointsUID.AddRange(item_dms.errorPointUIDList);
                            errorLinesUID.AddRange(item_dms.errorLineUIDList);

                            if (!item_dms.selectErrorPointsLines) selection = item_dms.selectErrorPointsLines;
                        }
                        continue;
                    }

                    // Only error-free items reach this point.
                    returnable.Add(item.Clone());
                }
            }

            // When no item failed, both UID lists are empty and nothing is selected.
            if (selection)
            {
                foreach (int errorpointUID in errorPointsUID)
                {
                    // UIDs are mapped to the current index before selecting; the model is
                    // refreshed after each selection.
                    int id = axNodes.get_IndexOfUID(errorpointUID);
                    axNodes.Selected[id] = ELongBoolean.lbTrue;
                    axModel.Refresh();
                }

                foreach (int errorlineUID in errorLinesUID)
                {
                    int id = axLines.get_IndexOfUID(errorlineUID);
                    axLines.Selected[id] = ELongBoolean.lbTrue;
                    axModel.Refresh();
                }
            }
            else 
            {
                // Clears every node, line and domain selection, so a failing batch leaves nothing
                // highlighted.
                axNodes.SelectAll(ELongBoolean.lbFalse);
                axLines.SelectAll(ELongBoolean.lbFalse);
                axDomains.SelectAllOthers(ELongBoolean.lbFalse);
                axDomains.SelectAllSlabs(ELongBoolean.lbFalse);
                axDomains.SelectAllWalls(ELongBoolean.lbFalse);
                axModel.Refresh();
            }

            return returnable;
        }

        /// <summary>
        /// Creates the spring characteristics that do not already exist in this model, then looks
        /// up each input's model index by its UID. Only the newly processed items are returned, as
        /// clones.
        /// </summary>
        public List<Structs.AxSpringCharacteristics> DrawSpringChars(List<AxSpringCharacteristics> springChars)
        {
            List<Structs.AxSpringCharacteristics> returnable = new List<Structs.AxSpringCharacteristics>();
            // An empty input returns before the model is queried.
            if (springChars.Count == 0) return returnable;

            //Get axis spring cards in the model, if there are any.
            var fakeAXspringchar = new Structs.AxSpringCharacteristics();
            // The empty instance is used only to call GetAxItemList, which reads the spring
            // characteristics already stored in the model.
            var scsInTheModel = fakeAXspringchar.GetAxItemList(appData);

            //Get only those, which are in this axis model. I don't want to get spring characteristics with same name just because they are defined in a different model.
            List<AxSpringCharacteristics> sameChars = springChars.
                Where(x => { return scsInTheModel.Any(y => { return y.Equals(x.Value); }); }).
                ToList();

            // Except keeps set semantics, so duplicate inputs are processed once.
            List<AxSpringCharacteristics> successfulChars = springChars.Except(sameChars).ToList();

            //Go ahoead with those, which are absolutely new.
            foreach (var sc in successfulChars)
            {
                if (sc == null) continue;

                Structs.AxSpringCharacteristics sch = sc.Value;

                //Delete spring parameter if new one has the same name we are just creating.
                int id = axSpringParams.IndexOfName(sch.name);
                // An existing parameter with the same name is deleted first; the check is for an
                // index greater than zero.
                if (id > 0)
                {
                    axSpringParams.Delete(id);
                    // The sentinel -100 is written to axisid here. The second loop tests uid
                    // against -100.
                    sch.axisid = -100;
                }

                //Construct Axis spring characteristic.
                RSpringParam_V161 p = new RSpringParam_V161 { SpringType = sch.springType.t };

                //First we must know the spring type
                //Than we can check the other properties.
                if (p.SpringType == ESpringParType.eSpringUSER)
                {
                    // The user-defined spring type fills common fields first; the nonlinearity
                    // kind then decides which stiffness fields are set.
                    p.NNType = sch.nnType.t;
                    p.DOFType = sch.springDOFType.t;
                    p.KVib = sch.kVib;
                    p.DampingType = sch.springDampingType.t;

                    if (p.NNType == ESpringParNNType.eSpringLIN)
                    {
                        p.K = sch.k;
                        p.C = sch.c;
                    }
                    else if (p.NNType == ESpringParNNType.eSpringNL)
                    {
                        p.NLESimplified = sch.nleSimplified ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        p.NonLinearity = sch.springNonlinearity.t;
                        p.NLDefType = sch.springNLDefType.t;
                        p.MatrixType = sch.springStiffnessType.t;

                        // Tension and compression values are set only for non-function
                        // definitions. Function-type springs get their curve after creation
                        // instead.
                        if (!(p.NLDefType == ESpringParNLDefType.eSpringPNL_FUNC))
                        {
                            p.K_T = sch.k_T;
                            p.K_C = sch.k_C;
                            p.ResistanceDef_T = sch.resistanceDef_T ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            p.ResistanceDef_C = sch.resistanceDef_C ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            p.TangentStiffness_T = sch.tangentStiffness_T;
                            p.TangentStiffness_C = sch.tangentStiffness_C;
                            p.Resistance_T = sch.resistance_T;
                            p.Resistance_C = sch.resistance_C;
                            p.C_t = sch.c_T;
                            p.C_C = sch.c_C;
                        }
                    }
                    else if (p.NNType == ESpringParNNType.eSpringNLP)
                    {
                        // The plastic nonlinear variant always sends NLESimplified false, and
                        // sends both resistance definitions as true regardless of the input.
                        p.NLESimplified = ELongBoolean.lbFalse;
                        p.NonLinearity = sch.springNonlinearity.t;
                        p.NLDefType = sch.springNLDefType.t;
                        p.MatrixType = sch.springStiffnessType.t;
                        p.HardeningRule = sch.springHardeningRule.t;

                        if (!(p.NLDefType == ESpringParNLDefType.eSpringPNL_FUNC))
                        {
                            p.K_T = sch.k_T;
                            p.K_C = sch.k_T;
                            p.ResistanceDef_T = ELongBoolean.lbTrue;
                            p.ResistanceDef_C = ELongBoolean.lbTrue;
                            p.TangentStiffness_T = sch.tangentStiffness_T;
                            p.TangentStiffness_C = sch.tangentStiffness_C;
                            p.Resistance_T = sch.resistance_T;
                            p.Resistance_C = sch.resistance_C;
                            p.C_t = sch.c_T;
                            p.C_C = sch.c_C;
                        }
                    }
                }
                else if (p.SpringType == ESpringParType.eSpringISOL)
                {
                    // Isolators send vertical stiffness and then only the fields of their subtype.
                    // Any other isolator type sends just the vertical stiffness.
                    p.IsolatorType = sch.isolatorType.t;
                    p.VerticalStiffness = sch.verticalStiffness;

                    switch (p.IsolatorType)
                    {
                        case ESpringParIsolatorType.eSpringRUBBER:
                            p.K1 = sch.k1;
                            p.kt = sch.kT;
                            p.F1 = sch.f1;
                            break;

                        case ESpringParIsolatorType.eSpringSLIDER:
                            p.Mu = sch.mu;
                            p.R = sch.r;
                            break;

                        case ESpringParIsolatorType.eSpringCUSTOM:
                            p.HorizontalStiffness = sch.horizontalStiffness;
                            p.Ksi = sch.ksi;
                            break;
                    }
                }
                else if (p.SpringType == ESpringParType.SPT_WARPING)
                {
                    // Warping springs carry only the WF value.
                    p.WF = sch.wF;
                }

                //Create spring characteristic.
                int err = axSpringParams.Add_V161(sc.Value.name, ref p);
                // A result of zero or less is an error code and the item is skipped. Otherwise the
                // result is the new index.
                if (err <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<ESpringParError>(err), "Spring Characteristics",
                        $"Spring characteristics (name: {sch.name}, type: {sch.springType}) have not been sent.", "");
                    continue;
                }
                else
                {
                    //If type is curve, points have to be added after spring characteristics creation.
                    if (p.NLDefType == ESpringParNLDefType.eSpringPNL_FUNC)
                    {
                        // Function points pair funcU[i] with funcF[i], so funcF needs at least as
                        // many entries as funcU. For example, funcU {0, 1} and funcF {0, 5} give
                        // the points (0,0) and (1,5).
                        List<RPoint2d> fPoints = new List<RPoint2d>();
                        for (int i = 0; i < sch.funcU.Count; i++)
                        {
                            fPoints.Add(new RPoint2d { Coord1 = sch.funcU[i], Coord2 = sch.funcF[i] });
                        }
                        axSpringParams[err].FunctionPoints = fPoints.ToArray();
                    }
                    // The UID read back here is what the second loop uses to find the index again.
                    sc.Value.uid = axSpringParams.get_UID(err);
                }
            }

            //Add Spring Characteristic
            foreach (var springChar in springChars)
            {
                // This loop covers every input, including those already in the model, so existing
                // items also get their axisid refreshed.
                if (springChar == null || springChar.Value.uid == -100) continue;

                // A result of zero or less means the UID was not found, and axisid is left
                // unchanged.
                int fakeerr = axSpringParams.IndexOfUID(springChar.Value.uid);
                if (fakeerr <= 0)
                    AddError(null, "Spring Characteristics",
                        $"Spring characteristics ID not found for UID #{springChar.Value.uid}", "");
                else
                    springChar.Value.axisid = fakeerr;

                // Only items that went through the creation loop are returned.
                if (successfulChars.Contains(springChar))
                    returnable.Add(springChar.Value.Clone());
            }

            return returnable;
        }

        /// <summary>
        /// Keeps the diaphragms whose isRigidBody flag is false, as the same instances.
        /// </summary>
        public List<AxDiaphragm> GetDiaphragms(List<AxDiaphragm> diaphragms)
        {
            List<AxDiaphragm> returnable = new List<AxDiaphragm>();
            foreach (AxDiaphragm rb in diaphragms)
            {
                if (rb.Value.isRigidBody == false)
                {
                    returnable.Add(rb);
                }
            }
            return returnable;
        }

        /// <summary>
        /// Wraps the lines of each diaphragm flagged as a rigid body in a new AxRigidBody; the
        /// other fields are not carried over.
        /// </summary>
        public List<AxRigidBody> GetRigidBodies(List<AxDiaphragm> diaphragms)
        {
            List<AxRigidBody> returnable = new List<AxRigidBody>();
            foreach (AxDiaphragm rb in diaphragms)
            {
                if (rb.Value.isRigidBody == true)
                {
                    returnable.Add(new AxRigidBody(rb.Value.lines));
                }
            }
            return returnable;
        }

        /// <summary>
        /// Sends each rigid body as its array of line ids. Failures are reported and left out of
        /// the result.
        /// </summary>
        public List<Structs.AxRigidBody> DrawRigidBodies(List<AxRigidBody> rbs)
        {
            List<Structs.AxRigidBody> returnable = new List<Structs.AxRigidBody>();
            foreach (AxRigidBody rb in rbs)
            {
                var err = axRigidBodies.Add(rb.Value.lines.axisid_line.ToArray());
                if (err <= 0) AddError(Converter.GetErrorEnumMember<ERigidBodiesError>(err), "Rigid Element", "Rigid Elements have not been sent.", "");
                else
                {
                    // The id is taken as the collection's Count after the Add, so it assumes the
                    // new body is the last one.
                    rb.Value.axis_id = axRigidBodies.Count;
                    returnable.Add(rb.Value.Clone());
                }
            }

            return returnable;
        }

        /// <summary>
        /// Sends each diaphragm with its degree-of-freedom setting as an int and its line ids. Only
        /// successful ones are returned.
        /// </summary>
        public List<Structs.AxDiaphragm> DrawDiaphragms(List<AxDiaphragm> diaphragms)
        {
            List<Structs.AxDiaphragm> returnable = new List<Structs.AxDiaphragm>();
            foreach (AxDiaphragm dia in diaphragms)
            {
                var err = axDiaphragms.Add((int)dia.Value.degreeOfFreedom.t, dia.Value.lines.axisid_line.ToArray());
                if (err <= 0) AddError(Converter.GetErrorEnumMember<EDiaphragmError>(err), "Diaphragm", "Diaphragm(s) have not been sent.", "");
                else
                {
                    // As with rigid bodies, the new diaphragm is assumed to sit at index Count.
                    dia.Value.axis_id = axDiaphragms.Count;
                    returnable.Add(dia.Value.Clone());
                }
            }

            return returnable;
        }

        /// <summary>
        /// Sends each edge connection as its first line id and first domain id, plus six stiffness
        /// and six resistance values.
        /// </summary>
        public List<Structs.AxEdgeConnection> DrawEdgeConnections(List<AxEdgeConnection> edgeconnections)
        {
            List<Structs.AxEdgeConnection> returnable = new List<Structs.AxEdgeConnection>();
            // One record and two value structs are reused for every edge. Each field is
            // overwritten on every pass, so no value carries over between edges.
            REdgeConnectionRec gem_edgeconnection = new REdgeConnectionRec();
            RStiffnesses stiffnesses = new RStiffnesses();
            RResistances resistances = new RResistances();
            foreach (AxEdgeConnection edge in edgeconnections)
            {
                // An edge with no lines or no domain ids is skipped; edges after it are still
                // sent.
                if (edge.Value.line.axisid_line.Count == 0 || edge.Value.domain.axisid_domain.Count == 0) continue;
                gem_edgeconnection.LineId = edge.Value.line.axisid_line[0];
                // Only the first line id and the first domain id are used; both lists are checked
                // above.
                gem_edgeconnection.DomainId = edge.Value.domain.axisid_domain[0];
                stiffnesses.x = edge.Value.stiffnesses.x;
                stiffnesses.y = edge.Value.stiffnesses.y;
                stiffnesses.z = edge.Value.stiffnesses.z;
                stiffnesses.xx = edge.Value.stiffnesses.xx;
                stiffnesses.yy = edge.Value.stiffnesses.yy;
                stiffnesses.zz = edge.Value.stiffnesses.zz;
                gem_edgeconnection.Stiffnesses = stiffnesses;
                resistances.x = edge.Value.resistances.x;
                resistances.y = edge.Value.resistances.y;
                resistances.z = edge.Value.resistances.z;
                resistances.xx = edge.Value.resistances.xx;
                resistances.yy = edge.Value.resistances.yy;
                resistances.zz = edge.Value.resistances.zz;
                gem_edgeconnection.Resistances = resistances;
                // The Add result is stored as axis_id whether it is an index or an error code.
                edge.Value.axis_id = axEdgeConnections.Add(ref gem_edgeconnection);
                if (edge.Value.axis_id <= 0) AddError(Converter.GetErrorEnumMember<EEdgeConnectionError>(edge.Value.axis_id), "Edge Connection", "Edge Connection(s) have not been set.", "");
                // Failed edges are still returned, with the error code in axis_id.
                returnable.Add(edge.Value.Clone());
            }

            return returnable;
        }

        /// <summary>
        /// References of type RT_NONE that are not yet in the model are returned as they
        /// are. Those that already have an id are read back from the model. All other references
        /// are created.
        /// </summary>
        public List<Structs.AxReference> DrawReferences(List<AxReference> references)
        {
            List<Structs.AxReference> returnable = new List<Structs.AxReference>();
            foreach (AxReference axRef in references)
            {
                if (axRef == null) continue;

                // A reference with no id and no type has nothing to send or read.
                if (axRef.Value.axisid <= 0 && axRef.Value.refType.t == EReferenceType.RT_NONE)
                {
                    returnable.Add(axRef.Value.Clone());
                    continue;
                }

                // The model result, the type and the data for creation are built in this record
                // and the RRefData next to it.
                RReference gem_ref = new RReference();
                gem_ref.ReferenceType = axRef.Value.refType.t;
                RRefData rRefData = new RRefData();
                //Get data from Axis.
                if (axRef.Value.axisid > 0 && axRef.Value.refType.t == EReferenceType.RT_NONE)
                {
                    // A reference that has an id but no type is read back. Its type is replaced by
                    // the stored one, and its points or angle are copied from the matching data.
                    axReferences.GetItem(axRef.Value.axisid, ref gem_ref);
                    rRefData = gem_ref.ReferenceData;
                    axRef.Value.refType.t = gem_ref.ReferenceType;
                    switch (gem_ref.ReferenceType)
                    {
                        case EReferenceType.RT_POINT:
                            axRef.Value.P1 = RPoint3dToPoint3d(rRefData.Point.P);
                            break;

                        case EReferenceType.RT_VECTOR:
                            axRef.Value.P1 = RPoint3dToPoint3d(rRefData.Vector.P1);
                            axRef.Value.P2 = RPoint3dToPoint3d(rRefData.Vector.P2);
                            break;

                        case EReferenceType.RT_AXIS:
                            axRef.Value.P1 = RPoint3dToPoint3d(rRefData.Axis.P1);
                            axRef.Value.P2 = RPoint3dToPoint3d(rRefData.Axis.P2);
                            break;

                        case EReferenceType.RT_PLANE:
                            axRef.Value.P1 = RPoint3dToPoint3d(rRefData.Plane.P1);
                            axRef.Value.P2 = RPoint3dToPoint3d(rRefData.Plane.P2);
                            axRef.Value.P3 = RPoint3dToPoint3d(rRefData.Plane.P3);
                            break;

                        case EReferenceType.RT_ANGLE:
                            axRef.Value.beta = rRefData.Beta.Beta;
                            break;
                        case EReferenceType.RT_NONE:
                            break;
                    }
                    // A read-back reference is returned without being re-created.
                    returnable.Add(axRef.Value.Clone());
                    continue;
                }

                //Set data to Axis.
                if (gem_ref.ReferenceType == EReferenceType.RT_ANGLE)
                {
                    // Only the data field that matches the reference type is filled; the other
                    // fields are left as constructed.
                    RRefBeta _rRefBeta = new RRefBeta { Beta = axRef.Value.beta };
                    rRefData.Beta = _rRefBeta;
                }

                if (gem_ref.ReferenceType == EReferenceType.RT_POINT)
                {
                    RRefPoint _rRefPoint = new RRefPoint { P = Point3dToRPoint3d(axRef.Value.P1) };
                    rRefData.Point = _rRefPoint;
                }

                if (gem_ref.ReferenceType == EReferenceType.RT_VECTOR)
                {
                    RRefVector _rRefVector = new RRefVector { P1 = Point3dToRPoint3d(axRef.Value.P1), P2 = Point3dToRPoint3d(axRef.Value.P2) };
                    rRefData.Vector = _rRefVector;
                }

                if (gem_ref.ReferenceType == EReferenceType.RT_AXIS)
                {
                    RRefAxis _rRefAxis = new RRefAxis { P1 = Point3dToRPoint3d(axRef.Value.P1), P2 = Point3dToRPoint3d(axRef.Value.P2) };
                    rRefData.Axis = _rRefAxis;
                }

                if (gem_ref.ReferenceType == EReferenceType.RT_PLANE)
                {
                    RRefPlane _rRefPlane = new RRefPlane { P1 = Point3dToRPoint3d(axRef.Value.P1), P2 = Point3dToRPoint3d(axRef.Value.P2), P3 = Point3dToRPoint3d(axRef.Value.P3) };
                    rRefData.Plane = _rRefPlane;
                }

                gem_ref.ReferenceData = rRefData;
                // Any reference reaching this point is added as a new item, even one that already
                // had a positive id. A positive result replaces that id.
                int err = axReferences.Add(ref gem_ref);
                if (err <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<EGeneralError>(err), "Reference", "Reference(s) have not been created.", "");
                }
                else
                    axRef.Value.axisid = err;

                // References that failed are returned too, with their previous axisid.
                returnable.Add(axRef.Value.Clone());
            }
            return returnable;
        }

        /// <summary>
        /// Creates each storey, writes the returned id back and returns the created storeys as
        /// clones. Storeys left empty are deleted from the model afterwards.
        /// </summary>
        public List<Structs.AxStorey> DrawStoreys(List<AxStorey> storeys)
        {
            List<Structs.AxStorey> returnable = new List<Structs.AxStorey>();
            // The value z is not used afterwards; an empty list leaves it 0.
            double z = storeys.Count > 0 ? storeys[0].Value.z : 0;
            foreach (AxStorey st in storeys)
            {
                int err = st.Value.Create(axStoreys);
                // Only a negative result counts as an error here; a zero result is stored as the
                // id.
                if (err < 0)
                {
                    AddError(Converter.GetErrorEnumMember<EGeneralError>(err), "Storey", $"Storey(s) called {st.Value.name} has not been created.", "");
                }
                else
                {
                    st.Value.axisid = err;
                    returnable.Add(st.Value.Clone());
                }
            }

            // The cleanup runs after all storeys have been created, so it can also remove empty
            // storeys that were already in the model.
            bool emptyStoreys = axStoreys.HasEmptyStorey == ELongBoolean.lbTrue;
            if (emptyStoreys)
            {
                // The deleted count is passed to AddError with no error code, as a note.
                int emptyNum = axStoreys.DeleteEmptyStoreys();
                AddError(null, "Storey", $"Note: {emptyNum} empty storeys have been deleted from the model.", "");
            }

            return returnable;
        }

        /// <summary>
        /// Copies the coordinates one to one, with no unit or axis change.
        /// </summary>
        public RPoint3d Point3dToRPoint3d(Point3d point)
        {
            return new RPoint3d { x = point.X, y = point.Y, z = point.Z };
        }

        /// <summary>
        /// The inverse of Point3dToRPoint3d; the two calls round-trip a point unchanged.
        /// </summary>
        public Point3d RPoint3dToPoint3d(RPoint3d point)
        {
            return new Point3d { X = point.x, Y = point.y, Z = point.z };
        }
    }
}
