/*
 * Builds buckling-analysis settings from Grasshopper inputs and outputs them for the AXISVM model.
 * SolveInstance reads the load case and load combination lists, the mode count, the positive-only
 * flag and a convergence criteria object. It rejects an empty load selection and criteria meant
 * for another analysis type. It then unwraps each Grasshopper wrapper into its Structs value and
 * fills an AxBucklingSettings, which leaves through the single output wrapped in
 * AxAnalysisSettings.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class GH_AxBuckling_Settings : AxGH_Component
    {
        public override GH_Exposure Exposure => GH_Exposure.tertiary;
        protected override Bitmap Icon => Resource1.ic_Buckling;
        public override Guid ComponentGuid => new Guid("2d846f63-0268-45ac-ab93-717ac94e6882");

        public GH_AxBuckling_Settings()
            : base("AXISVM Buckling Analysis Settings", "AxBS",
                  "Component to set buckling analysis parameters in AXISVM",
                  "AXISVM", "5. FEA")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Neither load input is required on its own; instead SolveInstance demands that at
            // least one of the two lists is non-empty.
            pManager.AddParameter(new AxLoadCaseParameter(), "AxLoadCase", "AxLC", "Load case(s) to be considered in buckling analysis.", GH_ParamAccess.list);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxLoadCombinationParameter(), "AxLoadCombination", "AxLComb", "Load combination(s) to be considered in buckling analysis.", GH_ParamAccess.list);
            pManager[1].Optional = true;
            // Unconnected, the mode count defaults to 12. No range check is made here, so a zero
            // or negative count passes straight into the settings.
            pManager.AddIntegerParameter("ModeShapes", "MS", "Number of buckling shapes to determine.", GH_ParamAccess.item, 12);
            pManager[2].Optional = false;
            pManager.AddBooleanParameter("OnlyPositive", "Pos", "If true, only the positive eigenvalues are stored. If false, every eigenvalue is stored.", GH_ParamAccess.item, false);
            pManager[3].Optional = false;
            pManager.AddParameter(new AxConvergenceCriteriaParameter(), "ConvergenceCrit", "AxCC", "Convergence criteria of the buckling analysis. If user connects an integer input, it is considered as maximum number of iterations and the default eigenvalue and eigenvector convergence criteria is applied.", GH_ParamAccess.item);
            pManager[4].Optional = false;

            InitialFillNecessityList();
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxAnalysisSettingsParameter(), "AXISVM Buckling FEA Settings", "AxBS", "Analysis settings of the buckling analysis in AXISVM.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // GetDataList appends into these lists, so an unconnected input leaves them empty
            // rather than null.
            List<AxLoadCase> load_Cases = new List<AxLoadCase>();
            List<AxLoadCombination> load_Combs = new List<AxLoadCombination>();
            int modeShapes = 0;
            bool onlyPositive = false;
            // Starts as a fresh object and is replaced only if GetData delivers a criteria item;
            // the later check still guards against a null object or a null Value.
            AxConvergenceCriteria convCrit = new AxConvergenceCriteria();
            DA.GetDataList(0, load_Cases);
            DA.GetDataList(1, load_Combs);
            // Returns without setting the output, so with neither load cases nor combinations the
            // component produces no settings at all.
            if (load_Cases.Count == 0 && load_Combs.Count == 0) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define loadcases or load combinations to be analysed."); return; }
            DA.GetData(2, ref modeShapes);
            DA.GetData(3, ref onlyPositive);
            DA.GetData(4, ref convCrit);
            // The null checks make the type test run only when a criteria object with a value
            // arrived. Criteria whose isBucklingOrVibration flag is false are reported as
            // belonging to another analysis type, and the solution is aborted.
            if ( (convCrit != null && convCrit.Value != null) && convCrit.Value.isBucklingOrVibration == false) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid convergence criteria; criteria belong to another analysis type."); DA.AbortComponentSolution(); }

            //Convert
            List<Structs.AxLoadCase> axLoadCases = new List<Structs.AxLoadCase>();
            // Each Grasshopper wrapper is unwrapped to its Structs value in input order. For
            // example, two cases and one combination give lists of two entries and one entry.
            foreach (var gh_loadcase in load_Cases) axLoadCases.Add(gh_loadcase.Value);
            List<Structs.AxLoadCombination> axLoadCombinations = new List<Structs.AxLoadCombination>();
            foreach (var gh_comb in load_Combs) axLoadCombinations.Add(gh_comb.Value);

            // convCriteria takes the value unwrapped from the criteria input, not the Grasshopper
            // wrapper.
            var axBucklingSettings = new AxBucklingSettings
            {
                loadCaseList = axLoadCases,
                loadCombList = axLoadCombinations,
                modeShapes = modeShapes,
                onlyPositive = onlyPositive,
                convCriteria = convCrit.Value
            };

            //Output
            DA.SetData(0, new AxAnalysisSettings() { Value = axBucklingSettings }
            );
        }
    }
}
