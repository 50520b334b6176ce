/*
 * Registers the flat roof edge type goo as a persistent Grasshopper parameter that starts holding
 * one default value. The parameter is hidden from the toolbar, and its prompts return defaults
 * instead of interacting with the user.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino.UI.Controls;
using System.Drawing;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class ENUM_FlatRoofEdgeTypeParameter : GH_PersistentParam<ENUM_FlatRoofEdgeType>
    {
        //Construcotr
        public ENUM_FlatRoofEdgeTypeParameter() : base("AXISVM Flat Roof Edge Type",
            "AxFRET", "Edge type of flat roof.", "AXISVM", "Params")
        {
            // Gives the parameter one default item, so it still outputs a value when nothing is
            // wired in.
            this.SetPersistentData(new ENUM_FlatRoofEdgeType());
        }
        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_FlatRoofEdgeType;

        /// <summary>
        /// This GUID is how saved files refer to the parameter, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4e2fcf58-10ec-4375-a83b-9517274ee16a");
        protected override GH_GetterResult Prompt_Singular(ref ENUM_FlatRoofEdgeType value)
        {
            // Succeeds at once with a fresh default value instead of asking the user.
            value = new ENUM_FlatRoofEdgeType();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_FlatRoofEdgeType> values)
        {
            values = new List<ENUM_FlatRoofEdgeType>();
            return GH_GetterResult.success;
        }
    }
}
