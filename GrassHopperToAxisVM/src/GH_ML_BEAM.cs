/*
 * Builds a moving load that travels along beam and rib lines from Grasshopper inputs, and outputs
 * it as one AxMovingLoad. SolveInstance reads every input by its registration index. It then
 * checks the steps or custom positions, the load items, the line types and the endpoint nodes, and
 * raises one shared flag so that all errors are reported before it returns. RegisterInputParams,
 * SolveInstance and the menu items all use the same input indices, so they must change together.
 * Only lines that pass the beam/rib filter are used, both for the node list and for the final load
 * object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Grasshopper.Kernel;
using Rhino.Geometry;

using AxisVM;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;
namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Inherits from AxGH_Component rather than GH_Component, so the unqualified calls to
    /// SetToIrrelevantIf and InitialFillNecessityList come from that base class.
    /// </summary>
    public class GH_ML_BEAM : AxGH_Component
    {
        // Every new component has to have a unique GUID provided below
        public GH_ML_BEAM()
          : base("AXISVM Moving Load - Beam", "AxMLB",
              "Component to define Moving Load On Beams or Ribs",
              "AXISVM", "2. Loads")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        // Defines input parameters
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Registration order sets the indices 0 to 9 used by Optional, SolveInstance and
            // AppendAdditionalMenuItems; inserting or reordering an input shifts all of them.
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM Lines to apply the moving load on. The path of the moving load. It must be a continuous sequence of beams and/or ribs.", GH_ParamAccess.list);
            pManager[0].Optional = false;
            pManager.AddPointParameter("StartPoint", "Start", "The start point of the load path. The start point must coincide with an existing node lying on the selected AxLines.", GH_ParamAccess.item);
            pManager[1].Optional = false;
            pManager.AddPointParameter("EndPoint", "End", "The end point of the load path. The end point must coincide with an existing node lying on the selected AxLines.", GH_ParamAccess.item);
            pManager[2].Optional = false;
            pManager.AddParameter(new AxConcMovingLoadOnBeamItemParameter(), "AxConcML_Item", "AxCMLI", "List of concentrated load items to be included in the load pattern. (Load pattern may contain any combination of concentrated and distributed load items.)", GH_ParamAccess.list);
            pManager[3].Optional = true;
            pManager.AddParameter(new AxDistrMovingLoadOnBeamItemParameter(), "AxDistrML_Item", "AxDMLI", "List of distributed load items to be included in the load pattern. (Load pattern may contain any combination of concentrated and distributed load items.)", GH_ParamAccess.list);
            pManager[4].Optional = true;
            pManager.AddBooleanParameter("CustomPositions", "CustomPos", "If false, the load pattern is applied with equal steps along the path. If true, user must supply a list of positions (that may be unequally distributed) along the path.", GH_ParamAccess.item, false);
            pManager[5].Optional = false;
            // Steps and Positions are both optional because SolveInstance reads only one of them,
            // chosen by the CustomPositions flag.
            pManager.AddIntegerParameter("Steps", "Steps", "Number of steps (N) the load pattern will make evenly along the path One Way. At least 2 steps are required. For Round Trip mode the total count of steps is going to be calculated as 2 * N.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddNumberParameter("Positions", "Pos", "Strictly increasing list of user-defined positions where the load pattern is applied along the path. The list must contain at least 2 items.", GH_ParamAccess.list);
            pManager[7].Optional = true;
            pManager.AddParameter(new ENUM_StructureModeParameter(), "StructureMode", "SM", "Set whether the lowest of highest coordinate of the load pattern should be placed over the start/end point of the load path: Crane runway or Bridge.", GH_ParamAccess.item);
            pManager[8].Optional = false;
            pManager.AddParameter(new ENUM_RunningModeParameter(), "RunningMode", "RM", "In case of One Way the load moves from start point to end point in N steps. In case of Round Trip the load moves from start point to end point and back in N steps.", GH_ParamAccess.item);
            pManager[9].Optional = false;
            // Runs only after all ten inputs have been registered.
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // 8 and 9 are the input indices of StructureMode and RunningMode, and they must follow
            // any change in registration order.
            Converter.AddItem(8, new GH_ENUM_StructureMode_ValueList(), menu, "Structure modes", "structure modes (crane runway / bridge)");
            Converter.AddItem(9, new GH_ENUM_RunningMode_ValueList(), menu, "Running modes", "running modes (one way / round trip)");
            base.AppendAdditionalMenuItems(menu);
        }

        // Defines output parameters
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxMovingLoadParameter(), "AXISVM ML - Beam", "AxMLB", "AXISVM Moving Load - Beam", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Each input has two lists: the wrapper types read from DA, and the Structs values
            // taken from their Value after the null and type checks below.
            List<AxisLine> axAxisLineIn = new List<AxisLine>();
            List<Structs.AxisLine> axisLineIn = new List<Structs.AxisLine>();

            Point3d startPointIn = default(Point3d);
            Point3d endPointIn = default(Point3d);
            bool customPositionsIn = false;
            int stepsIn = 0;
            List<double> posIn = new List<double>();
            ENUM_RunningMode runningModeIn = new ENUM_RunningMode();
            ENUM_StructureMode structureModeIn = new ENUM_StructureMode();


            List<AxConcMovingLoadOnBeamItem> axConcMLIn = new List<AxConcMovingLoadOnBeamItem>();
            List<Structs.AxConcMovingLoadOnBeamItem> concMLIn = new List<Structs.AxConcMovingLoadOnBeamItem>();
            List<AxDistrMovingLoadOnBeamItem> axDistrMLIn = new List<AxDistrMovingLoadOnBeamItem>();
            List<Structs.AxDistrMovingLoadOnBeamItem> distrMLIn = new List<Structs.AxDistrMovingLoadOnBeamItem>();

            // Every failing check sets this flag instead of returning at once, so one solve
            // reports all problems together; the only early return comes just before the output is
            // built.
            bool returning = false;

            // Grasshopper handles input of the GH-component
            if (!DA.GetDataList(0, axAxisLineIn)) { }
            // The GetData results are ignored, so a missing value keeps the default set above; for
            // example, stepsIn stays 0 and then fails the step check.
            if (!DA.GetData(1, ref startPointIn)) { }
            if (!DA.GetData(2, ref endPointIn)) { }
            if (DA.GetDataList(3, axConcMLIn)) { }
            if (DA.GetDataList(4, axDistrMLIn)) { }
            if (!DA.GetData(5, ref customPositionsIn)) { }
            // Both calls run on every solve with opposite flags, so exactly one of Steps and
            // Positions is passed true.
            SetToIrrelevantIf("Steps", customPositionsIn);
            SetToIrrelevantIf("Positions", !customPositionsIn);
            if (!customPositionsIn)
            {
                if (DA.GetData(6, ref stepsIn)) { }
                // Example: Steps = 1, or an unconnected Steps left at 0, is rejected, while Steps
                // = 2 passes.
                if (stepsIn < 2) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Step count >= 2 is required."); returning = true; }
            }
            else
            {
                if (DA.GetDataList(7, posIn)) { }
                // An empty or single-item list is reported here and the ordering loop is skipped,
                // which also keeps posIn[0] from being read on an empty list.
                if (posIn.Count == 0 || posIn.Count == 1) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "At least 2 custom positions must be supplied."); returning = true; }
                else
                {
                    double previousPos = posIn[0];
                    // Each value is compared with the one before it. For [0, 2, 2, 5] the loop
                    // fails at j = 2 because 2 <= 2, and the break adds the error only once.
                    for (int j = 1; j < posIn.Count; j++)
                    {
                        double currentPos = posIn[j];
                        if (currentPos <= previousPos) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Custom position list must be strictly increasing. Sort the list and remove duplicated items if there is any."); returning = true; break; }
                        previousPos = currentPos;
                    }
                }
            }
            if (DA.GetData(8, ref structureModeIn)) { }
            if (DA.GetData(9, ref runningModeIn)) { }
            // Raises the error when neither load input is wired, or when both lists came back
            // empty; one non-empty list of either kind is enough to pass.
            if ((Params.Input[3].SourceCount == 0 && Params.Input[4].SourceCount == 0) || (axConcMLIn.Count == 0 && axDistrMLIn.Count == 0)) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "At least one moving load (concentrated or distributed) must be defined."); returning = true; }

            //Input evaluation
            //axisLineIn evaluation
            #region
            bool containsNull = false, containsGeometry = false;
            // A null wrapper or value sets containsNull. A line whose type is neither LT_BEAM nor
            // LT_RIB sets containsGeometry and is left out, so every later step sees only beam and
            // rib lines.
            foreach (var axl in axAxisLineIn)
            {
                if (axl?.Value != null)
                {
                    if (axl.Value.lineType.t != AxisVM.ELineType.LT_BEAM && axl.Value.lineType.t != AxisVM.ELineType.LT_RIB) { containsGeometry = true; }
                    else { axisLineIn.Add(axl.Value); }
                }
                else { containsNull = true; }
            }

            if (containsNull) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxLine input is partially or completely null or empty. Review the data."); returning = true; }
            if (containsGeometry) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxLine input can contain only beams and/or ribs. Review the data."); returning = true; }
            #endregion
            //concMLIn evaluation
            #region
            containsNull = false;
            // Null items are flagged and skipped, and valid items are unwrapped into concMLIn for
            // the constructor.
            foreach (var concML in axConcMLIn)
            {
                if (concML?.Value != null) { concMLIn.Add(concML.Value); }
                else { containsNull = true; }
            }

            if (containsNull) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The concentrated load input is partially or completely null or empty. Review the data."); returning = true; }
            #endregion
            //distrMLIn evaluation
            #region
            containsNull = false;
            // Follows the same pattern as the concentrated items and fills distrMLIn.
            foreach (var distrML in axDistrMLIn)
            {
                if (distrML?.Value != null) { distrMLIn.Add(distrML.Value); }
                else { containsNull = true; }
            }

            if (containsNull) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The distributed load input is partially or completely null or empty. Review the data."); returning = true; }
            #endregion

            //Construct node list using the lines
            var nodes = axisLineIn.SelectMany(x => x.line.ConvertAll(y => y.PointAtStart)).ToList();
            // The node list holds the start and end point of every segment of every accepted line.
            // Shared nodes appear more than once, which does not change the Contains checks below.
            nodes.AddRange(axisLineIn.SelectMany(x => x.line.ConvertAll(y => y.PointAtEnd)).ToList());

            #region crit"
            // Contains uses Point3d equality, which compares coordinates exactly, so a start point
            // that differs from a line end by even a tiny amount is reported here.
            if (!nodes.Contains(startPointIn))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The start point must coincide with an existing node on the AxLines.");
                returning = true;
            }
            if (!nodes.Contains(endPointIn))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The end point must coincide with an existing node on the AxLines.");
                returning = true;
            }
            // This is also an exact comparison, so a path from a node back to the same node is
            // rejected.
            if (startPointIn.Equals(endPointIn))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The start point must be different from the end point.");
                returning = true;
            }
            #endregion
            // Any error above stops the solve here, so nothing is written to the output.
            if (returning) { return; }

            // Both stepsIn and posIn are passed whatever the mode; the one not in use keeps its
            // default, 0 or an empty list.
            var loadObject = new AxMovingLoad(axisLineIn, startPointIn, endPointIn, customPositionsIn, stepsIn, runningModeIn.Value, structureModeIn.Value, 0, posIn, concMLIn, distrMLIn, -1);
            DA.SetData(0, loadObject);
        }

        /// <summary>
        /// Places the component in the tertiary group of its subcategory.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.tertiary;
            }
        }
        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxMovingLoad_Beam;
            }
        }
        /// <summary>
        /// Grasshopper identifies this component in saved definitions by this value, so it must
        /// stay fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("ec4d0519-f500-4edf-8d39-9d622d50912f"); }
        }
    }
}
