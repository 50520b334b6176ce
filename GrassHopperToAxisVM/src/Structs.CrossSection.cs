/*
 * Sends cross-sections from Grasshopper data into an AxisVM model, reads existing model
 * cross-sections back into `CrossSection` objects, and defines the `Material` record used
 * alongside them. `GenCrs` picks one of three paths: catalog, parametric (plain or composite) or
 * self-drawn polylines. Before adding anything it looks for a match in the shared
 * `appData.crsInModel` and `appData.crs_sent` lists, and it records each successful addition in
 * both. `GetCSPolygonsFromDatabase` turns a model cross-section's outline into preview curves,
 * closed polycurves and a padded bounding box. `SetupAxItem` fills `crs_sent` from the model so
 * that later `GenCrs` calls can reuse sections that already exist.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Param = GrassHopperToAxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class CrossSection : IAXISVMItem
        {
            /// <summary>
            /// Reads the outline segments of a model cross-section and appends them to
            /// `polygonPoints`, `ghPreviewItems` and `pcList` without clearing them first, so a
            /// second call on the same object adds the geometry again. It returns false for a null
            /// section, a null polygon or a polygon with no line data. When it returns early,
            /// geometry from the earlier polygons stays appended and no bounding box is computed.
            /// </summary>
            public bool GetCSPolygonsFromDatabase(AxisVMCrossSection selectedCS)
            {
                Array arr = null;
                // Segments build up in this polycurve across polygon boundaries. It is stored and
                // restarted only when it becomes closed.
                PolyCurve pc = new PolyCurve();
                if (selectedCS == null)
                {
                    return false;
                }
                // The AxisVM polygon list is indexed from 1, so the loop runs from 1 to Count
                // inclusive.
                csPolygons = selectedCS.ShapePolygonList;
                for (int i = 1; i <= csPolygons.Count; i++) //polygon
                {
                    AxisVMPolygon2d polygon = csPolygons[i];
                    if (polygon == null)
                    {
                        return false;
                    }

                    // Fills `arr` with one record per straight or arc segment of the polygon. Each
                    // record is then read as an `RLine2D`.
                    polygon.BulkGetLineData(ref arr);

                    if (arr == null || arr.Length == 0)
                    {
                        return false;
                    }

                    foreach (RLine2D item in arr) //item = line2d & arc2d from the polygon
                    {
                        RPoint2d startPoint = item.StartPoint, endPoint = item.EndPoint;
                        // Only the x coordinate is shifted, by `xOffset`. All preview geometry is
                        // built from these shifted points.
                        RPoint2d spt = new RPoint2d { Coord1 = startPoint.Coord1 + xOffset, Coord2 = startPoint.Coord2 + 0.0 },
                            ept = new RPoint2d { Coord1 = endPoint.Coord1 + xOffset, Coord2 = endPoint.Coord2 + 0.0 };
                        // Only each segment's start point is recorded. For a closed chain, the end
                        // point is the next segment's start.
                        polygonPoints.Add(Converter.RPoint2dToPoint3d(spt));

                        if (item.Line2DType == ELine2dType.l2dtLINE)
                        {
                            var line1 = new Line(Converter.RPoint2dToPoint3d(spt), Converter.RPoint2dToPoint3d(ept));
                            pc.Append(new Line(Converter.RPoint2dToPoint3d(spt), Converter.RPoint2dToPoint3d(ept)));
                            ghPreviewItems.Add(new Grasshopper.Kernel.Components.GH_CustomPreviewItem { Geometry = new GH_Line(line1) });
                        }
                        else //circle arc
                        {
                            // The arc center is shifted by the same `xOffset`, so that radius and
                            // tangent vectors are computed in shifted coordinates.
                            RPoint2d centerPoint = item.CircleArcCenter; var center = new RPoint2d { Coord1 = centerPoint.Coord1 + xOffset, Coord2 = centerPoint.Coord2 + 0.0 };
                            // An arc whose start and end coincide is treated as a full circle. An
                            // `Arc` built from start, tangent and end would be undefined in that
                            // case.
                            if (startPoint.Coord1 == endPoint.Coord1 && startPoint.Coord2 == endPoint.Coord2) //circle
                            {
                                // The radius is the length of the vector from the start point to
                                // the center. For example, center (2,0) and start (0,0) give a
                                // vector (2,0) and a radius of 2.
                                Vector3d radius = new Vector3d(center.Coord1 - spt.Coord1, center.Coord2 - spt.Coord2, 0.0);
                                var circle = new Circle(Converter.RPoint2dToPoint3d(center), radius.Length);
                                pc.Append(new Arc(circle, 2 * Math.PI));
                                ghPreviewItems.Add(new Grasshopper.Kernel.Components.GH_CustomPreviewItem { Geometry = new GH_Circle(circle) });
                                // Adds the point lying across the circle from the start, computed
                                // as start plus twice the start-to-center vector. This uses the
                                // unshifted start point. With the numbers above the result is
                                // (4,0).
                                polygonPoints.Add(new Point3d(Converter.RPoint2dToPoint3d(startPoint) + 2 * radius));
                            }
                            else //arc
                            {
                                Vector3d dirAtStart;
                                // The tangent at the start is the start-to-center vector (rx, ry)
                                // rotated a quarter turn. Counterclockwise gives (ry, −rx);
                                // clockwise gives (−ry, rx). For example, center (0,0) and start
                                // (1,0) give r = (−1,0), so counterclockwise yields (0,1), heading
                                // upward.
                                if (item.ArcAngleOrientation == EArcAngleOrientation.EAAO_COUNTERCLOCK)
                                {
                                    dirAtStart = new Vector3d(center.Coord2 - spt.Coord2, -(center.Coord1 - spt.Coord1), 0.0);
                                }
                                else
                                {
                                    dirAtStart = new Vector3d(-(center.Coord2 - spt.Coord2), center.Coord1 - spt.Coord1, 0.0);
                                }
                                // Rhino's three-argument `Arc` fixes the arc from its start point,
                                // the tangent there and its end point, so the orientation chosen
                                // above decides which side the arc bulges to.
                                var arc = new Arc(Converter.RPoint2dToPoint3d(spt), dirAtStart, Converter.RPoint2dToPoint3d(ept));
                                pc.Append(arc);
                                ghPreviewItems.Add(new Grasshopper.Kernel.Components.GH_CustomPreviewItem { Geometry = new GH_Arc(arc) });
                            }
                        }

                        // Once the appended segments close a loop, the loop is stored and a fresh
                        // polycurve is started, so each closed boundary ends up as a separate
                        // entry in `pcList`.
                        if (pc.IsClosed)
                        {
                            pcList.Add(pc);
                            pc = new PolyCurve();
                        }
                    }
                }

                // The bounding box is the union of every preview item's clipping box, flattened to
                // z = 0.
                if (ghPreviewItems.Count > 0)
                {
                    List<Point3d> minPoints = new List<Point3d>(), maxPoints = new List<Point3d>();
                    foreach (var item in ghPreviewItems)
                    {
                        minPoints.Add(item.Geometry.ClippingBox.Min);
                        maxPoints.Add(item.Geometry.ClippingBox.Max);
                    }
                    double maxX = maxPoints.Select(x => x.X).Max(), maxY = maxPoints.Select(x => x.Y).Max();
                    double minX = minPoints.Select(x => x.X).Min(), minY = minPoints.Select(x => x.Y).Min();
                    boundingBox = new BoundingBox(minX, minY, 0, maxX, maxY, 0);
                    csMinX = minX; //xOffset should not be added, it's only for the preview.

                    // The padding on each axis is 20% of the extent, clamped to the range
                    // 0.01–0.02. A width of 0.3 gives 0.06, clamped to 0.02. A width of 0.02 gives
                    // 0.004, raised to 0.01.
                    double xAdd = Math.Min(Math.Max((maxX - minX) * 0.2, 0.01), 0.02), yAdd = Math.Min(Math.Max((maxY - minY) * 0.2, 0.01), 0.02);
                    boundingBox.Inflate(xAdd, yAdd, 0.0);

                    // The callback runs only when at least one preview item exists, after the box
                    // has been set.
                    OnPolygonsGotFromDatabase();
                }

                return true;
            }

            /// <summary>
            /// Makes sure this cross-section exists in the first AxisVM model and returns its model
            /// index. A negative result means failure: either -1 when no model or shape is
            /// available, or an AxisVM error code that is also reported to `ghComponent`. On
            /// success it updates `appData.crsInModel`, `appData.crs_sent`, `axisID` and `axisUID`.
            /// </summary>
            public int GenCrs(AxGH_Component ghComponent)
            {
                AxisAppData appData = ghComponent.appData;
                // The model collection is indexed from 1, so `Models[1]` is the first model.
                IAxisVMCrossSections? axCrsList = null;
                if(appData != null && appData.axApp != null && appData.axApp.Models != null && appData.axApp.Models.Count > 0 && appData.axApp.Models[1] != null)
                    axCrsList = appData.axApp.Models[1].CrossSections;
                
                if (axCrsList == null) return -1;

                // A null `crs_draw`, or one named "Default", means a catalog or parametric
                // section. Any other `crs_draw` is sent as drawn polylines.
                if (crs_draw == null || crs_draw.name.Equals("Default"))
                {
                    if (this.csShape.Equals("")) return -1;
                    if (!this.sendAsParametric)
                    {
                        ECrossSectionShapeEx shape = ECrossSectionShapeEx.cseUSER_DEFINED;
                        try
                        {
                            // `Enum.Parse` throws when `csShape` is not an `ECrossSectionShapeEx`
                            // member name. That case is reported as an error and returns -1.
                            shape = (ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), this.csShape);
                        }
                        catch (Exception exc)
                        {
                            ghComponent.AddError(null, "", "Invalid Cross-Section Shape.");
                            return -1;
                        }
                        // The dictionary indexer throws if `csName` is not a key. The table entry
                        // is then chosen by matching `tableFileName`.
                        List<CSTableData> list = AxCatalogTools.csNameDict[this.csName];
                        int tableID = list.Find(x => x.tableFileName == this.tableFileName).tableID;
                        string tableIDString = tableID.ToString();
                        string name = this.csName;
                        // The lookups run in a fixed order: a known model entry with the same
                        // shape, table and name; then an earlier sent copy equal to this object;
                        // only then is a new catalog section added. This keeps repeated calls from
                        // creating duplicates.
                        if (appData.crsInModel.Exists(x => CrossSectionData.Equals(x, new CrossSectionData(shape, tableIDString, name))))
                        {
                            return appData.crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(shape, tableIDString, name))).index;
                        }
                        else if (appData.crs_sent.Exists(x => x.Equals(this)))
                        {
                            return appData.crs_sent.Find(x => x.Equals(this)).axisID;
                        }
                        else
                        {
                            // `AddFromCatalogTable` returns a negative error code on failure. That
                            // code is turned into an `ECrossSectionEditorError` name for the
                            // message.
                            int id = axCrsList.AddFromCatalogTable(tableID, this.csName);
                            if (id < 0)
                                ghComponent.AddError(Converter.GetErrorEnumMember<ECrossSectionEditorError>(id), 
                                    "Cross-Section", "Cross-Section has not been added to the AXISVM model (CS name: " + csName + ").");
                            else
                            {
                                appData.crsInModel.Add(new CrossSectionData(shape, tableIDString, name, id));
                                this.axisID = id;
                                this.axisUID = axCrsList.get_UID(id);
                                // A clone is stored, so later changes to this object do not alter
                                // the record that future `Equals` lookups run against.
                                appData.crs_sent.Add(Clone());
                            }
                            return id;
                        }
                    }
                    else
                    {
                        if (!crs_param.IsComposite)
                        {
                            // A positive index for a name that this session already knows about
                            // means the name is taken by a section that must either be reused or
                            // moved aside.
                            int index = axCrsList.IndexOf(this.csName);
                            if (index > 0 && (appData.crsInModel.Exists(x => x.name == this.csName) || appData.crs_sent.Exists(x => x.csName == this.csName)))
                            {
                                var deleteCS = axCrsList[index];
                                // Rebuilds a `CrossSection` from the model's stored parameters so
                                // it can be compared with this one through `Equals`.
                                var tempCRS = new CrossSection
                                {
                                    csName = deleteCS.Name,
                                    csShape = deleteCS.CrossSectionShapeEx.ToString(),
                                    sendAsParametric = true
                                };
                                tempCRS.FillParamsFromDatabase(this.crs_param.Shape, deleteCS);
                                if (Equals(tempCRS)) //if the found CS has the same parameters, use it instead of deleting and redrawing it
                                {
                                    // Polygons are loaded only when none exist yet, because
                                    // `GetCSPolygonsFromDatabase` appends to them.
                                    if (ghPreviewItems.Count == 0)
                                        GetCSPolygonsFromDatabase(deleteCS);
                                    return index;
                                }

                                // Renaming the old section in the model and in whichever
                                // bookkeeping list holds it frees `csName` for the new draw. The
                                // old entry stays in the model under the suffixed name.
                                deleteCS.Name = this.csName + "_TO_DELETE";
                                if (appData.crsInModel.Exists(x => x.name == this.csName))
                                {
                                    var tempcrs = appData.crsInModel.Find(x => x.name == this.csName);
                                    tempcrs.name = this.csName + "_TO_DELETE";
                                }
                                else if (appData.crs_sent.Exists(x => x.csName == this.csName))
                                {
                                    var tempcrs = appData.crs_sent.Find(x => x.csName == this.csName);
                                    tempcrs.csName += "_TO_DELETE";
                                }
                            }
                            // `DrawParametricsCS` returns the new model index, or a negative
                            // `ECrossSectionError` code.
                            int id = crs_param.DrawParametricsCS(axCrsList, this.csName);
                            if (id < 0)
                            {
                                ghComponent.AddError(Converter.GetErrorEnumMember<ECrossSectionError>(id), 
                                    "Parametric Cross-Section", "Parametric Cross-Section has not been created (CS name: " + this.csName + ").");
                                // On failure any previously loaded outline is dropped, so no
                                // preview is shown for a section that was not created.
                                csPolygons?.Clear();
                            }
                            else
                            {
                                appData.crsInModel.Add(new CrossSectionData(this.crs_param.Shape, "", csName, id));
                                GetCSPolygonsFromDatabase(axCrsList[id]);
                                this.axisID = id;
                                this.axisUID = axCrsList.get_UID(id);
                                appData.crs_sent.Add(Clone());
                            }
                            return id;
                        }
                        else
                        {
                            // Composite sections skip the reuse comparison and always rename an
                            // existing same-named section before drawing.
                            int index = axCrsList.IndexOf(this.csName);
                            if (index > 0 && (appData.crsInModel.Exists(x => x.name == this.csName) || appData.crs_sent.Exists(x => x.csName == this.csName)))
                            {
                                var deleteCS = axCrsList[index];
                                deleteCS.Name = this.csName + "_TO_DELETE";
                                if (appData.crsInModel.Exists(x => x.name == this.csName))
                                {
                                    var tempcrs = appData.crsInModel.Find(x => x.name == this.csName);
                                    tempcrs.name = this.csName + "_TO_DELETE";
                                }
                                else if (appData.crs_sent.Exists(x => x.csName == this.csName))
                                {
                                    var tempcrs = appData.crs_sent.Find(x => x.csName == this.csName);
                                    tempcrs.csName += "_TO_DELETE";
                                }
                            }
                            // Each material and cross-section part is generated first,
                            // recursively, so that its model index is stored on the parameter
                            // before the composite is drawn from those indices.
                            foreach (var item in crs_param.CSParameterList)
                            {
                                if (item.Type == typeof(Material) && item.MaterialValue != null)
                                    item.MaterialIndex = item.MaterialValue.GenMat(ghComponent);
                                if (item.Type == typeof(CrossSection) && item.CSValue != null)
                                    item.CSIndex = item.CSValue.GenCrs(ghComponent);
                            }
                            int id = crs_param.DrawParametricsCS(axCrsList, this.csName);
                            if (id < 0)
                            {
                                ghComponent.AddError(Converter.GetErrorEnumMember<ECrossSectionError>(id), 
                                    "Parametric Cross-Section", "Composite Parametric Cross-Section has not been created (CS name: " + this.csName + ").");
                                csPolygons?.Clear();
                            }
                            else
                            {
                                appData.crsInModel.Add(new CrossSectionData(this.crs_param.Shape, "", csName, id));
                                GetCSPolygonsFromDatabase(axCrsList[id]);
                                this.axisID = id;
                                this.axisUID = axCrsList.get_UID(id);
                                appData.crs_sent.Add(Clone());
                            }
                            return id;
                        }
                    }
                }
                else //self drawn
                {
                    // Converts every segment of every polyline into a straight AxisVM line. Each
                    // polyline becomes one polygon in the list.
                    Structs.AxCrossSectionDrawn crs = crs_draw;
                    AxisVMPolygon2dList lines = new AxisVMPolygon2dListClass();
                    foreach (var polyline in crs.polylines)
                    {
                        AxisVMPolygon2d polygon = new AxisVMPolygon2dClass();
                        for (int i = 0; i < polyline.SegmentCount; i++)
                        {
                            AxisVMLine2d line = new AxisVMLine2dClass();
                            RPoint2d startRPoint2d = new RPoint2d();
                            RPoint2d endRPoint2d = new RPoint2d();
                            startRPoint2d.Coord1 = polyline.SegmentAt(i).FromX;
                            startRPoint2d.Coord2 = polyline.SegmentAt(i).FromY;
                            endRPoint2d.Coord1 = polyline.SegmentAt(i).ToX;
                            endRPoint2d.Coord2 = polyline.SegmentAt(i).ToY;
                            line.SetLinePoints(ref startRPoint2d, ref endRPoint2d);
                            polygon.AddLine(line);
                        }
                        lines.Add(polygon);
                    }

                    // An existing section with this name is compared geometrically only if this
                    // session has already recorded it. The key has the same constructor form used
                    // when drawn sections are recorded below.
                    int index = axCrsList.IndexOf(crs.name);
                    if (index > 0 && (appData.crsInModel.Exists(x => CrossSectionData.Equals(x, new CrossSectionData(0, "", crs.name, -500, true))) 
                        || appData.crs_sent.Exists(x => x.crs_draw.name == crs.name)))
                    {
                        var comparedCS = axCrsList[index];
                        var cmpPolygons = comparedCS.ShapePolygonList;
                        // The sections can be equal only if their polygon counts match. The loop
                        // condition stops at the first mismatch.
                        bool equal = cmpPolygons.Count == lines.Count;
                        double eps = 0.0001;
                        for (int i = 1; equal && i <= cmpPolygons.Count; i++)
                        {
                            //return false if not equal
                            //if the points of two consequtive polygon are the same, the cs is the same
                            if (cmpPolygons == null || lines == null || cmpPolygons.Count == 0 || lines.Count == 0)
                            {
                                equal = false;
                                break;
                            }
                            // Both lists are indexed from 1, and polygons are compared pairwise in
                            // order.
                            AxisVMPolygon2d cmpPolygon = cmpPolygons[i], linesPolygon = lines[i];
                            AxisVMObjectCreator oc = appData.axApp.ObjectCreator;
                            AxisVMPolygon2d pg = oc.NewPolygon2d();
                            // Polygons with different line counts or hole flags are unequal
                            // without any point check.
                            if (cmpPolygon.LineCount != linesPolygon.LineCount || cmpPolygon.Hole != linesPolygon.Hole)
                            {
                                equal = false;
                                break;
                            }
                            // The offset between the first pair of start points sets the expected
                            // translation. Every other start and end point must show the same
                            // offset, so a shifted copy of the same outline counts as equal.
                            double xAdd = 0, yAdd = 0;
                            for (int j = 1; j <= cmpPolygon.LineCount; j++) //check matching lines in both polygons
                            {
                                RPoint2d sP1 = new RPoint2d(), eP1 = new RPoint2d(), sP2 = new RPoint2d(), eP2 = new RPoint2d();
                                cmpPolygon.get_Line(j).GetLinePoints(ref sP1, ref eP1);
                                linesPolygon.get_Line(j).GetLinePoints(ref sP2, ref eP2);
                                if (j == 1)
                                {
                                    // For example, a model start point of (1.0, 2.0) and a new
                                    // start point of (0.5, 2.0) give xAdd = 0.5 and yAdd = 0. A
                                    // later pair then fails if its x difference falls outside the
                                    // open range (0.4999, 0.5001).
                                    xAdd = sP1.Coord1 - sP2.Coord1;
                                    yAdd = sP1.Coord2 - sP2.Coord2;
                                }
                                // The tolerance is strict: a difference exactly `eps` away from
                                // the expected offset already counts as a mismatch.
                                if (sP1.Coord1 - sP2.Coord1 <= xAdd - eps || sP1.Coord1 - sP2.Coord1 >= xAdd + eps
                                    || eP1.Coord1 - eP2.Coord1 <= xAdd - eps || eP1.Coord1 - eP2.Coord1 >= xAdd + eps
                                    || sP1.Coord2 - sP2.Coord2 <= yAdd - eps || sP1.Coord2 - sP2.Coord2 >= yAdd + eps
                                    || (eP1.Coord2 - eP2.Coord2 <= yAdd - eps || eP1.Coord2 - eP2.Coord2 >= yAdd + eps)
                                        )
                                {
                                    equal = false;
                                    break;
                                }
                            }
                        }
                        // The existing section is reused only when its name matches and every
                        // polygon passed the offset check.
                        if (comparedCS.Name == crs.name && equal) //if the CS is close enough, use it instead of deleting one and creating a new one
                        {
                            return index;
                        }

                        // Overwrites the existing entry with the new outline under the suffixed
                        // name. The `AddCustomWithUserParams` call below then adds a fresh section
                        // under the original name.
                        int tempIndex = axCrsList.ReplaceWithCustom(index, string.Format("{0}_TO_DELETE", crs.name), lines, crs.prType.t);
                        // Success requires the replacement to keep its position and have a
                        // positive index. Any other result is reported using the returned value as
                        // an editor error code.
                        if (tempIndex != index || tempIndex <= 0)
                            ghComponent.AddError(Converter.GetErrorEnumMember<ECrossSectionEditorError>(tempIndex), 
                                "Cross-Section From Polygon", "Cross-Section replacement has not been successful (CS name: " + csName + ").");
                        else
                        {
                            if (appData.crsInModel.Exists(x => x.name == csName))
                            {
                                var deleteCS = appData.crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(0, "", crs.name, -500, true)));
                                deleteCS.name = crs.name + "_TO_DELETE";
                            }
                            else if (appData.crs_sent.Exists(x => x.csName == csName))
                            {
                                var tempcrs = appData.crs_sent.Find(x => x.crs_draw.name == crs.name);
                                tempcrs.csName += "_TO_DELETE";
                            }
                        }
                    }
                    // The user parameters start default-initialized and are passed by reference to
                    // the add call.
                    RCrossSectionUserParams userParams = new RCrossSectionUserParams();
                    int newIndex = axCrsList.AddCustomWithUserParams(crs.name, lines, crs.prType.t, ref userParams);
                    if (newIndex < 0)
                        ghComponent.AddError(Converter.GetErrorEnumMember<ECrossSectionEditorError>(newIndex), 
                            "Cross-Section From Polygon", "Cross-Section has not been added to the AXISVM model (CS name: " + this.csName + ").");
                    else
                    {
                        // Self-drawn sections are recorded with shape 0 and an empty table ID, the
                        // same form that the lookup at the start of this branch builds.
                        appData.crsInModel.Add(new CrossSectionData(0, "", crs.name, newIndex, true));
                        this.axisID = newIndex;
                        this.axisUID = axCrsList.get_UID(newIndex);
                        appData.crs_sent.Add(Clone());
                    }
                    return newIndex;
                }


            }

            /// <summary>
            /// Returns the input parameter list of a newly created component: `GH_CRS_D` for drawn
            /// sections and `GH_sec_Text` otherwise. The choice follows the same "Default" rule as
            /// `GenCrs`.
            /// </summary>
            public List<IGH_Param> GetIGHParamList(bool param = false)
            {
                GH_Component comp = null;
                if (crs_draw != null && !crs_draw.name.Equals("Default")) comp = new Param.GH_CRS_D();
                else comp = new Param.GH_sec_Text();
                var paramList = comp.Params.Input;

                return paramList;
            }

            /// <summary>
            /// Loads every cross-section of the current model into `CrossSection` objects and
            /// appends them to `appData.crs_sent`, so later `GenCrs` calls find and reuse them.
            /// Returns false only when no model is available.
            /// </summary>
            public bool SetupAxItem(AxisAppData appData)
            {
                List<CrossSection> crsList = new List<CrossSection>();
                IAxisVMModel? axModel = appData?.GetAxModel();
                if (axModel == null) return false;
                var axCrsList = axModel.CrossSections;

                int n = axCrsList.Count;
                for (int i = 1; i <= n; i++) //get data, store it in a list of CrossSections
                {
                    CrossSection? tempCrs = null;
                    var axCrs = axCrsList[i];
                    string shape = axCrs.CrossSectionShapeEx.ToString();
                    string csname = axCrs.Name;
                    string file = "";
                    // Sections with a user-defined shape are treated as drawn. All others are
                    // treated as catalog or parametric.
                    bool isSelfDrawn = shape == ECrossSectionShapeEx.cseUSER_DEFINED.ToString();
                    if (AxCatalogTools.csNameDict.ContainsKey(csname))
                    {
                        // When the name appears in the catalog dictionary, the first listed table
                        // file is used.
                        file = AxCatalogTools.csNameDict[csname][0].tableFileName;
                    }
                    if (isSelfDrawn)
                    {
                        ECrossSectionProcess proc = axCrs.Process;
                        AxCrossSectionDrawn crs_d = new AxCrossSectionDrawn(csname, new List<Polyline>(), new ENUM_CrossSectionProcess(proc));
                        tempCrs = new CrossSection(crs_d);
                    }
                    else
                    {
                        tempCrs = new CrossSection(shape, file, csname);
                        // A non-drawn section with no catalog file is marked parametric.
                        if (file == "")
                        {
                            tempCrs.sendAsParametric = true;
                        }
                    }
                    // The loop counter is the section's 1-based model index.
                    tempCrs.axisID = i;
                    tempCrs.axisUID = axCrs.UID;
                    tempCrs.FillParamsFromDatabase(axCrs.CrossSectionShapeEx, axCrs);
                    // This fills `pcList`, which the drawn-section branch below converts to
                    // polylines.
                    tempCrs.GetCSPolygonsFromDatabase(axCrs);
                    if (isSelfDrawn)
                    {
                        var polylines = new List<Polyline>();
                        foreach (var item in tempCrs.pcList)
                        {
                            // Only closed curves made entirely of straight segments convert to a
                            // `Polyline`. Loops containing arcs or circles fail this test and are
                            // skipped.
                            bool validPL = item.TryGetPolyline(out Polyline pl);
                            if (validPL)
                                polylines.Add(pl);
                        }
                        // The empty polyline list set at construction is replaced only if at least
                        // one loop converted.
                        if (polylines.Count > 0)
                        {
                            tempCrs.crs_draw.polylines = polylines;
                        }
                    }
                    crsList.Add(tempCrs);
                }
                appData.crs_sent.AddRange(crsList);
                return true;
            }
        }
        public partial class Material : IAXISVMItem
        {
            public string designCode; //used for obtaining coefficients from the database
            public string name;
            public int axisUID = -100; //API unique ID (based on order of creation)
            public int axisID = -100; //index in the list (can change when items before it are deleted)
            /// <summary>
            /// Set only for custom materials, through the three-argument constructor.
            /// </summary>
            public AxMatProps? matProps = null;
            public bool isCustom = false;
            /// <summary>
            /// Copies the strings when they are not null. Unlike the three-argument form, this
            /// leaves `isCustom` false.
            /// </summary>
            public Material(string designCode, string name)
            {
                this.designCode = designCode == null ? null : string.Copy(designCode);
                this.name = name == null ? null : string.Copy(name);
            }
            public Material()
            {
                designCode = null;
                name = null;
            }
            /// <summary>
            /// Marks the material as custom and keeps the given references without copying them.
            /// </summary>
            public Material(string designCode, string name, AxMatProps matProperties)
            {
                this.name = name;
                this.designCode = designCode;
                matProps = matProperties;
                isCustom = true;
            }
            /// <summary>
            /// Each access builds a new instance, so changing the result never affects later
            /// defaults.
            /// </summary>
            public static Material Default => new Material("ndcEuroCode", "S 235");
            public GHAxSelectItemType SelectItemType => GHAxSelectItemType.sitMaterial;
            /// <summary>
            /// Compares name, design code, properties and the custom flag. `axisID` and `axisUID`
            /// are not compared, so a clone and its source compare equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    Material test = (Material)obj;
                    bool areEqual = true;
                    // Two null names are equal. A non-null name is compared with `string.Equals`.
                    areEqual = areEqual && ((name == null && test.name == null) || (name != null && name.Equals(test.name)));
                    areEqual = areEqual && ((designCode == null && test.designCode == null) || (designCode != null && designCode.Equals(test.designCode)));
                    areEqual = areEqual && ((matProps == null && test.matProps == null) || (matProps != null && matProps.Equals(test.matProps)));
                    areEqual = areEqual && isCustom == test.isCustom;
                    return areEqual;
                }
            }
            /// <summary>
            /// The three-argument constructor always sets `isCustom` to true. The initializer then
            /// restores the source's real value along with both IDs.
            /// </summary>
            public Material Clone()
            {
                // A null designCode or name is kept as null in the copy.
                return (new Material(designCode == null ? null : string.Copy(designCode), name == null ? null : string.Copy(name), matProps?.Clone())
                {
                    isCustom = this.isCustom,
                    axisID = this.axisID,
                    axisUID = this.axisUID
                });
            }
            /// <summary>
            /// A constant hash keeps the rule that equal objects share a hash code, whatever fields
            /// `Equals` reads. The cost is that every `Material` falls into one hash bucket.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }
            /// <summary>
            /// Produces "code / name", where the code text is taken from the design code. Custom
            /// materials with properties get an extra line describing those properties.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                string codeText = "";
                if (designCode != null)
                {
                    // `CamelCaseStringTools` holds its input in static state. `Word` must
                    // therefore be set immediately before the Get calls that read it.
                    CamelCaseStringTools.Word = designCode.ToString();
                    codeText = CamelCaseStringTools.GetWordWithoutPrefix(CamelCaseStringTools.GetAllSeparatorsToList()[0]);
                }
                sb.Append(codeText + " / " + this.name);
                if (this.isCustom && this.matProps != null)
                {
                    // `designCode` must be an `ENationalDesignCode` member name here. Otherwise
                    // `Enum.Parse` throws, for a null value as well as an unknown one.
                    sb.Append(" \n" + this.matProps.ToString((ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), this.designCode)));
                }
                return sb.ToString();
            }
        }
    }
}
