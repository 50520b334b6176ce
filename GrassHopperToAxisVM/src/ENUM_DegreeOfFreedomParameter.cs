/*
 * Declares the Grasshopper parameter that carries ENUM_DegreeOfFreedom goo, filed under AXISVM /
 * Params. It stores a default value, so an unconnected instance still outputs something.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_DegreeOfFreedomParameter : GH_PersistentParam<ENUM_DegreeOfFreedom>
    {
        public ENUM_DegreeOfFreedomParameter() : base("AXISVM Degree Of Freedom", "AxDOF", "Contains predefined settings to fix one or more degrees of freedom of the structure.", "AXISVM", "Params")
        {
            // Seeding persistent data with a default goo means the parameter has a value before
            // the user sets one.
            this.SetPersistentData(new ENUM_DegreeOfFreedom());
        }

        /// <summary>
        /// Same setup as above, except the stored value starts from the given enum member.
        /// </summary>
        public ENUM_DegreeOfFreedomParameter(EDegreeOfFreedom dof) : base("AXISVM Degree Of Freedom", "AxDOF", "Contains predefined settings to fix one or more degrees of freedom of the structure.", "AXISVM", "Params")
        {
            this.SetPersistentData(new ENUM_DegreeOfFreedom(dof));
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_DOF;

        /// <summary>
        /// Grasshopper identifies this parameter type in saved files by this ID, so it has to stay
        /// fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("9b999dc8-6f83-42e2-8e45-9cbd91cdca9a");

        protected override GH_GetterResult Prompt_Singular(ref ENUM_DegreeOfFreedom value)
        {
            // Hands back a default goo and reports success without prompting the user.
            value = new ENUM_DegreeOfFreedom();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_DegreeOfFreedom> values)
        {
            // Reports success with an empty list, so nothing is collected.
            values = new List<ENUM_DegreeOfFreedom>();
            return GH_GetterResult.success;
        }
    }
}
