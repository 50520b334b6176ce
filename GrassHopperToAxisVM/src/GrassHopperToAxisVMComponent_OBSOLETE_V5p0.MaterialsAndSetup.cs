/*
 * Converts between AxisVM entity UIDs and positional indices, records errors, runs the linear
 * analysis, and creates or reuses materials, cross-sections, load groups and load combinations in
 * an AxisVM model driven over COM. InitializeFromSkratch or InitializeFromFile must run first:
 * they start the application, wait for it to load, open a model and cache its collection objects
 * (axNodes, axMaterials and the rest) in fields that every other method reads. The lists
 * matlsInModel and crsInModel act as a catalogue of what already exists in the model, so GenMat
 * and GenCrs return an existing index instead of adding a duplicate. The load group and load
 * combination fill methods write the AxisVM index back into each input object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rhino.Geometry;
using AxisVM;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p0 : GH_Component
    {
        #region Temps

        // -- //

        public List<int> GetPointUIDs(Array input)
        {
            List<int> output = new List<int>();
            // Each element of the array is treated as an AxisVM index and mapped to its UID, so
            // the output keeps the input order and length.
            foreach (int j in input) output.Add(axNodes.get_UID(j));
            return output;
        }
        public List<int> GetPointIDsFromUIDs(List<int> input)
        {
            List<int> output = new List<int>();
            // Only indices greater than zero are kept, so a UID that resolves to zero or below is
            // dropped and the output can be shorter than the input.
            foreach (int j in input) if (axNodes.get_IndexOfUID(j) > 0) output.Add(axNodes.get_IndexOfUID(j));
            return output;
        }

        public List<int> GetLineUIDs(Array input)
        {
            List<int> output = new List<int>();
            foreach (int j in input) output.Add(axLines.get_UID(j));
            return output;
        }
        public List<int> GetLineIDsFromUIDs(List<int> input)
        {
            List<int> output = new List<int>();
            foreach (int j in input) if (axLines.get_IndexOfUID(j) > 0) output.Add(axLines.get_IndexOfUID(j));
            return output;
        }

        public List<int> GetMeshSurfaceUIDs(Array input)
        {
            List<int> output = new List<int>();
            // Same index-to-UID mapping as for points, against the surface collection.
            foreach (int j in input) output.Add(axSurfaces.get_UID(j));
            return output;
        }
        public List<int> GetMeshSurfaceIDsFromUIDs(List<int> input)
        {
            List<int> output = new List<int>();
            // Positions in the output no longer match positions in the input once any UID has been
            // dropped.
            foreach (int j in input) if (axSurfaces.get_IndexOfUID(j) > 0) output.Add(axSurfaces.get_IndexOfUID(j));
            return output;
        }

        public List<int> GetDomainUIDs(Array input)
        {
            List<int> output = new List<int>();
            foreach (int j in input) output.Add(axDomains.get_UID(j));
            return output;
        }
        public List<int> GetDomainIDsFromUIDs(List<int> input)
        {
            List<int> output = new List<int>();
            // Domain UIDs follow the same greater-than-zero filter as the other collections.
            foreach (int j in input) if (axDomains.get_IndexOfUID(j) > 0) output.Add(axDomains.get_IndexOfUID(j));
            return output;
        }

        // -- //

        private void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            // Errors are collected in errorList instead of being thrown, so processing carries on
            // after a bad input.
            errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
        }

        private void axisRunAnalysis()
        {
            // The analysis runs with the AxisVM progress bar shown and must finish before the
            // display settings below apply to its results.
            axCalculation.LinearAnalysis(ECalculationUserInteraction.CALCULATION_USER_INTERACTION_PROGBAR_SHOW);

            // All four flags are false, so no result values are written as labels on lines, nodes
            // or surfaces.
            RWriteValuesTo writeOptions = new RWriteValuesTo()
            {
                Lines = ELongBoolean.lbFalse,
                MinMaxOnly = ELongBoolean.lbFalse,
                Nodes = ELongBoolean.lbFalse,
                Surfaces = ELongBoolean.lbFalse
            };

            // Results are shown on the undeformed shape for the DZ component at scale 1.
            RBasicDisplayParameters resultsParams = new RBasicDisplayParameters()
            {
                DisplayMode = EDisplayMode.DISPLAY_MODE_RESULTS,
                WriteValuesTo = writeOptions,
                DisplayShape = EDisplayShape.dsUndeformed,
                ResultComponent = EResultComponent.RESULT_COMPONENT_DZ,
                Scale = 1
            };

            RExtendedDisplayParameters resultsExtended = new RExtendedDisplayParameters()
            {
                DisplayedEnvelopes = EDisplayedEnvelopes.DISPLAYED_ENVELOPES_ALL,
                DisplayAnalysisType = EDisplayAnalysisType.datStatic,
                BasicDispParams = resultsParams,
                MinMaxType = EMinMaxType.mtMinMax,
                ResultsType = EResultType.rtLoadCase,
                SectPlaneContour = ELongBoolean.lbTrue
            };

            // A zeroed int array of 50000 elements is passed by reference together with the
            // extended parameters.
            Array winPar = new int[50000];
            axWindows.SetStaticDisplayParameters(1, ref resultsExtended, 1, ref winPar);
        }

        // -- //

        private int GenMat(Structs.Material_OBSOLETE_V5p0 material)
        {
            // This default is replaced when the parse succeeds and is never used on the failure
            // path, which returns early.
            ENationalDesignCode material_enat = ENationalDesignCode.NATIONAL_DESIGN_CODE_USER;

            try
            {
                // Enum.Parse matches the design-code string against the member names of
                // ENationalDesignCode and throws for any name it does not know.
                material_enat = (ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), material.designCode);
            }
            catch (Exception)
            {
                // A design code that cannot be parsed adds an error and returns -1 without adding
                // a material.
                AddError(null, "", "Invalid Material Design Code.");

                return -1;
            }

            string nameMats = material.name;

            // A material counts as already present when a catalogue record equals the pair of
            // design code and name. In that case its stored index is returned and AxisVM is not
            // called.
            if (matlsInModel.Exists(x => MaterialData.Equals(x, new MaterialData(material_enat, nameMats))))
                return matlsInModel.Find(x => MaterialData.Equals(x, new MaterialData(material_enat, nameMats))).index;
            else
            {
                // The index returned by AxisVM is stored in the catalogue as is, so later requests
                // for the same code and name return that value.
                int result = axMaterials.AddFromCatalog(material_enat, nameMats);
                matlsInModel.Add(new MaterialData(material_enat, nameMats, result));
                return result;
            }
        }

        // -- //

        private int GenCrs(Structs.CrossSection_OBSOLETE_V5p0 crssec)
        {
            // A missing drawn section, or one named "Default", selects the catalogue path. Any
            // other drawn section is built from its outline.
            if (crssec.crs_draw == null || crssec.crs_draw.name.Equals("Default"))
            {
                // An empty shape string means no section is wanted, and -1 is returned without
                // recording an error.
                if (crssec.csShape.Equals(""))
                    return -1;
                else
                {
                    // The zero value only satisfies definite assignment. It is overwritten by the
                    // parse or the method returns.
                    ECrossSectionShapeEx crsShape = 0;
                    try
                    {
                        crsShape = (ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), crssec.csShape);
                    }
                    catch (Exception)
                    {
                        AddError(null, "", "Invalid Cross-Section Shape.");

                        return -1;
                    }

                    // The table ID is kept as a string for the catalogue key, while the AxisVM
                    // call below receives the original value.
                    string tableID = crssec.tableID.ToString();
                    string name = crssec.csName;

                    // The lookup key is shape, table ID and name together, so the same name taken
                    // from a different table counts as a different section.
                    if (crsInModel.Exists(x => CrossSectionData.Equals(x, new CrossSectionData(crsShape, tableID, name))))
                        return crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(crsShape, tableID, name))).index;
                    else
                    {
                        int result = axCrossSections.AddFromCatalogTable(crssec.tableID, name);
                        crsInModel.Add(new CrossSectionData(crsShape, tableID, name, result));
                        return result;
                    }
                }
            }
            else
            {
                Structs.AxCrossSectionDrawn_OBSOLETE_V5p0 drawn_CS = crssec.crs_draw;

                // A drawn section with the same name replaces the earlier one: the old entry is
                // deleted before the outline is rebuilt, so repeated solves do not pile up copies.
                // Its catalogue records are removed with it, so the list holds one record per
                // name. The deletion shifts the sections after it, so the other records look up
                // their index again by name.
                if (crsInModel.Exists(x => CrossSectionData.Equals(x, new CrossSectionData(0, "", drawn_CS.name, -500, true))))
                {
                    axCrossSections.Delete(crsInModel.Find(x => CrossSectionData.Equals(x, new CrossSectionData(0, "", drawn_CS.name, -500, true))).index);
                    crsInModel.RemoveAll(x => CrossSectionData.Equals(x, new CrossSectionData(0, "", drawn_CS.name, -500, true)));
                    crsInModel.ForEach(x => x.index = axCrossSections.IndexOf(x.name));
                }

                // Each Rhino polyline becomes one AxisVM polygon, and each of its segments becomes
                // one 2D line, taken in segment order.
                AxisVMPolygon2dList drawn_polys = new AxisVMPolygon2dListClass();

                foreach (var poly in drawn_CS.polylines)
                {
                    AxisVMPolygon2d drawn_poly = new AxisVMPolygon2dClass();
                    for (int i = 0; i < poly.SegmentCount; i++)
                    {
                        AxisVMLine2d axLine = new AxisVMLine2dClass();

                        // Only the X and Y of each segment end are used, so the outline is read in
                        // the XY plane and Z is ignored.
                        RPoint2d from = new RPoint2d()
                        {
                            Coord1 = poly.SegmentAt(i).FromX,
                            Coord2 = poly.SegmentAt(i).FromY
                        };
                        RPoint2d to = new RPoint2d()
                        {
                            Coord1 = poly.SegmentAt(i).ToX,
                            Coord2 = poly.SegmentAt(i).ToY
                        };

                        axLine.SetLinePoints(ref from, ref to);

                        drawn_poly.AddLine(axLine);
                    }
                    drawn_polys.Add(drawn_poly);
                }

                // The user parameters start as a default-constructed struct and are passed by
                // reference.
                RCrossSectionUserParams dc_params = new RCrossSectionUserParams();
                int gen = axCrossSections.AddCustomWithUserParams(drawn_CS.name, drawn_polys, drawn_CS.prType.t, ref dc_params);

                // The record carries the drawn flag, so a later solve with the same name finds it
                // through the deletion check above.
                crsInModel.Add(new CrossSectionData(0, "", drawn_CS.name, gen, true));
                return gen;
            }
        }


        //-------------------------------// INSTANTIATING
        public void InitializeFromSkratch()
        {
            // The order matters: the application must exist and be fully loaded before a model is
            // created, and the collection fields can only be read from a model.
            InitializeAxisVMApplication();
            CheckLoadingOfAxisVMApplication();
            CreateNewModel();
            InitializeModelContents();
        }
        public void InitializeFromFile(string filename)
        {
            InitializeAxisVMApplication();
            CheckLoadingOfAxisVMApplication();
            // A failed load only raises a warning, so the model contents are still cached and
            // catalogued afterwards.
            LoadModelFromFile(filename);
            InitializeModelContents();
            // Only a loaded file can already hold materials and sections, so only this path fills
            // the catalogue.
            FillModelCatalog();
        }

        private void InitializeAxisVMApplication()
        {
            // The application is started hidden, and it is set so that it does not close itself
            // when the last reference is released.
            axApp = new AxisVMApplicationClass()
            {
                CloseOnLastReleased = ELongBoolean.lbFalse,
                AskCloseOnLastReleased = ELongBoolean.lbTrue,
                Visible = ELongBoolean.lbFalse
            };
        }

        private void CheckLoadingOfAxisVMApplication()
        {
            // Polls every 100 ms with no upper limit, so the call blocks until AxisVM reports that
            // it has loaded.
            while (axApp.Loaded != ELongBoolean.lbTrue)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        private void CreateNewModel()
        {
            axModels = axApp.Models;
            // New() returns the index of the created model, which is then used to fetch that model
            // from the collection.
            axModel = axModels[axModels.New()];
        }

        private void LoadModelFromFile(string filename)
        {
            axModels = axApp.Models;
            // The file is loaded into the first model of the collection, which uses 1-based
            // indexing.
            axModel = axModels[1];
            ELongBoolean modelLoaded = axModel.LoadFromFile(filename);

            if (modelLoaded == ELongBoolean.lbFalse)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM model could not be loaded. Double-check the file path, please.");
        }

        private void InitializeModelContents()
        {
            // Every other method reads these cached collections, so they must be refreshed
            // whenever axModel changes.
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

        public void FillModelCatalog()
        {
            // AxisVM collections are 1-based, so the loop runs from 1 to Count inclusive and each
            // record stores i as its index.
            for (int i = 1; i <= axMaterials.Count; i++)
            {
                matlsInModel.Add(new MaterialData(axMaterials[i].NationalDesignCode, axMaterials[i].Name, i));
            }
            for (int i = 1; i <= axCrossSections.Count; i++)
            {
                // Existing sections are recorded with an empty table ID. A catalogue request that
                // carries a real table ID therefore does not match them and adds a new section.
                crsInModel.Add(new CrossSectionData(axCrossSections[i].CrossSectionShapeEx, "", axCrossSections[i].Name, i));
            }
        }

        //-------------------------------// PULL GOO

        public List<Structs.AxLoadGroup> LoadGroupFill(List<AxLoadGroup> lgs)
        {
            List<Structs.AxLoadGroup> temp_res = new List<Structs.AxLoadGroup>();
            for (int i = 0; i < lgs.Count; i++)
            {
                if (lgs[i] == null) continue;
                // The Grasshopper enum values are converted to the AxisVM enums through their
                // member names. A name with no AxisVM counterpart makes Enum.Parse throw here, and
                // that exception is not caught.
                lgs[i].Value.axisid = axLoadGroups.Add(lgs[i].Value.nameID, (ELoadGroupType)Enum.Parse(typeof(ELoadGroupType), lgs[i].Value.lgt.t.ToString()), (lgs[i].Value.simultan ? ELongBoolean.lbTrue : ELongBoolean.lbFalse), (EGroupCombinationType)Enum.Parse(typeof(EGroupCombinationType), lgs[i].Value.lgct.t.ToString()));
                // When Add returns a negative value, the group is looked up by name instead. If
                // several groups share that name, the last one found wins.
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
                // The returned list holds the same objects as the inputs, so the axisid written
                // above is also visible through the caller's list.
                temp_res.Add(lgs[i].Value);
            }
            return temp_res;
        }

        public List<Structs.AxLoadCombination_OBSOLETE_V5p0> LoadCombinationFill(List<AxLoadCombination_OBSOLETE_V5p0> lcos)
        {
            List<Structs.AxLoadCombination_OBSOLETE_V5p0> temp_res = new List<Structs.AxLoadCombination_OBSOLETE_V5p0>();
            for (int i = 0; i < lcos.Count; i++)
            {
                if (lcos[i] == null) continue;

                //Work to de done on the Load Cases First!
                List<int> temp_LoadCasesIDs = new List<int>();
                // Null load cases are skipped together with their factors, so IDs and factors stay
                // paired.
                foreach (var item in lcos[i].Value.loadcases)
                {
                    if (item == null) continue;
                    else temp_LoadCasesIDs.Add(item.axisid);
                }
                // Factors are kept only where a load case exists at the same position.
                // ElementAtOrDefault yields null past the end, so factors beyond the load case
                // count are dropped as well. For example, cases [A, null, B] with factors [1.35,
                // 1.5, 1.0, 0.9] give IDs [A, B] and factors [1.35, 1.0].
                lcos[i].Value.axisid = axLoadCombinations.Add(lcos[i].Value.nameID, (ECombinationType)Enum.Parse(typeof(ECombinationType), lcos[i].Value.lct.t.ToString()), lcos[i].Value.factors.Where((f, k) => lcos[i].Value.loadcases.ElementAtOrDefault(k) != null).ToArray(), temp_LoadCasesIDs.ToArray());
                // A negative result falls back to a search by name, where the last combination
                // with a matching name sets axisid.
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
                temp_res.Add(lcos[i].Value);
            }
            return temp_res;
        }
    }
}
        #endregion
