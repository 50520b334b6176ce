/*
 * Builds a Grasshopper value list of the result components for one item type and result interface.
 * The two-argument constructor sets both selectors and calls LoadResultCompData. That method looks
 * up a result entry by a combined key and fills the items from that entry's AxisVM enum. The
 * nickname then tracks the canvas full-names setting through the subscribed handler, using the
 * cached flag.
 */
using AxisVM;
using GH_IO.Serialization;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_GetResultComponent_ValueList : GH_ValueList
    {
        public ENUM_ItemType itemType { get; set; }
        public ENUM_ResultInterface resultInterface { get; set; }

        public bool useFullNames;
        public string name = "AXISVM Result Component";
        public string nickName = "AxResC";

        public GH_ENUM_GetResultComponent_ValueList() : base()
        {
            // Selectors are still null here, so this returns immediately.
            LoadResultCompData();
        }

        public GH_ENUM_GetResultComponent_ValueList(ENUM_ItemType itemType, ENUM_ResultInterface resultInterface) : this()
        {
            this.itemType = itemType;
            this.resultInterface = resultInterface;

            // Reloads now that both selectors are set.
            LoadResultCompData();

            useFullNames = CentralSettings.CanvasFullNames;
            // Removing first keeps at most one subscription of this instance's handler.
            CentralSettings.CanvasFullNamesChanged -= new Grasshopper.CentralSettings.CanvasFullNamesChangedEventHandler(CanvasFullNamesChangedHandler);
            CentralSettings.CanvasFullNamesChanged += new Grasshopper.CentralSettings.CanvasFullNamesChangedEventHandler(CanvasFullNamesChangedHandler);
        }

        public void LoadResultCompData()
        {
            if (itemType == null || resultInterface == null)
                return;

            string item = CamelCaseStringTools.GetWordWithoutPrefix(itemType);
            // A "None" item type contributes nothing to the keys.
            string itemPr = item == "None" ? "" : item;

            string result = CamelCaseStringTools.GetWordWithoutPrefix(resultInterface);

            string GHkeySmall = itemPr + result;
            // Unlike GHkeySmall, the big key always joins with a space: item "A" and result "B"
            // give "AB" and "A B".
            string GHkeyBig = itemPr + " " + result;

            if (GHkeySmall == null || GHkeySmall == "")
                return;

            // Looked up by the space-free key.
            Structs.AxResultValue GH_ResultValue = ResultHandler.GetByKey(GHkeySmall);

            // Skips the rebuild when Name already matches these inputs.
            if (this.Name != "AXISVM " + GHkeyBig)
            {
                name = "AXISVM " + GHkeyBig;
                nickName = "Ax" + GHkeySmall;

                // With no entry, name and nickName are updated but the list is neither filled nor
                // relabelled.
                if (GH_ResultValue == null) //shouldn't happened
                    return;

                // Displacement results pass an extra argument, 2, to the fill; other enums use the
                // default call.
                if (GH_ResultValue.axAPIResultEnumType == typeof(AxisVM.EDisplacement))
                    Converter.FillValueListWithEnumMembersNoPrefix(GH_ResultValue.axAPIResultEnumType, this, 2);
                else
                    Converter.FillValueListWithEnumMembersNoPrefix(GH_ResultValue.axAPIResultEnumType, this);

                SetValueListProperties();
            }
        }

        public void SetValueListProperties()
        {
            Name = name;
            // Full name as nickname while the canvas shows full names.
            NickName = CentralSettings.CanvasFullNames ? name : nickName;
            Description = "Result components.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";
        }
        private void CanvasFullNamesChangedHandler()
        {
            // No change when the setting equals the cached flag.
            if (CentralSettings.CanvasFullNames == useFullNames)
                return;

            if (CentralSettings.CanvasFullNames)
            {
                NickName = name;
            }
            else
            {
                NickName = nickName;
            }

            useFullNames = CentralSettings.CanvasFullNames;
        }

        #region Properties
        // =========================================================================
        // Every GH_Component must have a unique identifier.
        // Return an existing identifier or create a new one using System.Guid.NewGuid()
        // =========================================================================
        public override Guid ComponentGuid => new Guid("3ef5dbf6-4d32-46d7-b52f-e24a75e8b850");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resource1.ii_ResultCompGet;
        #endregion
    }
}
