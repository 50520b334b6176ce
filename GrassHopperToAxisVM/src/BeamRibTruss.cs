/*
 * A checkbox selector that turns three custom checkboxes (Beam, Rib, Truss) into one integer
 * output: 0, 1 or 2. The three prev flags remember which box was last accepted as the active one.
 * On each solve, SolveInstance compares them with the current box values to find a newly ticked
 * box, then forces the other two boxes off so that only one stays ticked.
 */
using System;
using CustomObjects;
using Grasshopper.Kernel;
using Grasshopper;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class BeamRibTruss : GHCustomComponent
    {


        public override Guid ComponentGuid => new Guid("8567e815-4109-4f2a-b834-8e0ade9a39b8");
        /// <summary>
        /// Which box the last solve accepted as active; a box counts as newly ticked only when it
        /// is true now and its flag is still false.
        /// </summary>
        bool prev1 = false;
        bool prev2 = false;
        bool prev3 = false;

        //constructor
        public BeamRibTruss()
          : base("AXISVM Beam/Rib/Truss Selector", "Ax B/R/T", "Integer parameter shows the type of AXISVM Lines.", "AXISVM", "Params")
        {
        }

        /// <summary>
        /// Drawn on the component as custom controls rather than wired inputs, so the component has
        /// no pManager input parameters.
        /// </summary>
        public CheckBox cb1;
        public CheckBox cb2;
        public CheckBox cb3;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            cb1 = new CheckBox("Beam", "", true, null);
            AddCustomControl(cb1);
            cb2 = new CheckBox("Rib", "", false, null);
            AddCustomControl(cb2);
            cb3 = new CheckBox("Truss", "", false, null);
            AddCustomControl(cb3);
        }


        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddIntegerParameter("Beam=0;Rib=1;Truss=2", "B/R/T", "Integer parameter shows the type of AXISVM Lines.\nBeam=0;Rib=1;Truss=2", GH_ParamAccess.item);

        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Boxes are tested in the order Beam, Rib, Truss. Example: Beam is active (prev1 true)
            // and the user ticks Rib, so cb2 is true and prev2 is false; the output becomes 1 and
            // Beam and Truss are cleared. On the first solve all flags are false and Beam starts
            // ticked, so the output is 0.
            if (prev1 == false && (bool)cb1.CurrentValue == true)
            {
                DA.SetData(0, 0);
                cb2.setValueFlaseForcefully();
                cb3.setValueFlaseForcefully();
                prev1 = true;
                prev2 = false;
                prev3 = false;
            }
            else if (prev2 == false && (bool)cb2.CurrentValue == true)
            {
                DA.SetData(0, 1);
                cb1.setValueFlaseForcefully();
                cb3.setValueFlaseForcefully();
                prev2 = true;
                prev1 = false;
                prev3 = false;
            }
            else if (prev3 == false && (bool)cb3.CurrentValue == true)
            {
                DA.SetData(0, 2);
                cb1.setValueFlaseForcefully();
                cb2.setValueFlaseForcefully();
                prev3 = true;
                prev1 = false;
                prev2 = false;
            }
            else if ((bool)cb1.CurrentValue || (bool)cb2.CurrentValue || (bool)cb3.CurrentValue)
            {
                DA.SetData(0, (bool)cb1.CurrentValue ? 0 : (bool)cb2.CurrentValue ? 1 : 2);
            }


        }
        //Optional Method
        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden components are not placed on the Grasshopper toolbar.
                return GH_Exposure.hidden;
            }
        }

    }
}
