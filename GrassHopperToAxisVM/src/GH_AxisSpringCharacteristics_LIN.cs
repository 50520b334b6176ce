/*
 * Builds a user-defined linear spring characteristic for nodal springs from six Grasshopper inputs
 * and outputs it as one AxSpringCharacteristics item. RegisterInputParams fixes the input order,
 * and both SolveInstance and the context menu address inputs by those same indices, so all three
 * must change together. SolveInstance reads every input, fills Kvib from K when Kvib is unwired,
 * then stops with errors if K, Kvib and C are all zero or if the DOF is the warping type.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Rhino.Geometry;
using AxisVM;
using GrassHopperToAxisVM.Read.Code.Goo;
using GrassHopperToAxisVM.Read.Code.Param;

namespace GrassHopperToAxisVM
{
    public class GH_AxisSpringCharacteristics_LIN : AxGH_Component
    {
        public GH_AxisSpringCharacteristics_LIN()
          : base("AXISVM Spring Characteristics (Linear)", "AxSC", // Component Name
              "Component to define nodal, linear spring characteristics in AXISVM", // Component Description
              "AXISVM", "1. Elements")
              
        {
        }
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {

            pManager.AddTextParameter("Name", "N", "Name of the spring characteristics.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SpringParDOFTypeParameter(), "DOF", "DOF", "Translational or rotational spring characteristic. (This component is not applicable for warping characteristics.)", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddNumberParameter("InitStiffness", "K", "Initial stiffness; [kN/m] for translational, [kNm/rad] for rotational DOFs.", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddNumberParameter("VibrStiffness", "Kvib", "Vibration stiffness; [kN/m] for translational, [kNm/rad] for rotational DOFs. Kvib is set equal to Ku (initial stiffness), unless other value is specified.", GH_ParamAccess.item);
            pManager[3].Optional = true;

            pManager.AddNumberParameter("DynDamping", "C", "Dynamic damping; [kN/(m/s)] for translational, [kNm/(rad/s)] for rotational DOFs.", GH_ParamAccess.item, 0);
            pManager[4].Optional = true;

            pManager.AddParameter(new ENUM_SpringParDampingTypeParameter(), "DampingType", "DampType", "Type of dynamic damping (Kelvin-Voigt or Maxwell).", GH_ParamAccess.item);
            pManager[5].Optional = false;

            // Runs only after all six inputs exist. SolveInstance calls it again at the start of
            // every solve.
            InitialFillNecessityList();

        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {

            // The indices 1 and 5 are the positions of the DOF and DampingType inputs. Reordering
            // the inputs requires updating them.
            Converter.AddItem(1, new GH_ENUM_SpringParDOFType_ValueList(), menu, "Spring DOF types", "spring DOF types");
            Converter.AddItem(5, new GH_ENUM_SpringParDampingType_ValueList(), menu, "Damping types", "damping types");

            base.AppendAdditionalMenuItems(menu);
        }




        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "AXISVM Spring Characteristics", "AxSC", "AXISVM spring characteristics.", GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string name = "";
            // The GetData results below are ignored, so any input that yields no data leaves these
            // initial values in place.
            ENUM_SpringParDOFType dof = new ENUM_SpringParDOFType();
            double initStiff = 0;
            double vibrStiff = 0;
            double dynDamping = 0;
            ENUM_SpringParDampingType dampType = new ENUM_SpringParDampingType();

            if (!DA.GetData(0, ref name)) { }
            if (!DA.GetData(1, ref dof)) { }
            if (!DA.GetData(2, ref initStiff)) { }
            if (!DA.GetData(3, ref vibrStiff)) { }
            if (!DA.GetData(4, ref dynDamping)) { }
            if (!DA.GetData(5, ref dampType)) { }

            // Runs after all inputs are read and before the checks that use them.
            InitialFillNecessityList();


            // An unset Kvib copies K, but a set Kvib of 0 stays 0.
            if (Params.Input[3].VolatileDataCount == 0) vibrStiff = initStiff;

            // Both checks set stop instead of returning at once, so a run with both problems shows
            // both error messages.
            bool stop = false;
            // The comparison is exact. Example: K=0, Kvib unwired and C=0 gives Kvib=0, so the
            // error fires. K=0 with Kvib=500 passes, as does any non-zero damping with both
            // stiffnesses zero.
            if (vibrStiff == 0 && initStiff == 0 && dynDamping == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "K, Kvib and Cu inputs are zero. Define at least one non-zero input.");
                stop = true;
            }

            // Rejects the combined rotational/warping DOF value; translational and plain
            // rotational DOFs pass.
            if (dof.Value.t == ESpringParDOFType.eSpringDOFRotWarp)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component is not applicable for warping characteristics.");
                stop = true;
            }

            if (stop) return;


            // The spring type is always eSpringUSER and the type is always eSpringLIN here. Only
            // the name, DOF, the two stiffnesses, the damping type and the damping value come from
            // the inputs.
            DA.SetData(0, new AxSpringCharacteristics(name, new Structs.ENUM_SpringParType(ESpringParType.eSpringUSER), new Structs.ENUM_SpringParNNType(ESpringParNNType.eSpringLIN), dof.Value, initStiff, vibrStiff, dampType.Value, dynDamping));
        }
        public override GH_Exposure Exposure
        {
            // The obscure flag keeps the component out of the main toolbar panel in Grasshopper;
            // it stays reachable through search and the dropdown.
            get { return GH_Exposure.primary | GH_Exposure.obscure; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resource1.ic_AxSpringL; }
        }


        /// <summary>
        /// Grasshopper uses this GUID to find the component in saved definitions, so changing it
        /// breaks loading of existing files.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("9fd04618-e73e-4aef-b928-bc2531d7f04f"); }
        }
    }
}
