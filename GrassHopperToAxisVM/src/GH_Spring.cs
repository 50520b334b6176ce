/*
 * Grasshopper component that builds an AXISVM line parameter describing springs along lines.
 * SolveInstance reads the five inputs at the same positions they are registered in. It checks
 * which of them the chosen spring type needs and raises warnings for missing or unsupported values
 * without stopping. The lines are then wrapped as LineCurves and passed, with the spring type,
 * characteristics, isolator characteristic and D2, to the spring overload of the AxisLine
 * constructor, whose result is the single output item.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class GH_Spring : GH_Component
    {
        public GH_Spring() : base("AXISVM Spring (Line)","AxL_Spr","AXISVM Spring Component",
            "AXISVM", "1. Elements") {}

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddLineParameter("Line", "L", "List of Rhino Lines", GH_ParamAccess.list);

            pManager[pManager.ParamCount - 1].Optional = false;

            // Spring Direction
            pManager.AddParameter(new ENUM_SpringDirectionParameter(), "SpringType", "ST",
                "Spring type (valid types: global, seismic isolator) ", GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = false;

            //Stiffness
            pManager.AddParameter(new XYZXXYYZZParameter_SC(), "SpringCharacteristics", "SC",
                "Spring characteristics or indices from spring characteristics library for type Global (Default library: 1 - soft translational, 2 - rigid translational, 3 - soft rotational, 4 - rigid rotational etc.)", GH_ParamAccess.item);
            // The characteristics are optional because SolveInstance requires them only for spring
            // types other than seismic isolator.
            pManager[pManager.ParamCount - 1].Optional = true;

            // Seismic isolator index
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "IsolatorChar", "SIC",
                "Seismic isolator characteristic or its function index (if already exists in AXISVM). Required only for seismic isolator.", GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true; //Optional in case of regular spring (Global)

            // Isolator D2
            pManager.AddNumberParameter("IsolatorD2", "D2",
                "Maximum design displacement at ULS [m] (required only for seismic isolator).", GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = true; //Optional in case of regular spring (Global)
        }
        
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Index 1 equals the position of the SpringType input, so it must follow any
            // reordering of inputs.
            Converter.AddItem(1, new GH_ENUM_SpringDirection_ValueList(), menu, "Spring types", "spring types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AXISVM Spring (Line)", "AxL_Spr",
                "AXISVM Spring Component", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var lines = new List<Line>();
            ENUM_SpringDirection springDirection = new ENUM_SpringDirection();
            // These default-constructed placeholders remain when an optional input is unconnected
            // and are still passed to AxisLine; isolatorD2 likewise stays 0.0.
            XYZXXYYZZ_SC springStiff = new XYZXXYYZZ_SC();
            AxSpringCharacteristics isolatorIndex = new AxSpringCharacteristics();
            var isolatorD2 = 0.0;

            // Getting the main line inputs
            DA.GetDataList(0, lines);
            DA.GetData(1, ref springDirection);

            // Any type other than Global or Seismic Isolator only triggers a warning; the spring
            // is still built with that type.
            if (springDirection.Value.t != ESpringDirection.ESD_GLOBAL 
                && springDirection.Value.t != ESpringDirection.ESD_SEISMIC_ISOLATOR)
                {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The selected spring type can not be set with the component. Choose type Global or Seismic Isolator.");
                }
            
            // Stiffness is demanded for every type except seismic isolator, including unsupported
            // types.
            if (!DA.GetData(2, ref springStiff))
            {
                if(springDirection.Value.t != ESpringDirection.ESD_SEISMIC_ISOLATOR)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Stiffness input is required for the selected Spring Direction.");
            }
                // GetData runs before the type test in the condition, so the isolator
                // characteristic is always read; the warning appears only for seismic isolators.
                if (!DA.GetData(3, ref isolatorIndex) && springDirection.Value.t == ESpringDirection.ESD_SEISMIC_ISOLATOR)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Seismic Isolator Index input is required for the selected Spring Direction (seismic isolator).");
            // The same order applies to D2: it is always read, and a missing value warns only for
            // a seismic isolator and leaves 0.0.
            if (!DA.GetData(4, ref isolatorD2) && springDirection.Value.t == ESpringDirection.ESD_SEISMIC_ISOLATOR)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Isolator D2 input is required for the selected Spring Direction (seismic isolator).");
            }
            //---------------------------------------------------------------------------------
            // Here starts the algorithm
            
            // Convert lines into curves
            var curves = lines.ConvertAll<Curve>(x => new LineCurve(x));

            // Cretae Axis Spring
            var lineParams = new AxisLine(curves, springDirection.Value, springStiff.Value, isolatorIndex.Value, isolatorD2);
            // Output is set even after warnings, so a spring with missing inputs is still passed
            // downstream.
            DA.SetData(0, lineParams);
        }

        public override GH_Exposure Exposure => GH_Exposure.senary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ic_AxSpring;

        /// <summary>
        /// Grasshopper identifies the component in saved documents by this GUID, so it must not
        /// change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("83321dc2-6331-443e-8f79-07a9476e4952");
        
    }
}
