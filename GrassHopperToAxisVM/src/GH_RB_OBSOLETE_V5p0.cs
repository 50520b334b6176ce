/*
 * Turns one axis line into a rigid element: SolveInstance reads the required AxLine input, wraps
 * its Value in a rigid-body object and sets that as the only output. No check is made on the line.
 * The component is hidden from the toolbar and is found by saved definitions through its fixed
 * Guid.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_RB_OBSOLETE_V5p0 : GH_Component
    {
        public GH_RB_OBSOLETE_V5p0() : base(
            "AXISVM Rigid Element_V5p0",
            "AxRE",
            "Component to define AXISVM Rigid Elements",
            "AXISVM", "Elements")
        { }
        
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AxLine", "AxL", "AxLine(s) that need to be changed to rigid elements. It is sufficient to use AxLines of type Simple Line.", GH_ParamAccess.item);
            pManager[0].Optional = false;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxRigidBodyParameter_OBSOLETE_V5p0(), "AXISVM Rigid Element", "AxRE", "AXISVM Rigid Elements", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // This default is used only if GetData gives nothing; since the input is required,
            // Grasshopper does not normally solve without it.
            AxisLine_OBSOLETE_V5p0 axLine = new AxisLine_OBSOLETE_V5p0();

            //get input params
            if (!DA.GetData(0, ref axLine)) { };

            //create rigid element object and set values
            AxRigidBody_OBSOLETE_V5p0 output =
                new AxRigidBody_OBSOLETE_V5p0(axLine.Value);

            //assign output
            DA.SetData(0, output);
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Resource1.ic_AxRigid;
        public override Guid ComponentGuid
        {
            get { return new Guid("51af16c5-e19a-ece5-b82d-051675883381"); }
        }
    }
}
