/*
 * Builds a Grasshopper value list whose items are the result components for one AxisVM result
 * location and result kind. The two-argument constructor sets both selectors and calls
 * LoadResultCompData. That method derives a name and nickname from them, fills the items, then
 * applies the labels through SetValueListProperties. The instance then follows the canvas
 * full-names setting, switching its nickname whenever that setting changes.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;
using System.Drawing;
using AxisVM;

/// <summary>
/// Implementation of a GH_ValueList
/// </summary>
namespace GrassHopperToAxisVM
{
    public class GH_ENUM_DisplayResultComp_ValueList : GH_ValueList
    {
        /// <summary>
        /// Both selectors must be non-null before LoadResultCompData does anything.
        /// </summary>
        public ENUM_ResultLocation resultLocation { get; set; }
        public ENUM_ResultKind resultKind { get; set; }

        /// <summary>
        /// Cached canvas full-names setting; the handler compares against it so the nickname
        /// changes only on a real switch.
        /// </summary>
        public bool useFullNames;
        public string name = "AXISVM Display Result Component";
        public string nickName = "AxDResC";

        public GH_ENUM_DisplayResultComp_ValueList() : base()
        {
            // Both selectors are still null here, so this call returns at once and the default
            // labels remain.
            LoadResultCompData();
        }

        public GH_ENUM_DisplayResultComp_ValueList(ENUM_ResultLocation resultLocation, ENUM_ResultKind resultKind) : this()
        {
            this.resultLocation = resultLocation;
            this.resultKind = resultKind;

            // Repeats the load now that both selectors are set, since the call made inside this()
            // returned early.
            LoadResultCompData();

            useFullNames = Grasshopper.CentralSettings.CanvasFullNames;
            // Removing before adding keeps at most one subscription of this instance's handler.
            Grasshopper.CentralSettings.CanvasFullNamesChanged -= new Grasshopper.CentralSettings.CanvasFullNamesChangedEventHandler(CanvasFullNamesChangedHandler);
            Grasshopper.CentralSettings.CanvasFullNamesChanged += new Grasshopper.CentralSettings.CanvasFullNamesChangedEventHandler(CanvasFullNamesChangedHandler);
        }

        public void LoadResultCompData()
        {
            if (resultLocation == null || resultKind == null)
                return;

            string location = CamelCaseStringTools.GetWordWithoutPrefix(resultLocation);
            // A "None" location drops out of both keys, leaving only the kind word.
            string locationPr = location == "None" ? "" : location;

            string kind = CamelCaseStringTools.GetWordWithoutPrefix(resultKind);

            string GHkeySmall = locationPr + kind;
            // For location word "A" and kind "B", GHkeySmall is "AB" and GHkeyBig is "A B"; with
            // "None" both are just "B".
            string GHkeyBig = locationPr == "" ? kind : locationPr + " " + kind;

            if (GHkeySmall == null || GHkeySmall == "")
                return;

            // Rebuilds only when Name doesn't already match these inputs, so a repeat call with
            // the same selectors adds nothing.
            if (this.Name != "AXISVM " + GHkeyBig)
            {
                name = "AXISVM " + GHkeyBig;
                nickName = "Ax" + GHkeySmall;

                // The three design-member locations take their items from a location-specific
                // enum, not from EResultComponent.
                if (resultLocation.Value.t == GHAxResultLocation.itSDMember 
                    || resultLocation.Value.t == GHAxResultLocation.itSDMember_SIA 
                    || resultLocation.Value.t == GHAxResultLocation.itTDMember)
                {
                    //SD Member
                    System.Type enumType = Converter.GetDesignMemberResultEnum(resultLocation);
                    Converter.FillValueListWithEnumMembersNoPrefix(enumType, this);
                }
                else
                {
                    GHAxAbsResultComponent rCompInfo = GHAxAbsResultComponent.GetResultComponentInfo(resultLocation, resultKind);

                    // Items come from an EResultComponent range narrowed by include and exclude
                    // lists; when no info exists, nothing is added but the labels are still
                    // applied.
                    if (rCompInfo != null)
                        Converter.FillResCompValueListWithEnumMembersNoPrefix(typeof(AxisVM.EResultComponent), rCompInfo.rangeStart, rCompInfo.rangeEnd, rCompInfo.includeMembers, rCompInfo.excludeMembers, this);
                }

                SetValueListProperties();
            }
        }

        public void SetValueListProperties()
        {
            Name = name;
            // Shows the full name as nickname while the canvas displays full names.
            NickName = CentralSettings.CanvasFullNames ? name : nickName;
            Description = "Display result component.";

            // OPTIONAL
            // Change where this object will appear in the ribbon.
            // Existing tabs are "Params", "Maths", "Sets" and "Vector".
            // If you want to add a new tab simply provide a new name.
            Category = "AXISVM";
            SubCategory = " Inputs";
        }
        private void CanvasFullNamesChangedHandler()
        {
            // Ignores the event when the setting already matches the cached value.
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
        public override Guid ComponentGuid => new Guid("dd74f1c5-2d37-4a07-a2e4-d9e5e2f7d00a");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resource1.ii_ResultCompDisplay;
        #endregion
    }
}
