/*
 * Connects a Grasshopper component to an AxisVM model over COM. It starts and waits for the AxisVM
 * application, opens a new or saved model, and keeps that model's collections in fields. It
 * converts element indices to and from UIDs, adds catalog or polygon-drawn materials and
 * cross-sections, adds load groups and load combinations, and runs a linear analysis. Materials
 * and cross-sections are cached in matlsInModel and crsInModel so repeated requests reuse existing
 * AxisVM IDs. InitializeFromSkratch or InitializeFromFile must run first, because every other
 * method reads the collection fields they set. Failures are collected in errorList through
 * AddError rather than thrown.
 */
using Grasshopper;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using AxisVM;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using GH_IO.Serialization;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p1 : GH_Component
    {
        /// <summary>
        /// Changes each member in place and returns the same list instance, so callers holding the
        /// list see the cleared UIDs too.
        /// </summary>
        public List<Structs.AxisMember> ClearUIDs(List<Structs.AxisMember> source)
        {
            foreach (Structs.AxisMember item in source)
            {
                item.ClearPointUIDs();
                item.ClearLineUIDs();
                item.ClearMeshSurfaceUIDs();
                item.ClearDomainUIDs();
            }
            return source;
        }

        /// <summary>
        /// Each element of the untyped array is cast to int by the foreach, and the returned UIDs
        /// keep the input order.
        /// </summary>
        public List<int> GetPointUIDs(Array input)
        {
            List<int> idd = new List<int>();
            foreach (int id in input)
            {
                idd.Add(axNodes.get_UID(id));
            }
            return idd;
        }

        /// <summary>
        /// Only indices greater than zero are kept, so a UID that resolves to zero or a negative
        /// value is dropped silently. The result can then be shorter than the input and no longer
        /// lines up with it by position.
        /// </summary>
        public List<int> GetPointIDsFromUIDs(List<int> input)
        {
            List<int> idd = new List<int>();
            foreach (int id in input)
            {
                if (axNodes.get_IndexOfUID(id) > 0)
                {
                    idd.Add(axNodes.get_IndexOfUID(id));
                }
            }
            return idd;
        }

        /// <summary>
        /// Same as GetPointUIDs, but for the line collection.
        /// </summary>
        public List<int> GetLineUIDs(Array input)
        {
            List<int> idd = new List<int>();
            foreach (int id in input)
            {
                idd.Add(axLines.get_UID(id));
            }
            return idd;
        }

        /// <summary>
        /// Same filtering as GetPointIDsFromUIDs: line UIDs that resolve to an index of zero or
        /// below are left out.
        /// </summary>
        public List<int> GetLineIDsFromUIDs(List<int> input)
        {
            List<int> idd = new List<int>();
            foreach (int id in input)
            {
                if (axLines.get_IndexOfUID(id) > 0)
                {
                    idd.Add(axLines.get_IndexOfUID(id));
                }
            }
            return idd;
        }

        /// <summary>
        /// Same as GetPointUIDs, but for the surface collection.
        /// </summary>
        public List<int> GetMeshSurfaceUIDs(Array input)
        {
            List<int> idd = new List<int>();
            foreach (int id in input)
            {
                idd.Add(axSurfaces.get_UID(id));
            }
            return idd;
        }

        /// <summary>
        /// Same filtering as GetPointIDsFromUIDs, applied to surfaces.
        /// </summary>
        public List<int> GetMeshSurfaceIDsFromUIDs(List<int> input)
        {
            List<int> idd = new List<int>();
            foreach (int id in input)
            {
                if (axSurfaces.get_IndexOfUID(id) > 0)
                {
                    idd.Add(axSurfaces.get_IndexOfUID(id));
                }
            }
            return idd;
        }

        /// <summary>
        /// Same as GetPointUIDs, but for the domain collection.
        /// </summary>
        public List<int> GetDomainUIDs(Array input)
        {
            List<int> idd = new List<int>();
            foreach (int id in input)
            {
                idd.Add(axDomains.get_UID(id));
            }
            return idd;
        }

        /// <summary>
        /// Same filtering as GetPointIDsFromUIDs, applied to domains.
        /// </summary>
        public List<int> GetDomainIDsFromUIDs(List<int> input)
        {
            List<int> idd = new List<int>();
            foreach (int id in input)
            {
                if (axDomains.get_IndexOfUID(id) > 0)
                {
                    idd.Add(axDomains.get_IndexOfUID(id));
                }
            }
            return idd;
        }

        /// <summary>
        /// The error enum may be null, as GenMat and GenCrs pass it, so the stored error then
        /// carries only its texts.
        /// </summary>
        private void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
        }

        /// <summary>
        /// Runs the linear analysis with automatic correction and no dialogs, then sets the static
        /// display to maximum von Mises stress for load cases. Writing values on nodes, lines and
        /// surfaces is turned off.
        /// </summary>
        void axisRunAnalysis()
        {
            axCalculation.LinearAnalysis(ECalculationUserInteraction.cuiUserInteractionWithAutoCorrectNoShow);
            var ParamsDisplayStt = new RWriteValuesTo
            {
                Lines = ELongBoolean.lbFalse,
                MinMaxOnly = ELongBoolean.lbFalse,
                Nodes = ELongBoolean.lbFalse,
                Surfaces = ELongBoolean.lbFalse
            };

            var ParamsDisplay = new RBasicDisplayParameters
            {
                DisplayMode = default(EDisplayMode),
                WriteValuesTo = ParamsDisplayStt,
                DisplayShape = default(EDisplayShape),
                ResultComponent = EResultComponent.RESULT_STRESS_SIGMA_MISES_MAX_IE_IF_SPECIAL_ENDING,
                Scale = 1.0
            };

            var ParamsDisplayStress = new RExtendedDisplayParameters
            {
                DisplayedEnvelopes = default(EDisplayedEnvelopes),
                DisplayAnalysisType = default(EDisplayAnalysisType),
                BasicDispParams = ParamsDisplay,
                MinMaxType = EMinMaxType.mtMinMax,
                ResultsType = EResultType.rtLoadCase,
                SectPlaneContour = ELongBoolean.lbTrue
            };

            Array MRE = new int[50000];

            axWindows.SetStaticDisplayParameters(1, ref ParamsDisplayStress, 1, ref MRE);
        }

        #region Materials & CrossSections

        /// <summary>
        /// Returns the AxisVM material index for a design code and name pair, or -1 when the code
        /// is not a member name of ENationalDesignCode. A pair that is already cached is not added
        /// to the catalog a second time.
        /// </summary>
        int GenMat(Structs.Material_OBSOLETE_V5p0 material)
        {
            ENationalDesignCode nationalDesignCode = default(ENationalDesignCode);
            try
            {
                nationalDesignCode = (ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), material.designCode);
            }
            catch (Exception)
            {
                AddError(null, "", "Invalid Material Design Code.", "");
                return -1;
            }
            string name = material.name;
            // The probe MaterialData has no index, so whether it matches a cached entry depends on
            // how MaterialData.Equals compares the two.
            if (!matlsInModel.Exists(x => MaterialData.Equals(x, new MaterialData(nationalDesignCode, name))))
            {
                int resultID = axMaterials.AddFromCatalog(nationalDesignCode, name);
                matlsInModel.Add(new MaterialData(nationalDesignCode, name, resultID));
                return resultID;
            }
            else
            {
                int resultID = matlsInModel.Find(x => MaterialData.Equals(x, new MaterialData(nationalDesignCode, name))).index;
                return resultID;
            }
        }

        /// <summary>
        /// Takes one of two paths: a catalog cross-section when there is no drawn shape or the
        /// drawn shape is named "Default", otherwise a custom cross-section built from the drawn
        /// polylines. It returns the AxisVM index, or a negative value on failure.
        /// </summary>
        int GenCrs(Structs.CrossSection_OBSOLETE_V5p0 crssec)
        {
            if (crssec.crs_draw == null || crssec.crs_draw.name.Equals("Default"))
            {
                // An empty shape string means no cross-section is wanted, so -1 comes back without
                // an error entry.
                if (crssec.csShape.Equals(""))
                {
                    return -1;
                }
                else
                {
                    ECrossSectionShapeEx shape = 0;
                    try
                    {
                        shape = (ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), crssec.csShape);
                    }
                    catch (Exception)
                    {
                        AddError(null, "", "Invalid Cross-Section Shape.", "");
                        return -1;
                    }
                    // The cache key holds the table ID as a string, while the numeric tableID is
                    // what AddFromCatalogTable receives.
                    string tableID = crssec.tableID.ToString();
                    string name = crssec.csName;
                    if (!crsInModel.Exists(x => CrossSectionData.Equals(x, new CrossSectionData(shape, tableID, name))))
                    {
                        int resultID = axCrossSections.AddFromCatalogTable(crssec.tableID, name);
                        crsInModel.Add(new CrossSectionData(shape, tableID, name, resultID));
                        return resultID;
                    }
                    else
                    {
                        int resultID = crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(shape, tableID, name))).index;
                        return resultID;
                    }
                }
            }
            else
            {
                Structs.AxCrossSectionDrawn_OBSOLETE_V5p0 crs = crssec.crs_draw;

                // Each polyline becomes one AxisVM polygon and each segment becomes one 2D line.
                // Only X and Y are read, so Z is ignored.
                AxisVMPolygon2dList plgList = new AxisVMPolygon2dListClass();

                foreach (Polyline polyline in crs.polylines)
                {
                    AxisVMPolygon2d temp1 = new AxisVMPolygon2dClass();
                    for (int i = 0; i < polyline.SegmentCount; i++)
                    {
                        AxisVMLine2d temp2 = new AxisVMLine2dClass();
                        RPoint2d p1 = new RPoint2d();
                        RPoint2d p2 = new RPoint2d();
                        p1.Coord1 = polyline.SegmentAt(i).FromX;
                        p1.Coord2 = polyline.SegmentAt(i).FromY;
                        p2.Coord1 = polyline.SegmentAt(i).ToX;
                        p2.Coord2 = polyline.SegmentAt(i).ToY;
                        temp2.SetLinePoints(ref p1, ref p2);
                        temp1.AddLine(temp2);
                    }
                    plgList.Add(temp1);
                }

                // The old shape is compared only when the model already has a cross-section of
                // this name and the cache holds a drawn entry for it. The probe sets the drawn
                // flag to true and carries a placeholder index.
                int historyCrsID = axCrossSections.IndexOf(crs.name);
                if (historyCrsID > 0 && crsInModel.Exists(x => CrossSectionData.Equals(x, new CrossSectionData(0, "", crs.name, -500, true))))
                {
                    CrossSectionData prevCrsInModelData = crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(0, "", crs.name, -500, true)));
                    AxisVMCrossSection prevCrsInModel = axCrossSections.get_Item(historyCrsID);
                    AxisVMPolygon2dList plgList_prev = prevCrsInModel.ShapePolygonList;
                    bool polygonsTheSame = true;
                    const double tolerance = 0.0001;
                    // AxisVM polygon lists are 1-based. When the previous list is empty this loop
                    // never runs, so the shapes count as the same.
                    for (int i = 1; i <= plgList_prev.Count; i++)
                    {
                        if (!(plgList_prev != null && plgList != null && plgList_prev.Count != 0) || plgList.Count == 0 || plgList.Count != plgList_prev.Count)
                        {
                            polygonsTheSame = false;
                            break;
                        }
                        AxisVMPolygon2d plg_prev = plgList_prev[i];
                        AxisVMPolygon2d plg_curr = plgList[i];
                        AxisVMPolygon2d polygon2d = axApp.ObjectCreator.NewPolygon2d();
                        if (plg_prev.LineCount != plg_curr.LineCount || !(plg_prev.Hole == plg_curr.Hole))
                        {
                            polygonsTheSame = false;
                            break;
                        }
                        // The offset between the first start points of the old and new polygon is
                        // the reference. Every endpoint must differ by that same offset within
                        // 0.0001 in X and in Y, so a shape that was only moved as a whole still
                        // matches. Example: first points (1.0, 2.0) and (0.5, 2.0) give an offset
                        // of (0.5, 0). Later points (3.0, 2.0) and (2.5, 2.0) pass, but (3.0, 2.0)
                        // and (2.6, 2.0) fail.
                        double dFirstX = 0, dFirstY = 0;
                        for (int j = 1; j <= plg_prev.LineCount; j++)
                        {
                            RPoint2d pp1 = new RPoint2d(), pp2 = new RPoint2d(), pc1 = new RPoint2d(), pc2 = new RPoint2d();
                            plg_prev.get_Line(j).GetLinePoints(ref pp1, ref pp2);
                            plg_curr.get_Line(j).GetLinePoints(ref pc1, ref pc2);
                            if (j == 1)
                            {
                                dFirstX = pp1.Coord1 - pc1.Coord1;
                                dFirstY = pp1.Coord2 - pc1.Coord2;
                            }
                            if (!((pp1.Coord1 - pc1.Coord1) > (dFirstX - tolerance) && (pp1.Coord1 - pc1.Coord1) < (dFirstX + tolerance) && (pp2.Coord1 - pc2.Coord1) > (dFirstX - tolerance) && (pp2.Coord1 - pc2.Coord1) < (dFirstX + tolerance) && (pp1.Coord2 - pc1.Coord2) > (dFirstY - tolerance) && (pp1.Coord2 - pc1.Coord2) < (dFirstY + tolerance)) || !((pp2.Coord2 - pc2.Coord2) > (dFirstY - tolerance) && (pp2.Coord2 - pc2.Coord2) < (dFirstY + tolerance)))
                            {
                                polygonsTheSame = false;
                                // This break leaves only the line loop. The flag is never set back
                                // to true, so the outer loop cannot undo the mismatch.
                                break;
                            }
                        }
                    }
                    // An unchanged shape under the same name reuses the existing index and adds
                    // nothing.
                    if (prevCrsInModel.Name == crs.name && polygonsTheSame)
                    {
                        return historyCrsID;
                    }
                    else
                    {
                        // A changed shape renames the old cross-section with a "_TO_DELETE" suffix
                        // and gives it the new polygons, then falls through to add a fresh one
                        // under the original name. The replacement counts as successful only when
                        // it returns the same positive index it was given.
                        int replaceID = axCrossSections.ReplaceWithCustom(historyCrsID, String.Format("{0}_TO_DELETE", crs.name), plgList, crs.prType.t);
                        if (!(replaceID == historyCrsID && replaceID > 0))
                        {
                            AddError((ECrossSectionEditorError)replaceID, "Cross-Section From Polygon", "Cross-Section replacement has not been successful.", "");
                        }
                        else
                        {
                            // Renaming the cache entry stops later lookups by the plain name from
                            // matching the old cross-section.
                            prevCrsInModelData.name = crs.name + "_TO_DELETE";
                        }
                    }
                }

                RCrossSectionUserParams ucp = new RCrossSectionUserParams();
                int resultID = axCrossSections.AddCustomWithUserParams(crs.name, plgList, crs.prType.t, ref ucp);
                // A negative result is an AxisVM editor error code. It is recorded and still
                // returned, and only non-negative results are cached, flagged as drawn.
                if (resultID < 0)
                {
                    AddError((ECrossSectionEditorError)resultID, "Cross-Section From Polygon", "Cross-Section has not been added to the AXISVM model.", "");
                }
                else
                {
                    crsInModel.Add(new CrossSectionData(0, "", crs.name, resultID, true));
                }

                return resultID;
            }
        }

        /// <summary>
        /// Refreshes each cached entry's index by looking its name up in the model. Entries are
        /// changed in place, so their indices follow the model's current numbering.
        /// </summary>
        List<CrossSectionData> UpdateCSIDs(List<CrossSectionData> source)
        {
            foreach (CrossSectionData item in source)
            {
                int id = axCrossSections.IndexOf(item.name);
                item.index = id;
            }
            return source;
        }

        #endregion Materials & CrossSections

        #region AxisVMSetup

        /// <summary>
        /// The order matters: create the application, wait until it has loaded, create a model,
        /// then take its collections. The catalog is not filled because a new model has nothing to
        /// reuse.
        /// </summary>
        public void InitializeFromSkratch()
        {
            InitializeAxisVMApplication();
            CheckLoadingOfAxisVMApplication();
            CreateNewModel();
            InitializeModelContents();
        }

        /// <summary>
        /// Unlike the fresh start, this also fills the caches from the loaded model so GenMat and
        /// GenCrs reuse what the file already contains.
        /// </summary>
        public void InitializeFromFile(string filename)
        {
            InitializeAxisVMApplication();
            CheckLoadingOfAxisVMApplication();
            LoadModelFromFile(filename);
            InitializeModelContents();
            FillModelCatalog();
        }

        void InitializeAxisVMApplication()
        {
            // The application stays hidden and is not closed automatically when the last reference
            // is released.
            axApp = new AxisVMApplicationClass()
            {
                CloseOnLastReleased = ELongBoolean.lbFalse,
                AskCloseOnLastReleased = ELongBoolean.lbTrue,
                Visible = ELongBoolean.lbFalse
            };
        }

        void CheckLoadingOfAxisVMApplication()
        {
            // Polls every 100 ms with no timeout, so the calling thread blocks until AxisVM
            // reports that it has loaded.
            while (axApp.Loaded != ELongBoolean.lbTrue)
            {
                Thread.Sleep(100);
            }
        }

        void CreateNewModel()
        {
            axModels = axApp.Models;
            axModel = axModels[axModels.New()];
        }

        void LoadModelFromFile(string filename)
        {
            axModels = axApp.Models;
            // Always uses model 1. A failed load only adds a warning, and later steps carry on
            // with whatever model 1 holds.
            axModel = axModels[1];
            ELongBoolean success = axModel.LoadFromFile(filename);
            if (success == ELongBoolean.lbFalse)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM model could not be loaded. Double-check the file path, please.");
            }
        }

        /// <summary>
        /// Must run after axModel is set, because every conversion, Gen and Fill method reads these
        /// fields.
        /// </summary>
        void InitializeModelContents()
        {
            axNodes = axModel.Nodes;
            axLines = axModel.Lines;
            axMembers = axModel.Members;
            axMaterials = axModel.Materials;
            axCrossSections = axModel.CrossSections;
            axLoads = axModel.Loads;
            axLoadcases = axModel.LoadCases;
            axNodalSupports = axModel.NodalSupports;
            axSurfaces = axModel.Surfaces;
            axCalculation = axModel.Calculation;
            axWindows = axModel.Windows;
            axDomains = axModel.Domains;
            axLoadGroups = axModel.LoadGroups;
            axLoadCombinations = axModel.LoadCombinations;
            axLineSupports = axModel.LineSupports;
            axDomainSupports = axModel.DomainSupports;
            axSurfaceSupports = axModel.SurfaceSupports;
            axLoadPanels = axModel.LoadPanels;
            axRigidBodies = axModel.RigidBodies;
            axReferences = axModel.References;
            axEdgeConnections = axModel.EdgeConnections;
            axDiaphragms = axModel.Diaphragm;
        }

        /// <summary>
        /// Appends to the existing lists using AxisVM's 1-based indices. Cross-section entries get
        /// an empty table ID and no drawn flag, so GenCrs treats them as catalog entries.
        /// </summary>
        public void FillModelCatalog()
        {
            for (int i = 1; i <= axMaterials.Count; i++)
            {
                matlsInModel.Add(new MaterialData(axMaterials.get_Item(i).NationalDesignCode, axMaterials.get_Item(i).Name, i));
            }
            for (int i = 1; i <= axCrossSections.Count; i++)
            {
                crsInModel.Add(new CrossSectionData(axCrossSections.get_Item(i).CrossSectionShapeEx, "", axCrossSections.get_Item(i).Name, i));
            }
        }
        #endregion AxisVMSetup

        #region LoadGroupLoadCombination

        /// <summary>
        /// Null entries are skipped. The struct's type values are turned into AxisVM enums by
        /// matching their ToString names, so a name with no match throws from Enum.Parse.
        /// </summary>
        public List<Structs.AxLoadGroup> LoadGroupFill(List<AxLoadGroup> lgs)
        {
            List<Structs.AxLoadGroup> result = new List<Structs.AxLoadGroup>();
            for (int i = 0; i < lgs.Count; i++)
            {
                if (lgs[i] is null)
                {
                    continue;
                }
                else
                {
                    lgs[i].Value.axisid = axLoadGroups.Add(lgs[i].Value.nameID, (ELoadGroupType)Enum.Parse(typeof(ELoadGroupType), lgs[i].Value.lgt.t.ToString()), lgs[i].Value.simultan ? ELongBoolean.lbTrue : ELongBoolean.lbFalse, (EGroupCombinationType)Enum.Parse(typeof(EGroupCombinationType), lgs[i].Value.lgct.t.ToString()));
                    // On any negative result from Add, the ID is looked up by name among existing
                    // groups and the last match wins. With no match, axisid stays negative and the
                    // entry is still returned.
                    if (lgs[i].Value.axisid < 0)
                    {
                        for (int j = 1; j <= axLoadGroups.Count; j++)
                        {
                            if (axLoadGroups[j].Name.Equals(lgs[i].Value.nameID))
                            {
                                lgs[i].Value.axisid = j;
                            }
                        }
                    }
                    result.Add(lgs[i].Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Works like LoadGroupFill for combinations. Each load case's stored axisid is used as
        /// given, so those IDs must already be set. Example: cases [A, null, B] with factors [1.35,
        /// 1.5, 1.0] skip position 1, giving IDs [A, B] and factors [1.35, 1.0].
        /// </summary>
        public List<Structs.AxLoadCombination_OBSOLETE_V5p0> LoadCombinationFill(List<AxLoadCombination_OBSOLETE_V5p0> lcos)
        {
            List<Structs.AxLoadCombination_OBSOLETE_V5p0> result = new List<Structs.AxLoadCombination_OBSOLETE_V5p0>();
            for (int i = 0; i < lcos.Count; i++)
            {
                if (lcos[i] is null)
                {
                    continue;
                }
                else
                {
                    List<int> axisLoadCaseIDs = new List<int>();
                    List<int> skippedPositions = new List<int>();
                    int position = 0;
                    // Null load cases are skipped together with their factors, so the two arrays
                    // still pair up by position.
                    foreach (Structs.AxLoadCase_OBSOLETE_V5p0 loadCase in lcos[i].Value.loadcases)
                    {
                        if (loadCase is null)
                        {
                            skippedPositions.Add(position++);
                            continue;
                        }
                        else
                        {
                            axisLoadCaseIDs.Add(loadCase.axisid);
                            position++;
                        }
                    }
                    // The indexed Where drops the factor at each skipped position, so factors and
                    // load-case IDs are passed as arrays of equal length.
                    lcos[i].Value.axisid = axLoadCombinations.Add(lcos[i].Value.nameID, (ECombinationType)Enum.Parse(typeof(ECombinationType), lcos[i].Value.lct.t.ToString()), lcos[i].Value.factors.Where((f, idx) => !skippedPositions.Contains(idx)).ToArray(), axisLoadCaseIDs.ToArray());
                    // On a negative result, the same name search as for load groups picks the last
                    // existing combination with this name.
                    if (lcos[i].Value.axisid < 0)
                    {
                        for (int j = 1; j <= axLoadCombinations.Count; j++)
                        {
                            if (axLoadCombinations[j].Name.Equals(lcos[i].Value.nameID))
                            {
                                lcos[i].Value.axisid = j;
                            }
                        }
                    }
                    result.Add(lcos[i].Value);
                }
            }
            return result;
        }

        #endregion LoadGroupLoadCombination
    }
}
