/*
 * Creates an AXISVM diaphragm from one AxisLine and a working-plane setting. SolveInstance accepts
 * only the three plate degree-of-freedom settings (XY, XZ, YZ). Any other value gives an error and
 * no output; a valid one wraps the line and the setting in a single AxDiaphragm.
 */
using System;
using System.Drawing;
using AxisVM;
using System.Windows.Forms;

using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;

using Rhino;
using Rhino.Geometry;
using Rhino.Collections;
using Rhino.DocObjects;
using Grasshopper;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_Diaphragm : GH_Component
    {
        public GH_Diaphragm() : base("AXISVM Diaphragm", "AxDiaph", "Component to define AXISVM Diaphragm", "AXISVM", "1. Elements") { }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // According to its description, this line should be a closed loop of AxLines that
            // bounds the diaphragm.
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM lines, closed loop of AxLines to create the diaphragm on.", GH_ParamAccess.item);
            pManager.AddParameter(new ENUM_DegreeOfFreedomParameter(), "Working plane", "DOF", "Working plane of the diaphragm.", GH_ParamAccess.item);

            pManager[0].Optional = false;
            pManager[1].Optional = false;
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The value list for working planes is attached to input 1 (DOF), so that menu index
            // must match the registration order above.
            Converter.AddItem(1, new GH_ENUM_DegreeOfFreedom_ValueList(), menu, "Working planes (DOF)", "working planes (degree of freedom settings)");
            base.AppendAdditionalMenuItems(menu);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDiaphragmParameter(), "AXISVM Diaphragm", "AxDiaph", "AXISVM Diaphragm", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            ENUM_DegreeOfFreedom Enum_DOF = new ENUM_DegreeOfFreedom();
            AxisLine AxLine = new AxisLine();


            if (!DA.GetData(0, ref AxLine))
            { }
            if (!DA.GetData(1, ref Enum_DOF))
            { }


            // The degree-of-freedom parameter can hold settings other than plates, so any value
            // apart from the three plate planes is rejected here and nothing is output.
            if (Enum_DOF.Value.t != EDegreeOfFreedom.DOF_PLATEXY
                && Enum_DOF.Value.t != EDegreeOfFreedom.DOF_PLATEXZ
                && Enum_DOF.Value.t != EDegreeOfFreedom.DOF_PLATEYZ)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid working plane is selected. Choose PlateXY, PlateXZ or PlateYZ.");
            }
            else
            {
                // The raw values of the wrapped inputs are passed on, not the Grasshopper
                // wrappers.
                AxDiaphragm myDiaphragm = new AxDiaphragm(Enum_DOF.Value, AxLine.Value);


                DA.SetData(0, myDiaphragm);
            }

        }
        /// <summary>
        /// Places the component in the fifth section of its toolbar panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxDiaphragm;
        public override Guid ComponentGuid => new Guid("c5833a59-be12-4d46-95fb-6c6609313052");
    }
}
