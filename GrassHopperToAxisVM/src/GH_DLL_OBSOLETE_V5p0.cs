/*
 * Builds an AxisVM distributed line load in one chosen direction, with a single scalar intensity
 * at each end of the loaded segment, and puts it on the output. Nine inputs are registered by
 * index, and SolveInstance reads them by the same indices, so both lists must change together.
 * Unlike GH_DLL_Extended_OBSOLETE_V5p0, it reports an error when both intensities are zero. Value
 * lists for the system and direction inputs are added to the context menu, and the component is
 * hidden from the toolbar.
 */
using System;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using GH_IO.Serialization;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_DLL_OBSOLETE_V5p0 : GH_Component
    {
        public GH_DLL_OBSOLETE_V5p0()
          : base("AXISVM Distributed Line Load-V5p0", "AxDLL",
              "Component to define AXISVM Distributed Line Loads",
              "AXISVM", "Loads")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Each geometry input is optional on its own; SolveInstance raises an error only when
            // neither of them has a wire.
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AxLine", "AxL", "AXISVM line elements to apply the load on", GH_ParamAccess.item);
            pManager[0].Optional = true;

            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh", "AxM_E", "AXISVM meshes as edges to apply the load on", GH_ParamAccess.item);
            pManager[1].Optional = true;


            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Select the coordinate system in which the load will be defined and applied (global / local)", GH_ParamAccess.item);
            pManager[2].Optional = false;


            // One enumeration covers both forces along X, Y and Z and moments about XX, YY and ZZ,
            // so whether the intensity pair below is a force or a moment depends on this choice.
            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Choose the direction of the distributed load. For force: X,Y or Z, for moment: XX,YY or ZZ.", GH_ParamAccess.item);
            pManager[3].Optional = false;


            // With ByRatio true, Pos1 = 0 and Pos2 = 1 span the whole element; with ByRatio false
            // on a 5 m line, 0 and 2.5 load the first half.
            pManager.AddNumberParameter("Position1", "Pos1", "Starting position of the loaded segment. Values for By ratio to be in [0;1], for By length to be in [0;L], where L [m] is the length of the element.", GH_ParamAccess.item, 0);
            pManager[4].Optional = false;

            pManager.AddNumberParameter("Position2", "Pos2", "End position of the loaded segment. Values for By ratio to be in [0;1], for By length to be in [0;L], where L [m] is the length of the element.", GH_ParamAccess.item, 1);
            pManager[5].Optional = false;

            // Both intensities default to 0, and leaving both at that default sets off the
            // zero-intensity error in SolveInstance.
            pManager.AddNumberParameter("Intensity1", "Int1", "Starting intensity (at position 1). Distributed force: [kN/m], moment: [kNm/m]. Either Intensity 1 or 2 must be non-zero.", GH_ParamAccess.item, 0);
            pManager[6].Optional = false;

            pManager.AddNumberParameter("Intensity2", "Int2", "End intensity (at position 2). Distributed force: [kN/m], moment: [kNm/m]. Either Intensity 1 or 2 must be non-zero.", GH_ParamAccess.item, 0);
            pManager[7].Optional = false;

            pManager.AddBooleanParameter("ByRatio", "R/L", "Position: by ratio (= TRUE, default) or by length (= FALSE)", GH_ParamAccess.item, true);
            pManager[8].Optional = false;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            var octype11 = new GH_ENUM_System_ValueList();
            // Indices 2 and 3 in these calls match the CSys and Direction inputs.
            Converter.AddItem(2, octype11, menu, "Coordinate systems", "coordinate systems (global, local)");

            var octype22 = new GH_ENUM_Axis_ValueList();
            Converter.AddItem(3, octype22, menu, "Directions", "directions (X,Y...)");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDistributedLineLoadParameter_OBSOLETE_V5p0(), "AXISVM Distributed Line Load", "AxDLL", "AXISVM Distributed Line Loads", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Defaults are set before reading, so every variable holds a value even when GetData
            // finds nothing.
            var axLine = new AxisLine_OBSOLETE_V5p0();
            var axMesh = new AxisMesh_OBSOLETE_V5p0();
            var cSys = new ENUM_System();
            var dir = new ENUM_Axis();
            double pos1 = 0.0, pos2 = 1.0;
            double int1 = 0.0, int2 = 0.0;
            bool byRatio = true;

            if (!DA.GetData<AxisLine_OBSOLETE_V5p0>(0, ref axLine)) { }
            if (!DA.GetData<AxisMesh_OBSOLETE_V5p0>(1, ref axMesh)) { }

            // The test looks at connected wires rather than at delivered data.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxLine or AxMesh (edge) requires an input.");
                DA.AbortComponentSolution();
            }

            if (DA.GetData<ENUM_System>(2, ref cSys))
            {
                // A reference system is reported as an error, but the method carries on and still
                // outputs a load.
                if (cSys.Value.t == AxisVM.ESystem.S_REFERENCE) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This CSys is not valid for this component. Select Global or Local.");
            }

            if (!DA.GetData<ENUM_Axis>(3, ref dir)) { }
            if (!DA.GetData<double>(4, ref pos1)) { pos1 = 0.0; }
            if (!DA.GetData<double>(5, ref pos2)) { pos2 = 1.0; }
            if (!DA.GetData<double>(6, ref int1)) { int1 = 0.0; }
            if (!DA.GetData<double>(7, ref int2)) { int2 = 0.0; }
            // The error appears only when both ends are exactly zero; for example, Int1 = 0 with
            // Int2 = 3 passes the check.
            if (int1 == 0.0 && int2 == 0.0) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Load intensity is zero.");
            // The fallback matches the registered default of true.
            if (!DA.GetData<bool>(8, ref byRatio)) { byRatio = true; }

            // The arguments follow the constructor's order; compared with the extended component
            // there is no trapezoid flag, and the intensities are plain doubles.
            var axdll = new AxDistributedLineLoad_OBSOLETE_V5p0(axLine.Value, axMesh.Value, cSys.Value, dir.Value, pos1, pos2, int1, int2, byRatio);

            DA.SetData(0, axdll);
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxLoadLine;

        /// <summary>
        /// Saved definitions refer to the component by this Guid, so it must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("33975016-4552-4c89-8676-5eada20b4302");
    }
}
