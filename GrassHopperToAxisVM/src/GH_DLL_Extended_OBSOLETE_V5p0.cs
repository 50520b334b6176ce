/*
 * Builds an AxisVM distributed line load and puts it on the single output, with six intensity
 * components (three forces, three moments) at each end of a loaded segment. RegisterInputParams
 * fixes ten inputs, and SolveInstance reads them back by the same indices, so the order of
 * registration and the GetData calls must change together. AppendAdditionalMenuItems adds
 * value-list helpers for the two enumeration inputs, again by index. The component is hidden from
 * the toolbar but stays identifiable through its fixed Guid.
 */
using System;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using GH_IO.Serialization;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// As a GH_Component it has its Register methods called when it is created, and SolveInstance
    /// runs once per matching set of items, since every input uses item access.
    /// </summary>
    public class GH_DLL_Extended_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// The five strings are, in order, the name, nickname, description, tab and panel, which
        /// place the component in the AXISVM Loads panel.
        /// </summary>
        public GH_DLL_Extended_OBSOLETE_V5p0()
          : base("AXISVM Distributed Line Load - Extended-V5p0", "AxDLL",
              "Component to define Distributed Line Loads",
              "AXISVM", "Loads")
        {
        }


        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Both geometry inputs are optional one by one; SolveInstance instead requires that at
            // least one of AxLine or AxMesh has a wire.
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AxLine", "AxL", "AXISVM line elements to apply the load on (beam and rib line type is accepted).", GH_ParamAccess.item);
            pManager[0].Optional = true;

            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh", "AxM_E", "AXISVM meshes as edges to apply the load on (beam and rib line type is accepted).", GH_ParamAccess.item);
            pManager[1].Optional = true;


            // Index 2 is read as ENUM_System, and a reference system is reported as an error in
            // SolveInstance, which leaves global or local.
            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Select the coordinate system in which the load will be defined and applied (global / local)", GH_ParamAccess.item);
            pManager[2].Optional = false;


            pManager.AddParameter(new ENUM_BeamRibDistributionTypeParameter(), "DistrType", "DT", "Distribution type: length or projected", GH_ParamAccess.item);
            pManager[3].Optional = false;


            // Position1 and Position2 default to 0 and 1, which with ByRatio true (its default)
            // covers the whole line; with ByRatio false, loading 2 m to 4 m of a 6 m beam means
            // Pos1 = 2 and Pos2 = 4.
            pManager.AddNumberParameter("Position1", "Pos1", "Starting point of the loaded segment. If By ratio is True: starting position must be in [0; 1]. If By ratio is False, the starting position must be in [0; L] where L [m] is the length of the line element.", GH_ParamAccess.item, 0.0);
            pManager[4].Optional = false;

            pManager.AddNumberParameter("Position2", "Pos2", "End point of the loaded segment. If By ratio is True: end position must be in [0; 1]. If By ratio is False, the end position must be in [0; L] where L [m] is the length of the line element.", GH_ParamAccess.item, 1);
            pManager[5].Optional = false;

            // The intensity inputs have no registered default, so when either is empty
            // SolveInstance puts an all-zero six-component value in its place.
            pManager.AddParameter(new XYZXXYYZZParameter(), "Intensities1", "Int1", "Load intensities, distributed forces [kN/m] and moments [kNm/m] at starting position.", GH_ParamAccess.item);
            pManager[6].Optional = false;

            pManager.AddParameter(new XYZXXYYZZParameter(), "Intensities2", "Int2", "Load intensities, distributed forces [kN/m] and moments [kNm/m] at end position.", GH_ParamAccess.item);
            pManager[7].Optional = false;

            pManager.AddBooleanParameter("ByRatio", "R/L", "Position: by ratio (= TRUE, default) or by length (= FALSE)", GH_ParamAccess.item, true);
            pManager[8].Optional = false;

            pManager.AddBooleanParameter("Trapezoid", "T", "Use trapezoid load distribution (should load intensity drop to zero at the beginning and end of the line element)? False by default.", GH_ParamAccess.item, false);
            pManager[9].Optional = false;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The first argument of each AddItem call is the index of the input the value list
            // serves: 2 for CSys and 3 for DistrType, matching the registration order.
            var octype11 = new GH_ENUM_System_ValueList();
            Converter.AddItem(2, octype11, menu, "Coordinate systems", "coordinate systems (global, local)");

            var octype22 = new GH_ENUM_BeamRibDistrType_ValueList();
            Converter.AddItem(3, octype22, menu, "Distribution types", "distribution types on beams, ribs (by length / projected)");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDistributedLineLoadParameter_OBSOLETE_V5p0(), "AXISVM Distributed Line Load", "AxDLL", "AXISVM Distributed Line Load", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Each local starts from a default instance, so an input that yields no data still
            // leaves a value whose .Value can be read when the load is built.
            var axLine = new AxisLine_OBSOLETE_V5p0();
            var axMesh = new AxisMesh_OBSOLETE_V5p0();
            var cSys = new ENUM_System();
            var dir = new ENUM_BeamRibDistributionType();
            double pos1 = 0.0, pos2 = 1.0;
            XYZXXYYZZ int1 = new XYZXXYYZZ(), int2 = new XYZXXYYZZ();
            bool byRatio = true;
            bool trapezoid = false;

            // The results of these reads are ignored; a geometry input with no data keeps its
            // newly constructed default.
            if (!DA.GetData<AxisLine_OBSOLETE_V5p0>(0, ref axLine)) { }
            if (!DA.GetData<AxisMesh_OBSOLETE_V5p0>(1, ref axMesh)) { }

            // SourceCount counts connected wires, not delivered values, so an input that is wired
            // but empty passes this test.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxLine or AxMesh (edge) requires an input.");
                DA.AbortComponentSolution();
            }

            // The reference-system error only adds a runtime message and does not leave the
            // method, so the load below is still built with that system.
            if (DA.GetData<ENUM_System>(2, ref cSys))
            {
                if (cSys.Value.t == AxisVM.ESystem.S_REFERENCE) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This CSys is not valid for this component. Select Global or Local.");
            }

            if (!DA.GetData<ENUM_BeamRibDistributionType>(3, ref dir)) { }
            // These fallbacks repeat the registered defaults of 0 and 1.
            if (!DA.GetData<double>(4, ref pos1)) { pos1 = 0.0; }
            if (!DA.GetData<double>(5, ref pos2)) { pos2 = 1.0; }
            if (!DA.GetData<XYZXXYYZZ>(6, ref int1)) { int1 = new XYZXXYYZZ(0, 0, 0, 0, 0, 0); }
            if (!DA.GetData<XYZXXYYZZ>(7, ref int2)) { int2 = new XYZXXYYZZ(0, 0, 0, 0, 0, 0); }
            if (!DA.GetData<bool>(8, ref byRatio)) { }
            if (!DA.GetData<bool>(9, ref trapezoid)) { }

            // Both geometry values are passed even when only one was supplied. The arguments
            // follow the constructor's order: line, mesh edge, system, distribution type, the two
            // positions, the two intensity sets, then the ratio and trapezoid flags.
            var axdll = new AxDistributedLineLoad_OBSOLETE_V5p0(axLine.Value, axMesh.Value, cSys.Value, dir.Value, pos1, pos2, int1.Value, int2.Value, byRatio, trapezoid);

            DA.SetData(0, axdll);
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxLoadLineExtended;

        /// <summary>
        /// Saved definitions find the component by this Guid, so changing it would break the link
        /// to existing files.
        /// </summary>
        public override Guid ComponentGuid => new Guid("bff51fc7-03fd-433e-8f8b-fdaecddc49b6");
    }
}
