/*
 * Builds one AxisVM line-spring element from a list of Rhino lines, a spring type and that type's
 * settings, and hands it to the output as an AxisLine. Inputs are registered in a fixed order, and
 * SolveInstance reads them back by those same indices 0 to 4. Missing or unsupported inputs only
 * raise warnings, so an element is still built and output. The component is hidden from the
 * toolbar.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino.Display;
using System.Collections.Generic;
using Grasshopper.GUI.Canvas;
using System.Drawing;
using Rhino.Geometry.Intersect;
using Grasshopper.GUI;
using System.Windows.Forms;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class GH_Spring_OBSOLETE_V7p2 : GH_Component
    {
        public GH_Spring_OBSOLETE_V7p2() : base("AXISVM Spring (Line)-V7p2", "AxL_Spr", "AXISVM Spring Component",
                                    "AXISVM", "1. Elements") {}

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddLineParameter("Line", "L", "List of Rhino Lines", GH_ParamAccess.list);
            pManager[0].Optional = false;

            // The spring type decides which of the optional inputs below are needed:
            // characteristics for Global, isolator index and D2 for Seismic Isolator.
            pManager.AddParameter(new ENUM_SpringDirectionParameter(), "SpringType", "ST", "Spring type (valid types: global, seismic isolator) ", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddParameter(new XYZXXYYZZParameter_SC(), "SpringCharacteristics", "SC", "Spring characteristics or indices from spring characteristics library for type Global (Default library: 1 - soft translational, 2 - rigid translational, 3 - soft rotational, 4 - rigid rotational etc.)", GH_ParamAccess.item);
            pManager[2].Optional = true;

            pManager.AddIntegerParameter("SeismicIsolatorIndex", "SI", "Seismic isolator index (required only for seismic isolator). An applicable spring characteristic must be prepared inside AXISVM and then the ID must be referred here.", GH_ParamAccess.item);
            pManager[3].Optional = true;

            pManager.AddNumberParameter("IsolatorD2", "D2", "Maximum design displacement at ULS [m] (required only for seismic isolator).", GH_ParamAccess.item);
            pManager[4].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(1, new GH_ENUM_SpringDirection_ValueList(), menu, "Spring types", "spring types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AXISVM Spring (Line)", "AxL_Spr", "AXISVM Spring Component",
                                     GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<Line> line = new List<Line>();
            // These defaults are passed on unchanged when an optional input is absent, so a
            // missing isolator index arrives as 0 and a missing D2 as 0.
            ENUM_SpringDirection springType = new ENUM_SpringDirection();
            XYZXXYYZZ_SC springCharacteristics = new XYZXXYYZZ_SC();
            int seismicIsolatorIndex = 0;
            double isolatorD2 = 0;

            // The return value is ignored, so an empty list still produces an AxisLine with no
            // curves.
            DA.GetDataList(0, line);
            DA.GetData(1, ref springType);

            // Any other type only triggers a warning; the element is still built with that type.
            if (springType.Value.t != ESpringDirection.ESD_GLOBAL && 
                springType.Value.t != ESpringDirection.ESD_SEISMIC_ISOLATOR)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                                  $"The selected spring type can not be set with the component. Choose type Global or Seismic Isolator.");

            // GetData runs before the type test, so characteristics are read whenever supplied;
            // the warning fires for any type except Seismic Isolator, so Global with no SC input
            // warns.
            if (!DA.GetData(2, ref springCharacteristics) && springType.Value.t != ESpringDirection.ESD_SEISMIC_ISOLATOR)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                    "Stiffness input is required for the selected Spring Direction.");

            // Because GetData runs first, an index supplied under type Global is still read and
            // passed to AxisLine.
            if (!DA.GetData(3, ref seismicIsolatorIndex) && springType.Value.t == ESpringDirection.ESD_SEISMIC_ISOLATOR)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                    "Seismic Isolator Index input is required for the selected Spring Direction (seismic isolator).");

            if (!DA.GetData(4, ref isolatorD2) && springType.Value.t == ESpringDirection.ESD_SEISMIC_ISOLATOR)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                    "Isolator D2 input is required for the selected Spring Direction (seismic isolator).");

            // Each Line becomes a LineCurve so AxisLine receives a plain Curve list.
            var crvs = line.ConvertAll(x => (Curve)new LineCurve(x));
            AxisLine axisSpring = 
                new AxisLine(crvs, springType.Value, springCharacteristics.Value, seismicIsolatorIndex, isolatorD2);

            DA.SetData(0, axisSpring);
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxSpring;
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                // Grasshopper uses this fixed GUID to match saved definitions to the component, so
                // changing it stops existing files from loading this component.
                return new Guid("9e6f2044-20d2-4b93-8c3b-fb214b2158ba");
            }
        }
    }
}
