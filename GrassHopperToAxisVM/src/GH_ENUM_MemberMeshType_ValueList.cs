using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;
using System.Drawing;
using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Drop-down listing EMemberMeshType members, with the item at index 1 selected by default.
    /// </summary>
    public class GH_ENUM_MemberMeshType_ValueList : GH_ValueList
    {
        public GH_ENUM_MemberMeshType_ValueList() : base()
        {
            Name = "AXISVM Member Mesh Type";
            // This nickname is the same as the MinMax Type list's "AxMMT", so the two look alike
            // on the canvas.
            NickName = "AxMMT";
            Description = "Member mesh parameter type: element size, number of segments, angle of segments or maximum deviation from arc.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(EMemberMeshType), this);
            // The default is chosen by position, so reordering the enum changes which item starts
            // out selected.
            SelectItem(1);
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("fd4eae12-a5dc-4338-bda7-9c492e13f8ef");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resource1.ii_MemberMeshType;
        #endregion
    }

}
