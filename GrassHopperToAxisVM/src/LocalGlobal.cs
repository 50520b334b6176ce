/*
 * Shows a single Local check box and turns its state into an integer flag for loads: 1 when
 * checked, 0 when not. The control is created while inputs are registered, so the component has no
 * wired inputs.
 */
using System;
using System.Collections.Concurrent;

using Grasshopper.Kernel;
using CustomObjects;

namespace GrassHopperToAxisVM
{
    public class LocalGlobal : GHCustomComponent
    {
        public CustomObjects.CheckBox cb;
        public override Guid ComponentGuid
        {
            get { return new Guid("fb8f2b8a-303b-4323-8351-16783b53c8bb"); }
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Starts unchecked, so a new component outputs 0, meaning global.
            cb = new CheckBox("Local", "Setting locality/globality for loads.", false, null);

            AddCustomControl(cb);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddIntegerParameter("Global=0;Local=1", "L/G", "Integer parameter shows the locality for loads.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // CurrentValue is cast to bool, so the control must hold a boolean.
            if ((bool)cb.CurrentValue)
            {
                DA.SetData(0, 1);
            }
            else
            {
                DA.SetData(0, 0);
            }
        }

        public LocalGlobal()
            : base("AXISVM Local or Global", "Ax L/G", "Setting locality/globality for loads and more.", "AXISVM", "Params")
        { }


        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }
    }
}
