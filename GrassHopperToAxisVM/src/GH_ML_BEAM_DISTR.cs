/*
 * Builds one distributed moving load item for beams. It takes a coordinate system, a distribution
 * type, two eccentricities, start and end positions, and an intensity vector at each end.
 * SolveInstance reads all eight inputs by index and then runs three checks that each set
 * fatalError, so all their errors can show at once. The checks require a non-zero intensity,
 * reject Local together with Projected, and reject Reference. The item is built and output only
 * when none of them fires.
 */
using System;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_ML_BEAM_DISTR : GH_Component
    {
        public GH_ML_BEAM_DISTR()
          : base("AXISVM Moving Load Item (Distr.) - Beam", "AxDMLIB",
              "Component to define Distributed Moving Load Items On Beams",
              "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Select the coordinate system in which the load will be defined and applied (global / local).", GH_ParamAccess.item);
            pManager[0].Optional = false;
            // The choice is length or projected; the Local plus Projected pairing is rejected
            // later in SolveInstance.
            pManager.AddParameter(new ENUM_BeamRibDistributionTypeParameter(), "DistrType", "DT", "Distribution type: length or projected", GH_ParamAccess.item);
            pManager[1].Optional = false;
            pManager.AddNumberParameter("Ecc_y", "e_y", "Eccentricity of the load [m] parallel to the local y axis of the loaded element. The sign of the eccentricity tells on which side of the local y axis the load is going to act.", GH_ParamAccess.item, 0);
            pManager[2].Optional = true;
            pManager.AddNumberParameter("Ecc_z", "e_z", "Eccentricity of the load [m] parallel to the local z axis of the loaded element. The sign of the eccentricity tells on which side of the local z axis the load is going to act.", GH_ParamAccess.item, 0);
            pManager[3].Optional = true;
            // Pos1 and Pos2 are passed to the item as given; no beam length is known here to check
            // them against.
            pManager.AddNumberParameter("Position1", "Pos1", "Position [m] of the starting point of the loaded segment.", GH_ParamAccess.item);
            pManager[4].Optional = false;
            pManager.AddNumberParameter("Position2", "Pos2", "Position [m] of the end point of the loaded segment.", GH_ParamAccess.item);
            pManager[5].Optional = false;
            // A plain number connected here is spread to all three directions, per the input
            // description.
            pManager.AddParameter(new XYZParameter(), "Intensities1", "Int1", "Load intensities [kN/m] at starting position. If user connects a numerical input, the same intensity is considered in each direction.", GH_ParamAccess.item);
            pManager[6].Optional = false;
            pManager.AddParameter(new XYZParameter(), "Intensities2", "Int2", "Load intensities [kN/m] at end position. If user connects a numerical input, the same intensity is considered in each direction.", GH_ParamAccess.item);
            pManager[7].Optional = false;
        }

        /// <summary>
        /// Indices 0 and 1 tie the menu entries to the CSys and DistrType inputs and must follow
        /// any reordering of the inputs.
        /// </summary>
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            Converter.AddItem(0, new GH_ENUM_System_ValueList(), menu, "Coordinate systems", "coordinate systems (global / local)");
            Converter.AddItem(1, new GH_ENUM_BeamRibDistrType_ValueList(), menu, "Distribution types", "distribution types (by length / projected)");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDistrMovingLoadOnBeamItemParameter(), "AXISVM Distr. ML Item - Beam", "AxDMLIB", "AXISVM Distr. Moving Load Item - Beam", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            ENUM_System system = new ENUM_System();

            ENUM_BeamRibDistributionType distributionType = new ENUM_BeamRibDistributionType();

            double dEcc_y = 0;
            double dEcc_z = 0;
            double dPosition1 = 0;
            double dPosition2 = 0;

            XYZ xyzIntensities1 = new XYZ();

            XYZ xyzIntensities2 = new XYZ();

            DA.GetData(0, ref system);
            DA.GetData(1, ref distributionType);
            DA.GetData(2, ref dEcc_y);
            DA.GetData(3, ref dEcc_z);
            DA.GetData(4, ref dPosition1);
            DA.GetData(5, ref dPosition2);
            DA.GetData(6, ref xyzIntensities1);
            DA.GetData(7, ref xyzIntensities2);

            bool fatalError = false;

            // As in the concentrated item, && binds tighter than ||, so this fails when neither
            // intensity input has a wire, or when both vectors are empty. A vector is empty when
            // it is null, its Value is null, or all components are 0. Int1 (0,0,0) with Int2
            // (0,0,-10) passes; both (0,0,0) fails.
            if (!(base.Params.Input[6].SourceCount != 0 || base.Params.Input[7].SourceCount != 0) || (xyzIntensities1 == null || xyzIntensities1.Value == null || xyzIntensities1 != null && xyzIntensities1.Value != null && xyzIntensities1.Value.x == 0 && xyzIntensities1 != null && xyzIntensities1.Value.y == 0 && xyzIntensities1 != null && xyzIntensities1.Value.z == 0) && (!(xyzIntensities2 != null && xyzIntensities2.Value != null) || xyzIntensities2 != null && xyzIntensities2.Value != null && xyzIntensities2.Value.x == 0 && xyzIntensities2.Value.y == 0 && xyzIntensities2.Value.z == 0))
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "At least one load intensity value must be non-zero. Review the intensities.");
                fatalError = true;
            }
            // Of the four Global/Local and Length/Projected pairs, only Local with Projected is
            // rejected; Reference is handled by the next check.
            if (system.Value.t == AxisVM.ESystem.S_LOCAL && distributionType.Value.t == AxisVM.EBeamRibDistributionType.Projected)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"'Local' and 'Projected' is an invalid combination. Accepted settings: 'Global Length', 'Global Projected', 'Local Length'.");
                fatalError = true;
            };
            // Reference fails on its own, so Reference with Projected gives only this message,
            // since the check above needs Local.
            if (system.Value.t == AxisVM.ESystem.S_REFERENCE)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"'Reference' is invalid for this load type. Choose 'Global' or 'Local' coordinate system.");
                fatalError = true;
            };
            if (fatalError)
            {
                return;
            }
            else
            {
                // Each position is paired with its intensity (Pos1, Int1, Pos2, Int2), unlike the
                // input order where both positions come first.
                AxDistrMovingLoadOnBeamItem axDistrML = new AxDistrMovingLoadOnBeamItem(
                    system.Value, distributionType.Value, dEcc_y, dEcc_z, dPosition1, xyzIntensities1.Value, dPosition2, xyzIntensities2.Value
                    );

                DA.SetData(0, axDistrML);
            }
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary | GH_Exposure.obscure; } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resource1.ic_AxMovingLoadItemD; } }

        /// <summary>
        /// This GUID identifies the component in saved definitions and must stay the same.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("7e0d4e7c-9f2c-4479-a666-e45ae85a511d"); } }
    }
}
