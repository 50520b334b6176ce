/*
 * Defines a Grasshopper component that turns a name, an isolator type and type-specific stiffness,
 * resistance, friction and damping values into one AxSpringCharacteristics of spring type
 * eSpringISOL. RegisterInputParams sets up ten inputs, and SolveInstance reads them back by the
 * same fixed indices. The selected isolator type decides which optional inputs are required and
 * which are marked irrelevant. A missing required value produces a warning and no output;
 * otherwise every value read, relevant or not, goes into the output object.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GH_IO.Serialization;
using System.Windows.Forms;
using GrassHopperToAxisVM.Properties;
using AxisVM;
using Structs = GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// The component keeps no fields of its own, so its output depends only on the inputs present
    /// in the current solve.
    /// </summary>
    public class GH_AxisIsolator : AxGH_Component
    {
        public GH_AxisIsolator()
            : base("AXISVM Seismic Isolator Characteristics", "AxSC_I",
                  "Component to define seismic isolator characteristics in AXISVM",
                  "AXISVM", "1. Elements")
        {
        }

        public override void CreateAttributes()
        {
            // Replaces the default attributes with CustomInputParamFontAttributes built around
            // this component; the nonlinear spring component does the same.
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Indices 0 to 9 set here are the slots SolveInstance reads with DA.GetData. Inserting
            // or reordering an input shifts every later index, so SolveInstance and the
            // Converter.AddItem index must change with it.
            pManager.AddTextParameter("Name", "N", "Name of seismic isolator characteristics.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SpringParIsolatorTypeParameter(), "IsolatorType", "IT", "Type of seismic isolator: rubber / slider / custom.", GH_ParamAccess.item);
            pManager[1].Optional = false;



            // K1, KT and F1 (indices 2 to 4) belong to the rubber type, Mu and R (5 to 6) to the
            // slider type, and Exy and Ksi (7 to 8) to the custom type. They are optional here
            // because SolveInstance checks them against the selected type.
            pManager.AddNumberParameter("InitStiffness", "K1", "Initial stiffness [kN/m]. Applied only for rubber seismic isolator.",
                GH_ParamAccess.item);
            pManager[2].Optional = true;

            pManager.AddNumberParameter("TangStiffness", "KT", "Tangential stiffness [kN/m]. Applied only for rubber seismic isolator.", GH_ParamAccess.item);
            pManager[3].Optional = true;

            pManager.AddNumberParameter("Resistance", "F1", "Resistance [kN]. Applied only for rubber seismic isolator.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddNumberParameter("FricCoeff", "Mu", "Friction coefficient [-]. Applied only for slider seismic isolator.", GH_ParamAccess.item);
            pManager[5].Optional = true;

            pManager.AddNumberParameter("Radius", "R", "Radius [m]. Applied only for slider seismic isolator.", GH_ParamAccess.item);
            pManager[6].Optional = true;

            pManager.AddNumberParameter("HorizStiffness", "Exy", "Horizontal stiffness [kN/m]. Applied only for custom seismic isolator.", GH_ParamAccess.item);
            pManager[7].Optional = true;

            pManager.AddNumberParameter("DampingRatio", "Ksi", "Damping ratio [-]. Applied only for custom seismic isolator.", GH_ParamAccess.item);
            pManager[8].Optional = true;

            // Ez is the only numeric input left non-optional, since every isolator type carries a
            // vertical stiffness; it reaches the output right after the spring type.
            pManager.AddNumberParameter("VertStiffness", "Ez", "Vertical stiffness of seismic isolator [kN/m] (valid for all isolator types).", GH_ParamAccess.item);
            pManager[9].Optional = false;

            // Called after all ten inputs exist so the list covers the full input set;
            // SolveInstance calls it again before re-marking.
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 1 matches the IsolatorType input slot, so the value list offered in the
            // context menu belongs to that input.
            Converter.AddItem(1, new GH_ENUM_SpringParIsolatorType_ValueList(), menu, "Isolator types", "seismic isolator types");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "AXISVM Isolator Char. (Spring Char.)",
                "AxSC_I", "AXISVM seismic isolator characteristics.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Locals start at zero, so any value left unread reaches the output as 0, e.g. K1 for
            // a slider isolator.
            string name = "";
            ENUM_SpringParIsolatorType eSpringParIsolatorType = new ENUM_SpringParIsolatorType();
            double initialStiff = 0;
            double tangStiff = 0;
            double resistance = 0;
            double fricCoeff = 0;
            double radius = 0;
            double horizStiff = 0;
            double dampRatio = 0;
            double vertStiff = 0;

            bool error = false;

            // The empty branches ignore failed reads, and name and type keep their initial values
            // in that case.
            if (!DA.GetData(0, ref name)) { }
            if (!DA.GetData(1, ref eSpringParIsolatorType)) { }

            // At most one of these flags is true. For any enum value other than rubber, slider or
            // custom, all three are false, so no input is required and none is marked irrelevant.
            bool isRubber =  eSpringParIsolatorType.Value.t == ESpringParIsolatorType.eSpringRUBBER;
            bool isSlider = eSpringParIsolatorType.Value.t == ESpringParIsolatorType.eSpringSLIDER;
            bool isCustom = eSpringParIsolatorType.Value.t == ESpringParIsolatorType.eSpringCUSTOM;

            // Each type-specific read follows the same pattern: a missing value counts as an error
            // only when it belongs to the selected type. Every missing required value adds its own
            // warning before the method stops, e.g. a rubber isolator missing both KT and F1 shows
            // two warnings and no output.
            if (!DA.GetData(2, ref initialStiff))
            {
                if (isRubber)
                {
                    error = true;
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Initial stiffness (K1) must be defined for rubber isolator.");
                }
            }

            if (!DA.GetData(3, ref tangStiff))
            {
                if (isRubber)
                {
                    error = true;
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Tangential stiffness (KT) must be defined for rubber isolator.");
                }
            }
            if (!DA.GetData(4, ref resistance))
            {
                if (isRubber)
                {
                    error = true;
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Resistance (F1) must be defined for rubber isolator.");
                }
            }

            if (!DA.GetData(5, ref fricCoeff))
            {
                if (isSlider)
                {
                    error = true;
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Friction coefficient (mu) must be defined for slider isolator.");
                }
            }
            if (!DA.GetData(6, ref radius))
            {
                if (isSlider)
                {
                    error = true;
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Radius (R) must be defined for slider isolator.");
                }
            }

            if (!DA.GetData(7, ref horizStiff))
            {
                if (isCustom)
                {
                    error = true;
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Horizontal stiffness (Exy) must be defined for custom isolator.");
                }
            }
            if (!DA.GetData(8, ref dampRatio))
            {
                if (isCustom)
                {
                    error = true;
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Damping ratio (Ksi) must be defined for custom isolator.");
                }
            }

            if (!DA.GetData(9, ref vertStiff)) { }

            // The list is reset first so marks from an earlier solve with another type do not
            // remain. Then the inputs of the two unselected types are marked, e.g. K1, KT, F1, Exy
            // and Ksi for a slider.
            InitialFillNecessityList();
            SetToIrrelevantIf("InitStiffness", isSlider || isCustom);
            SetToIrrelevantIf("TangStiffness", isSlider || isCustom);
            SetToIrrelevantIf("Resistance", isSlider || isCustom);
            SetToIrrelevantIf("FricCoeff", isRubber || isCustom);
            SetToIrrelevantIf("Radius", isRubber || isCustom);
            SetToIrrelevantIf("HorizStiffness", isRubber || isSlider);
            SetToIrrelevantIf("DampingRatio", isRubber || isSlider);

            // if there were errors return
            if (error)
            {
                // Returning before DA.SetData leaves the output empty for this solve, after the
                // irrelevance marks have already been updated.
                return;
            }

            // Values of unselected types are not cleared, so a wired K1 on a slider isolator still
            // reaches the constructor with its value.
            DA.SetData(0, new AxSpringCharacteristics(
                name,
                new Structs.ENUM_SpringParType(ESpringParType.eSpringISOL),
                vertStiff,
                eSpringParIsolatorType.Value,
                initialStiff,
                tangStiff,
                resistance,
                fricCoeff,
                radius,
                horizStiff,
                dampRatio
                ));
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary | GH_Exposure.obscure; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resource1.ic_AxIsolator; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper identifies the component type in saved definitions by this fixed GUID,
            // so changing it stops older files from finding the component.
            get { return new Guid("5d9be715-a618-4ca7-bae4-5b2bb2e6d38a"); }
        }
    }
}
