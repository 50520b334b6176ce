/*
 * Builds one AXISVM line-spring object from a list of Rhino lines, a spring type, and the
 * stiffness or seismic-isolator data that type needs. SolveInstance reads every input and adds
 * remarks when the type is not supported or a value the type needs is missing. It still constructs
 * and outputs the spring, using the preset defaults in place of absent values. The component is
 * hidden and offers a spring-type value list from its context menu.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
using AxisVM;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_Spring_OBSOLETE_V5p0 : GH_Component
    {
        public GH_Spring_OBSOLETE_V5p0() : base("AXISVM Spring (Line)_V5p0", "AxL_Spr", "AXISVM Spring Component", "AXISVM", "Elements")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // All lines arrive as one list, so a single output object carries every line of the
            // spring.
            pManager.AddLineParameter("Line", "L", "List of Rhino Lines", GH_ParamAccess.list);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SpringDirectionParameter(), "SpringType", "ST", "Spring type (valid types: global, seismic isolator) ", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddParameter(new XYZXXYYZZParameter(), "SpringCharacteristics", "SC", "Indices from spring characteristics library for type Global (Default library: 1 - soft translational, 2 - rigid translational, 3 - soft rotational, 4 - rigid rotational etc.)", GH_ParamAccess.item);
            pManager[2].Optional = true;

            pManager.AddIntegerParameter("SeismicIsolatorIndex", "SI", "Seismic isolator index (required only for seismic isolator). An applicable spring characteristic must be prepared inside AXISVM and then the ID must be referred here.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddNumberParameter("IsolatorD2", "D2", "Maximum design displacement at ULS [m] (required only for seismic isolator).", GH_ParamAccess.item);
            pManager[4].Optional = true;

        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 1 is the SpringType input that the menu's value list is tied to.
            Converter.AddItem(1, new GH_ENUM_SpringDirection_ValueList(), menu, "Spring types", "spring types");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AXISVM Spring (Line)", "AxL_Spr", "AXISVM Spring Component", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //Preset Input
            List<Line> lineList = new List<Line>();
            // When an input is absent, these defaults reach the constructor, including a zero
            // isolator index and a zero D2.
            ENUM_SpringDirection springDirection = new ENUM_SpringDirection();
            XYZXXYYZZ nStiffness = new XYZXXYYZZ();
            int isolatorIndex = 0;
            double isolatorD2 = 0;

            //Input
            if (!DA.GetDataList(0, lineList))
            {

            }

            if (!DA.GetData(1, ref springDirection))
            {

            }

            // Only the global and seismic-isolator types are accepted; any other type gets a
            // remark, but the solve continues to the output.
            if (!((springDirection.Value.t == ESpringDirection.ESD_GLOBAL) || (springDirection.Value.t == ESpringDirection.ESD_SEISMIC_ISOLATOR)))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "The selected spring type can not be set with the component. Choose type Global or Seismic Isolator.");
            }

            // Stiffness is demanded for every type except seismic isolator. GetData is evaluated
            // first, so a connected stiffness is read whatever the type.
            if (!DA.GetData(2, ref nStiffness) && springDirection.Value.t != ESpringDirection.ESD_SEISMIC_ISOLATOR)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Stiffness input is required for the selected Spring Direction.");
            }

            // The isolator index is reported missing only for the seismic-isolator type; for other
            // types an absent value silently stays 0.
            if (!DA.GetData(3, ref isolatorIndex) && springDirection.Value.t == ESpringDirection.ESD_SEISMIC_ISOLATOR)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Seismic Isolator Index input is required for the selected Spring Direction (seismic isolator).");

            // The same rule holds for D2: for non-isolator types it stays 0 without a remark.
            if (!DA.GetData(4, ref isolatorD2) && springDirection.Value.t == ESpringDirection.ESD_SEISMIC_ISOLATOR)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Isolator D2 input is required for the selected Spring Direction (seismic isolator).");
            }

            // This line is reached on every solve, so none of the remarks above suppresses the
            // output.
            AxisLine_OBSOLETE_V5p0 axLine = new AxisLine_OBSOLETE_V5p0(lineList, springDirection.Value, nStiffness.Value, isolatorIndex, isolatorD2);
            DA.SetData(0, axLine);
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon
        {
            get => Resource1.ic_AxSpring; //You can add image files to your project resources and access them like this:
        }
        /// <summary>
        /// The GUID identifies this component in saved definitions and must stay unchanged for
        /// existing files to load it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("fc781657-37cf-2946-c23c-d5fb657b311b");
    }
}
