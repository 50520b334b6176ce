/*
 * Registers the Grasshopper parameter for ENUM_LineSupportType goo under AXISVM / Params, seeded
 * with a default so it outputs a value when unconnected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_LineSupportTypeParameter : GH_PersistentParam<ENUM_LineSupportType>
    {
        public ENUM_LineSupportTypeParameter() : base("AXISVM Line Support Type", "AxLST", "Line support type. (Direction of nonlinearity, stiffness and resistance depends on line support type.)", "AXISVM", "Params")
        {
            // Ensures the parameter holds a default persistent value from the moment it is
            // created.
            this.SetPersistentData(new ENUM_LineSupportType());
        }

        /// <summary>
        /// Hidden: the parameter is not offered on the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_LineSupportType;

        /// <summary>
        /// Saved definitions reference this parameter by this ID, so it has to stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("6e4e571c-509e-6c92-1a09-7dc3f2b755f1");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_LineSupportType value)
        {
            // Returns a default goo and success without asking the user.
            value = new ENUM_LineSupportType();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_LineSupportType> values)
        {
            // Returns an empty list as success, so nothing is gathered.
            values = new List<ENUM_LineSupportType>();
            return GH_GetterResult.success;
        }
    }
}
