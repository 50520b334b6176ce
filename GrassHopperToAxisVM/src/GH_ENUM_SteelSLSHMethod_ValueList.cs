/*
 * Offers the members of the AxisVM ESteelSLSHMethod enum as a pick list for the height used in
 * displacement checks.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_SteelSLSHMethod_ValueList: GH_ValueList
	{
		public GH_ENUM_SteelSLSHMethod_ValueList()
		{
			Name = "AXISVM SLS H Method";
			NickName = "AxSLSH";
			Description = "Calculation method of the height used for displacement checks (SD, SLS).";
			Category = "AXISVM";
			SubCategory = " Inputs";

			// The items come from the enum type passed in, so this list follows ESteelSLSHMethod.
			Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESteelSLSHMethod), this);
		}
		/// <summary>
		/// This GUID links saved definitions to this list, so it must stay fixed.
		/// </summary>
		public override Guid ComponentGuid => new Guid("de86c3c8-80c2-45ff-8ff3-4ede40fb0ad6");
		public override GH_Exposure Exposure => GH_Exposure.hidden;
		protected override Bitmap Icon => Properties.Resource1.ii_SteelSLS_H; 
	}
}
