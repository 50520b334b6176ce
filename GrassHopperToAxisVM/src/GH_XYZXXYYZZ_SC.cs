/*
 * Groups six spring characteristics into a single XYZXXYYZZ_SC item, one for each of the
 * directions X, Y, Z, XX, YY and ZZ, so another component can take them through one input. Inputs
 * 0 to 5 are registered in that order and read back by the same indexes. Their Values then go to
 * the XYZXXYYZZ_SC constructor in the same order. Unlike the convergence component, it derives
 * from GH_Component directly, so it has no custom attributes and no necessity list.
 */
using System;
using Grasshopper.Kernel;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_XYZXXYYZZ_SC : GH_Component
    {
        public GH_XYZXXYYZZ_SC()
          : base("AXISVM XYZ.XXYYZZ-SC", "AxXYZ.XXYYZZ-SC", "This component is used when six spring characteristics need to be defined as input of a component.", "AXISVM", " Inputs")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // All six inputs are optional, so any subset may be wired; per their descriptions,
            // each one accepts either a characteristic or the ID of one.
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "SC_X", "X", "Spring characteristic or ID of characteristic in X direction.", GH_ParamAccess.item); pManager[0].Optional = true;
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "SC_Y", "Y", "Spring characteristic or ID of characteristic in Y direction.", GH_ParamAccess.item); pManager[1].Optional = true;
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "SC_Z", "Z", "Spring characteristic or ID of characteristic in Z direction.", GH_ParamAccess.item); pManager[2].Optional = true;
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "SC_XX", "XX", "Spring characteristic or ID of characteristic in XX direction.", GH_ParamAccess.item); pManager[3].Optional = true;
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "SC_YY", "YY", "Spring characteristic or ID of characteristic in YY direction.", GH_ParamAccess.item); pManager[4].Optional = true;
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "SC_ZZ", "ZZ", "Spring characteristic or ID of characteristic in ZZ direction.", GH_ParamAccess.item); pManager[5].Optional = true;

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new XYZXXYYZZParameter_SC(), "AXISVM XYZ.XXYYZZ-SC", "AxXYZ.XXYYZZ-SC", "Six spring characteristics are combined into a group.", GH_ParamAccess.item);

        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Each local starts as a fresh AxSpringCharacteristics because GetData leaves the
            // target untouched when an optional input is empty. In that case the Value of this
            // fresh object is what gets passed on for that direction.
            AxSpringCharacteristics x = new AxSpringCharacteristics();
            AxSpringCharacteristics y = new AxSpringCharacteristics();
            AxSpringCharacteristics z = new AxSpringCharacteristics();
            AxSpringCharacteristics xx = new AxSpringCharacteristics();
            AxSpringCharacteristics yy = new AxSpringCharacteristics();
            AxSpringCharacteristics zz = new AxSpringCharacteristics();


            DA.GetData(0, ref x);
            DA.GetData(1, ref y);
            DA.GetData(2, ref z);
            DA.GetData(3, ref xx);
            DA.GetData(4, ref yy);
            DA.GetData(5, ref zz);

            // Only the Value of each wrapper is passed on. The argument order X, Y, Z, XX, YY, ZZ
            // must match the constructor's parameters, or directions would be swapped without any
            // error.
            XYZXXYYZZ_SC  ELs = new XYZXXYYZZ_SC(x.Value, y.Value, z.Value, xx.Value, yy.Value, zz.Value);
            DA.SetData(0, ELs);
        }
        /// <summary>
        /// Septenary exposure places the component in the seventh toolbar section.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.septenary;
        protected override Bitmap Icon => Properties.Resource1.ii_AxSpring6;
        public override Guid ComponentGuid => new Guid("5e8f6b50-b5d7-4a9c-9159-49e8f2b17235");
    }
}
