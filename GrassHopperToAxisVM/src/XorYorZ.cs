/*
 * Turns three check boxes into a single direction text, X, Y or Z, acting like radio buttons. The
 * prev flags remember which box was last taken, so a box that has just become checked wins over
 * boxes already on. The other two boxes are then passed to setValueFlaseForcefully.
 */
using System;
using System.Collections.Concurrent;

using Grasshopper.Kernel;
using CustomObjects;

namespace GrassHopperToAxisVM
{
    public class XorYorZ : GHCustomComponent
    {
        public CustomObjects.CheckBox cb1;
        public CustomObjects.CheckBox cb2;
        public CustomObjects.CheckBox cb3;

        public override Guid ComponentGuid
        {
            get { return new Guid("592828b9-b41a-4f0c-9912-96b88f234113"); }
        }

        /// <summary>
        /// All three start false, so on the first solve the X box, which starts checked, is taken
        /// up as new.
        /// </summary>
        private bool prev1 = false;
        private bool prev2 = false;
        private bool prev3 = false;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            cb1 = new CheckBox("X", "", true, null);
            AddCustomControl(cb1);
            cb2 = new CheckBox("Y", "", false, null);
            AddCustomControl(cb2);
            cb3 = new CheckBox("Z", "", false, null);
            AddCustomControl(cb3);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Directions: X or Y or Z", "X/Y/Z", "Text parameter for selecting direction. (x/y/z)", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Branches are tried in X, Y, Z order. For example, with prev1 true and Y just ticked,
            // the X branch is skipped and Y is output.
            if (!prev1 && (bool)cb1.CurrentValue)
            {
                DA.SetData(0, "X");
                cb2.setValueFlaseForcefully();
                cb3.setValueFlaseForcefully();
                prev1 = true;
                prev2 = false;
                prev3 = false;
            }
            else if (!prev2 && (bool)cb2.CurrentValue)
            {
                DA.SetData(0, "Y");
                cb1.setValueFlaseForcefully();
                cb3.setValueFlaseForcefully();
                prev2 = true;
                prev1 = false;
                prev3 = false;
            }
            else if (!prev3 && (bool)cb3.CurrentValue)
            {
                DA.SetData(0, "Z");
                cb1.setValueFlaseForcefully();
                cb2.setValueFlaseForcefully();
                prev3 = true;
                prev1 = false;
                prev2 = false;
            }
            else if ((bool)cb1.CurrentValue || (bool)cb2.CurrentValue || (bool)cb3.CurrentValue)
            {
                DA.SetData(0, (bool)cb1.CurrentValue ? "X" : (bool)cb2.CurrentValue ? "Y" : "Z");
            }
        }

        public XorYorZ()
            : base("AXISVM Directions: X or Y or Z", "Ax X/Y/Z", "Text parameter for selected direction.", "AXISVM", "Params")
        { }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }
    }
}
