/*
 * Builds a moving load for domains and load panels from a point path, one normal vector per path
 * segment, the load items and the stepping options, and outputs it as one AxMovingLoad.
 * SolveInstance reads inputs by registration index. It checks the path and vector counts, the
 * coordinate system and direction, and the steps or custom positions, and raises one flag so all
 * errors appear before it returns. Unlike the beam component, null load items are dropped without
 * an error and the path is not matched against existing nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using AxisVM;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_ML_Domain : AxGH_Component
    {
        // Every new component has to have a unique GUID provided below
        public GH_ML_Domain()
          : base("AXISVM Moving Load - Domain", "AxMLD",
              "Component to define Moving Load On Domains",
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
            // These registrations fix the indices 0 to 10; SolveInstance and
            // AppendAdditionalMenuItems (3, 4, 9, 10) depend on them.
            pManager.AddPointParameter("Path", "P", "The path must be a point list describing a continuous polyline running over domains and/or load panels. The load path does not have to stay in one plane and can cross holes or empty areas between domains and/or load panels.", GH_ParamAccess.list);
            pManager[0].Optional = false;
            pManager.AddVectorParameter("NormalVectors", "Norm", "List of normal vectors of each load path segment. This list is always one item shorter than the point list provided in the Path input.", GH_ParamAccess.list);
            pManager[1].Optional = false;
            pManager.AddBooleanParameter("IsConcentrated", "Conc?", "Set to true if the load pattern consist of concentrated load items, set to false (default) if the load pattern consists of distributed load items.", GH_ParamAccess.item, false);
            pManager[2].Optional = false;
            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Select the coordinate system in which the load will be defined and applied (global / local).", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Select the direction to apply the load into. Note: for local coordinate system only Z direction may be set.", GH_ParamAccess.item);
            pManager[4].Optional = false;
            pManager.AddParameter(new AxMovingLoadOnDomainItemParameter(), "AxMLD_Item", "AxMLDI", "List of load items to be included in the load pattern.", GH_ParamAccess.list);
            pManager[5].Optional = false;
            pManager.AddBooleanParameter("CustomPositions", "CustomPos", "If false, the load pattern is applied with equal steps along the path. If true, user must supply a list of positions (that may be unequally distributed) along the path.", GH_ParamAccess.item, false);
            pManager[6].Optional = false;
            pManager.AddIntegerParameter("Steps", "Steps", "Number of steps (N) the load pattern will make evenly along the path One Way. At least 2 steps are required. For Round Trip mode the total count of steps is going to be calculated as 2 * N.", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddNumberParameter("Positions", "Pos", "Strictly increasing list of user-defined positions where the load pattern is applied along the path. The list must contain at least 2 items.", GH_ParamAccess.list);
            pManager[8].Optional = true;
            pManager.AddParameter(new ENUM_StructureModeParameter(), "StructureMode", "SM", "Set whether the lowest of highest coordinate of the load pattern should be placed over the start/end point of the load path: Crane runway or Bridge.", GH_ParamAccess.item);
            pManager[9].Optional = false;
            pManager.AddParameter(new ENUM_RunningModeParameter(), "RunningMode", "RM", "In case of One Way the load moves from start point to end point in N steps. In case of Round Trip the load moves from start point to end point and back in N steps.", GH_ParamAccess.item);
            pManager[10].Optional = false;
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // 3, 4, 9 and 10 are the indices of CSys, Direction, StructureMode and RunningMode.
            Converter.AddItem(3, new GH_ENUM_System_ValueList(), menu, "Coordinate systems", "coordinate systems (global / local)");
            Converter.AddItem(4, new GH_ENUM_Axis_ValueList(), menu, "Directions", "directions (X,Y...)");
            Converter.AddItem(9, new GH_ENUM_StructureMode_ValueList(), menu, "Structure modes", "structure modes (crane runway / bridge)");
            Converter.AddItem(10, new GH_ENUM_RunningMode_ValueList(), menu, "Running modes", "running modes (one way / round trip)");
            base.AppendAdditionalMenuItems(menu);
        }

        // Defines output parameters
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxMovingLoadParameter(), "AXISVM ML - Domain", "AxMLD", "AXISVM Moving Load - Domain", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<Point3d> pointsIn = new List<Point3d>();
            // Normal vectors are read as generic IGH_Goo and passed to AxMovingLoad as they are;
            // only their count is checked here.
            List<IGH_Goo> normalVectorsIn = new List<IGH_Goo>();
            bool isConcentratedIn = false;

            ENUM_System csysIn = new ENUM_System();
            ENUM_Axis directionIn = new ENUM_Axis();
            List<AxMovingLoadOnDomainItem> axLoadItemsIn = new List<AxMovingLoadOnDomainItem>();
            List<Structs.AxMovingLoadOnDomainItem> loadItemsIn = new List<Structs.AxMovingLoadOnDomainItem>();

            bool customPositionsIn = false;
            int stepsIn = 0;
            List<double> posIn = new List<double>();
            ENUM_RunningMode runningModeIn = new ENUM_RunningMode();
            ENUM_StructureMode structureModeIn = new ENUM_StructureMode();

            // Failing checks set this flag instead of returning, so every error message is added
            // before the single return.
            bool returning = false;

            // Grasshopper handles input of the GH-component
            if (!DA.GetDataList(0, pointsIn)) { }
            if (!DA.GetDataList(1, normalVectorsIn)) { }
            if (!DA.GetData(2, ref isConcentratedIn)) { }
            if (!DA.GetData(3, ref csysIn)) { }
            if (!DA.GetData(4, ref directionIn)) { }


            // These are the directions rejected under the global system.
            List<EAxis> wrongDirList = new List<EAxis> { EAxis.A_XX, EAxis.A_YY, EAxis.A_ZZ };
            // The path needs one vector per segment: 4 path points form 3 segments and need 3
            // vectors. An empty path gives -1 and always fails.
            if (!(pointsIn.Count - 1 == normalVectorsIn.Count)) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Following criterion is not fulfilled: path point count = normal vector count + 1. Cross-check the provided input lists."); returning = true; }
            if (csysIn.Value.t == ESystem.S_REFERENCE) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "'Reference' is invalid for this load type. Select 'Global' or 'Local' instead."); returning = true; }

            // The global system accepts any direction not in wrongDirList, and the local system
            // accepts only A_Z.
            if (csysIn.Value.t == ESystem.S_GLOBAL && wrongDirList.Contains(directionIn.Value.t)) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Valid directions are only X,Y and Z."); returning = true; }
            if (csysIn.Value.t == ESystem.S_LOCAL && directionIn.Value.t != EAxis.A_Z) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Loads in local coord. system may only be applied in Z-direction."); returning = true; }


            if (DA.GetDataList(5, axLoadItemsIn)) { }
            // The GetData result is tested without negation here, unlike the calls above; either
            // way it is ignored.
            if (DA.GetData(6, ref customPositionsIn)) { }
            SetToIrrelevantIf("Steps", customPositionsIn);
            SetToIrrelevantIf("Positions", !customPositionsIn);
            if (!customPositionsIn)
            {
                if (DA.GetData(7, ref stepsIn)) { }
                // Example: Steps = 1, or Steps left unconnected at 0, is rejected.
                if (stepsIn < 2) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Step count >= 2 is required."); returning = true; }
            }
            else
            {
                if (DA.GetDataList(8, posIn)) { }

                // An empty or single-item list is reported and skips the ordering loop.
                if (posIn.Count == 0 || posIn.Count == 1) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "At least 2 custom positions must be supplied."); returning = true; }
                else
                {
                    double previousPos = posIn[0];
                    // For [1, 3, 3] the check fails at j = 2 because 3 <= 3, and the break adds
                    // the message only once.
                    for (int j = 1; j < posIn.Count; j++)
                    {
                        double currentPos = posIn[j];
                        if (currentPos <= previousPos) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Custom position list must be strictly increasing. Sort the list and remove duplicated items if there is any."); returning = true; break; }
                        previousPos = currentPos;
                    }
                }
            }

            if (DA.GetData(9, ref structureModeIn)) { }
            if (DA.GetData(10, ref runningModeIn)) { }

            // Items with a null wrapper or value are dropped silently, so an empty or all-null
            // item list still reaches the constructor.
            foreach (var ax in axLoadItemsIn)
            {
                if (ax?.Value != null) { loadItemsIn.Add(ax.Value); }
            }
            if (returning) { return; }

            // Both stepsIn and posIn are passed, and the one not in use keeps its default; the
            // concentrated flag, coordinate system and direction pass through unchanged.
            var loadObject = new AxMovingLoad(normalVectorsIn, pointsIn, customPositionsIn, stepsIn, runningModeIn.Value, structureModeIn.Value, 0, posIn, csysIn.Value, directionIn.Value, isConcentratedIn, loadItemsIn, -1);
            DA.SetData(0, loadObject);
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Places the component one group below the beam moving-load component.
                return GH_Exposure.quarternary;
            }
        }
        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxMovingLoad_Domain;
            }
        }
        /// <summary>
        /// Grasshopper identifies the component in saved definitions by this value, so it must not
        /// change.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("55e32eb4-b464-4324-bc2f-866696e29d70"); }
        }
    }
}
