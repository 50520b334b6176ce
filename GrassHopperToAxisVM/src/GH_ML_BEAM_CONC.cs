/*
 * Builds one concentrated moving load item for beams from a coordinate system, two eccentricities,
 * a position, and force and moment vectors. SolveInstance reads all six inputs and then runs two
 * checks that each set fatalError, so both messages can show together. One check requires a
 * non-zero force or moment component. The other rejects the Reference coordinate system. Only if
 * neither fires is an AxConcMovingLoadOnBeamItem built and output.
 */
using System;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_ML_BEAM_CONC : GH_Component
    {
        public GH_ML_BEAM_CONC()
          : base("AXISVM Moving Load Item (Conc.) - Beam", "AxCMLIB",
              "Component to define Concentrated Moving Load Items On Beams",
              "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Select the coordinate system in which the load will be defined and applied (global / local).", GH_ParamAccess.item);
            pManager[0].Optional = false;
            // Both eccentricities are optional with default 0, so an unconnected input gives zero
            // eccentricity.
            pManager.AddNumberParameter("Ecc_y", "e_y", "Eccentricity of the load [m] parallel to the local y axis of the loaded element. The sign of the eccentricity tells on which side of the local y axis the load is going to act.", GH_ParamAccess.item, 0);
            pManager[1].Optional = true;
            pManager.AddNumberParameter("Ecc_z", "e_z", "Eccentricity of the load [m] parallel to the local z axis of the loaded element. The sign of the eccentricity tells on which side of the local z axis the load is going to act.", GH_ParamAccess.item, 0);
            pManager[2].Optional = true;
            // No beam length is known here, so the position is not range-checked and is passed on
            // as given.
            pManager.AddNumberParameter("Position", "Pos", "Position [m] of the point where the concentrated load is applied. In case of more load items the relative distance between the items matters.", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddParameter(new XYZParameter(), "Forces", "F", "Force components in x, y and z direction [kN]. If user connects a numerical input, the same magnitude is considered in each direction.", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddParameter(new XYZParameter(), "Moments", "M", "Moment components about the x, y and z axes [kNm]. If user connects a numerical input, the same magnitude is considered in each direction.", GH_ParamAccess.item);
            pManager[5].Optional = true;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Index 0 ties the coordinate system menu entry to the CSys input.
            Converter.AddItem(0, new GH_ENUM_System_ValueList(), menu, "Coordinate systems", "coordinate systems (global / local)");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxConcMovingLoadOnBeamItemParameter(), "AXISVM Conc. ML Item - Beam", "AxCMLIB", "AXISVM Conc. Moving Load Item - Beam", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            ENUM_System system = new ENUM_System();

            double dEcc_y = 0;
            double dEcc_z = 0;
            double dPosition = 0;

            XYZ xyzForces = new XYZ();

            XYZ xyzMoments = new XYZ();

            DA.GetData(0, ref system);
            DA.GetData(1, ref dEcc_y);
            DA.GetData(2, ref dEcc_z);
            DA.GetData(3, ref dPosition);
            DA.GetData(4, ref xyzForces);
            DA.GetData(5, ref xyzMoments);

            bool fatalError = false;

            // Because && binds tighter than ||, this fails when neither Forces nor Moments has a
            // wire, or when both vectors are empty. A vector counts as empty when it is null, its
            // Value is null, or all three components are 0. Forces (0,0,0) with Moments (0,0,5),
            // both wired, passes; Forces (0,0,0) with Moments (0,0,0) fails.
            if (!(base.Params.Input[4].SourceCount != 0 || base.Params.Input[5].SourceCount != 0) || (xyzForces == null || xyzForces.Value == null || xyzForces != null && xyzForces.Value != null && xyzForces.Value.x == 0 && xyzForces != null && xyzForces.Value.y == 0 && xyzForces != null && xyzForces.Value.z == 0) && (!(xyzMoments != null && xyzMoments.Value != null) || xyzMoments != null && xyzMoments.Value != null && xyzMoments.Value.x == 0 && xyzMoments.Value.y == 0 && xyzMoments.Value.z == 0))
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "At least one force or moment component must be non-zero. Review the loads.");
                fatalError = true;
            }
            // Only Reference is rejected; Global and Local pass.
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
                // Constructor arguments follow the input order: system, e_y, e_z, position,
                // forces, moments.
                AxConcMovingLoadOnBeamItem axConcML = new AxConcMovingLoadOnBeamItem(
                    system.Value, dEcc_y, dEcc_z, dPosition, xyzForces.Value, xyzMoments.Value
                    );

                DA.SetData(0, axConcML);
            }
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary | GH_Exposure.obscure; } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resource1.ic_AxMovingLoadItemC; } }

        /// <summary>
        /// This GUID identifies the component in saved definitions and must stay the same.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("f289a238-8fc8-434e-8a00-0197f8dc44cb"); } }
    }
}
