/*
 * Defines Grasshopper value-list components that show AxisVM and plugin enums as dropdowns under
 * the AXISVM tab, " Inputs" subcategory. Most classes work the same way: the constructor sets the
 * captions, fills ListItems through Converter.FillValueListWithEnumMembersNoPrefix, and may pick a
 * default item or reorder and strip items. The overrides then supply a fixed ComponentGuid, an
 * Exposure and usually an icon. The two "Ext" classes differ: they build their items from a result
 * type set through a constructor argument, in LoadResultCompData. They also subscribe to
 * CentralSettings.CanvasFullNamesChanged so that NickName switches between the full name and the
 * abbreviation.
 */
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel;
using Grasshopper;
using GrassHopperToAxisVM.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Dropdown of AxisVM.ECrossSectionObjectiveOfOptimization members, with no default selection
    /// made here.
    /// </summary>
    public class GH_ENUM_CSOptimizationObjective_ValueList : GH_ValueList
    {
        public GH_ENUM_CSOptimizationObjective_ValueList()
        {
            Name = "AXISVM Cross-Section Optimization Objective";
            NickName = "AxCSOO";
            Description = "Objective of cross-section optimization (for steel and timber design members).";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ECrossSectionObjectiveOfOptimization), this);
        }
        public override Guid ComponentGuid
        {
            get
            {
                // Saved Grasshopper documents find this object by its ComponentGuid, so the value
                // must stay the same or existing definitions lose the component.
                return new Guid("6f5bd606-9bb3-4313-891f-8a294e9e6c12");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                // Combines two flags: the secondary toolbar group, and obscure, which lists the
                // object only in the panel dropdown rather than as a ribbon button.
                return GH_Exposure.secondary | GH_Exposure.obscure; 
            }
        }

        protected override Bitmap Icon
        {
            get { return Resource1.ii_XSOptObj; }
        }
    }

    /// <summary>
    /// Dropdown of AxisVM.EDisplay members.
    /// </summary>
    public class GH_ENUM_Display_ValueList : GH_ValueList
    {
        public GH_ENUM_Display_ValueList()
        {
            Name = "AXISVM Model Display";
            NickName = "AxMDisp";
            Description = "Display modes of the model.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EDisplay), this);
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("4a8ae01f-f56a-4172-9613-ad089af1557c");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden objects do not appear on the toolbar, but they can still be created from
                // code and loaded from saved files, because the GUID stays registered.
                return GH_Exposure.hidden;
            }
        }
        protected override Bitmap Icon
        {
            get { return Resource1.ii_Display; }
        }
    }

    /// <summary>
    /// Dropdown of AxisVM.EDisplayMode members.
    /// </summary>
    public class GH_ENUM_DisplayMode_ValueList : GH_ValueList
    {
        public GH_ENUM_DisplayMode_ValueList()
        {
            Name = "AXISVM Result Display Mode";
            NickName = "AxRDM";
            Description = "Result display mode.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EDisplayMode), this);
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("e6ec7618-a688-4692-a347-4d5e3efd6aa5");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
        protected override Bitmap Icon
        {
            get { return Resource1.ii_DisplayMode; }
        }
    }

    /// <summary>
    /// Dropdown of AxisVM.EDisplayedEnvelopes members, with the third item preselected.
    /// </summary>
    public class GH_ENUM_DisplayedEnvelopes_ValueList : GH_ValueList
    {
        public GH_ENUM_DisplayedEnvelopes_ValueList()
        {
            Name = "AXISVM Displayed Envelopes";
            NickName = "AxDE";
            Description = "Displayed envelopes.";
            Category = "AXISVM";
            SubCategory = " Inputs";
 
            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EDisplayedEnvelopes), this);
            // The index is zero-based and counts items in the order the filler wrote them, so 2
            // picks the third enum member; reordering the enum changes the default.
            SelectItem(2);
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("614346c2-cf1b-4935-bc9e-73c4c0e29046");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
        protected override Bitmap Icon
        {
            get { return Resource1.ii_DisplayedEnvelope; }
        }
    }

    /// <summary>
    /// Dropdown of AxisVM.EMeshGeometryType members, with the second item preselected.
    /// </summary>
    public class GH_ENUM_DomainMeshGeometryType_ValueList : GH_ValueList
    {
        public GH_ENUM_DomainMeshGeometryType_ValueList()
        {
            Name = "AXISVM Domain Mesh Type";
            NickName = "AxDMT";
            Description = "Domain mesh geometry types (triangle, quad, mixed).";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EMeshGeometryType), this);
            // Selects the second filled item (index 1) as the default.
            SelectItem(1);
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("5fdb0841-0cfc-44e0-be88-5a4670f62db1");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
        protected override Bitmap Icon
        {
            get { return Resource1.ii_DomainMeshType; }
        }

    }

    /// <summary>
    /// Dropdown of AxisVM.EMeshType members, despite its name; the captions call it the contour
    /// division method.
    /// </summary>
    public class GH_ENUM_DomainMeshType_ValueList : GH_ValueList
    {

        public GH_ENUM_DomainMeshType_ValueList()
        {
            Name = "AXISVM Domain Contour Division Method";
            NickName = "AxDCDM";
            Description = "Domain contour division method during meshing (uniform or adaptive).";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.EMeshType), this);
            // Selects the second filled item (index 1) as the default.
            SelectItem(1);
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("7f8b23ca-d52d-4d4d-ad46-739d29293942");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
        protected override Bitmap Icon
        {
            get { return Resource1.ii_DomainContourDivM; }
        }
    }

    /// <summary>
    /// Dropdown of the plugin's GHAxLinkForcePosition members; with no Icon override, the base
    /// value-list icon is shown.
    /// </summary>
    public class GH_ENUM_LinkForcePosition_ValueList : GH_ValueList
    {
        public GH_ENUM_LinkForcePosition_ValueList()
        {
            Name = "AXISVM Link Force Position";
            NickName = "AxLFP";
            Description = "Link force positions (start / mid / end node).";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(GHAxLinkForcePosition), this);
            // Index 0 makes the first member the default.
            SelectItem(0);
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("396c89df-8a93-4716-9b03-1ab4c95bac30");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
    }

    /// <summary>
    /// Dropdown of AxisVM.ETimberType members, with no default selection made here.
    /// </summary>
    public class GH_ENUM_TimberType_ValueList : GH_ValueList
    {
        public GH_ENUM_TimberType_ValueList()
        {
            Name = "AXISVM Timber Type";
            NickName = "AxTT";
            Description = "Type of timber (hard wood, soft wood, GLULAM, LVL, CLT...).";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ETimberType), this);
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("727d05ae-f5b0-4c5b-9524-edaf403e1278");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
        protected override Bitmap Icon
        {
            get { return Resource1.ii_TimberType; }
        }
    }

    /// <summary>
    /// Dropdown of AxisVM.ESurfaceVertexType members, with the first item preselected and no icon
    /// override.
    /// </summary>
    public class GH_ENUM_SurfaceVertexType_ValueList : GH_ValueList
    {
        public GH_ENUM_SurfaceVertexType_ValueList()
        {
            Name = "AXISVM Surface Vertex Type";
            NickName = "AxSVT";
            Description = "Surface result location identifiers (contour point, edge midpoint, center point).";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESurfaceVertexType), this);
            SelectItem(0);
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("8f6582aa-1abf-4c4d-899a-1ff537e27227");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

    }

    /// <summary>
    /// Dropdown of AxisVM.ESurfaceStressPosition members, with the first item preselected and no
    /// icon override.
    /// </summary>
    public class GH_ENUM_SurfaceStressPosition_ValueList : GH_ValueList
    {
        public GH_ENUM_SurfaceStressPosition_ValueList()
        {
            Name = "AXISVM Surface Stress Position";
            NickName = "AxSSP";
            Description = "Surface layer identifiers. Top and bottom is defined by local z direction.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(AxisVM.ESurfaceStressPosition), this);
            SelectItem(0);
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("fb99c359-bba7-4380-a59a-79dc2bb95c79");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden; 
            }
        }
    }

    /// <summary>
    /// Dropdown of GHAxSelectItemType members, with a fixed set of entries removed after filling.
    /// </summary>
    public class GH_ENUM_SelectItemType_ValueList : GH_ValueList
    {
        public GH_ENUM_SelectItemType_ValueList()
        {
            Name = "AXISVM Select Item Type";
            NickName = "AxSIT";
            Description = "Type of model item to select in AXISVM.";
            Category = "AXISVM";
            SubCategory = " Inputs";


            Converter.FillValueListWithEnumMembersNoPrefix(typeof(GHAxSelectItemType), this);

            // Expression strings of the items to drop; each must match, character for character,
            // the Expression text the filler wrote for that member.
            List<string> enumMembers = new List<string>() { 123456.ToString(), 123461.ToString(), 123457.ToString(), 123458.ToString(), 123459.ToString(), 123460.ToString() };

            foreach (string enumMember in enumMembers)
            {
                // When no item matches, Find returns null and Remove has nothing to take out, so
                // an absent value is skipped without changing the list.
                Grasshopper.Kernel.Special.GH_ValueListItem itemToRemove = ListItems.Find(x => x.Expression == enumMember);
                ListItems.Remove(itemToRemove);
            }
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("45691af1-bfc2-4002-af7a-fda9fb12bec1");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
        protected override Bitmap Icon
        {
            get { return Resource1.ii_SelectItemType; }
        }
    }

    /// <summary>
    /// Dropdown of the result components that belong to one display result type; its captions and
    /// items are built from that type, not fixed.
    /// </summary>
    public class GH_ENUM_DisplayResultCompExt_ValueList : GH_ValueList
    {
        /// <summary>
        /// Holds the CanvasFullNames value last applied to NickName, so that the handler reacts
        /// only when the setting actually changes.
        /// </summary>
        public bool useFullNames = new bool();
        public ENUM_ResultTypeDisplay resultTypeDisplay { get; set; }
        /// <summary>
        /// Full caption, used as Name and, when full names are on, as NickName; LoadResultCompData
        /// overwrites it.
        /// </summary>
        public string name = "AXISVM Display Result Component";
        /// <summary>
        /// Abbreviated caption, used as NickName when full names are off.
        /// </summary>
        public string nickName = "AxDResC";

        /// <summary>
        /// resultTypeDisplay is still unset here, so LoadResultCompData returns at once and the
        /// list stays unfilled with its default captions.
        /// </summary>
        public GH_ENUM_DisplayResultCompExt_ValueList()
        {
            LoadResultCompData();
        }
        /// <summary>
        /// The chained this() call makes a load with no type, which does nothing; the real load
        /// runs after the field is set.
        /// </summary>
        public GH_ENUM_DisplayResultCompExt_ValueList( ENUM_ResultTypeDisplay resultTypeDisp) : this()
        {
            resultTypeDisplay = resultTypeDisp;
            LoadResultCompData();
            useFullNames = CentralSettings.CanvasFullNames;
            // Removing the handler before adding it keeps it attached only once for this instance,
            // even if this code runs again.
            CentralSettings.CanvasFullNamesChanged -= CanvasFullNamesChangedHandler;
            CentralSettings.CanvasFullNamesChanged += CanvasFullNamesChangedHandler;
        }

        /// <summary>
        /// Turns the result type into a caption and fills the matching components; it does nothing
        /// when the type is unset, when its name is empty, or when Name already shows the same
        /// caption.
        /// </summary>
        public void LoadResultCompData()
        {
            if (resultTypeDisplay == null) return;
            string enumMemberName = CamelCaseStringTools.GetWordWithoutPrefix(resultTypeDisplay);
            string stringForEnumMemberName = enumMemberName;

            // When uppercase positions are found, they are grouped, split into words and joined
            // with spaces; otherwise the bare member name is kept as the caption text.
            List<int> indexStarts = CamelCaseStringTools.FindUpperCaseChars();
            if (indexStarts.Count != 0)
            {
                List<int> gropedList = CamelCaseStringTools.GroupUppercases(indexStarts);
                List<string> stringList = CamelCaseStringTools.GetSubstringsNoPrefix(gropedList);
                stringForEnumMemberName = CamelCaseStringTools.JoinWithSpaces(stringList);
            }


            if (enumMemberName == null || enumMemberName == "")
                return;
            // Compares with the applied Name, not the name field, so a second load for the same
            // type skips refilling the items.
            if (Name != "AXISVM " + stringForEnumMemberName)
            {
                // Example: if the helpers turn a member name "SurfaceStress" into "Surface
                // Stress", name becomes "AXISVM Surface Stress" and nickName becomes
                // "AxSurfaceStress".
                name = "AXISVM " + stringForEnumMemberName;
                nickName = "Ax" + enumMemberName;

                // Design result types take their items from a per-type enum chosen by Converter;
                // all other types take a slice of AxisVM.EResultComponent.
                if(ResultHandler.DesignResults.Contains(resultTypeDisplay.Value.t))
                {
                    Type enumType = Converter.GetDesignMemberResultEnum(resultTypeDisplay);
                    Converter.FillValueListWithEnumMembersNoPrefix(enumType, this);
                }
                else
                {
                    // The component info supplies the slice bounds and the include and exclude
                    // lists; when it is null, no items are filled, but the captions are still
                    // updated below.
                    GHAxAbsResultComponent compInfo = GHAxAbsResultComponent.GetResultComponentInfo(resultTypeDisplay);
                    if (compInfo != null)
                        Converter.FillResCompValueListWithEnumMembersNoPrefix(typeof(AxisVM.EResultComponent), compInfo.rangeStart, compInfo.rangeEnd, compInfo.includeMembers, compInfo.excludeMembers, this);
                }
                // Applies the new captions only after the items are built.
                SetValueListProperties();
            }

        }
        /// <summary>
        /// Copies the cached captions onto the component and picks NickName from the current
        /// full-names setting.
        /// </summary>
        public void SetValueListProperties()
        {
            Name = name;
            NickName = CentralSettings.CanvasFullNames ? name : nickName;
            Description = "Display result component.";
            Category = "AXISVM";
            SubCategory = " Inputs";
        }
        private void CanvasFullNamesChangedHandler()
        {
            // Returns early when nothing changed, so a repeated event causes no redundant NickName
            // updates.
            if (CentralSettings.CanvasFullNames == useFullNames)return;
            if (CentralSettings.CanvasFullNames)
            {
                NickName = name; //show full name
            }
            else
            {
                NickName = nickName;// show abreviation
            }
            // Records the applied state so the next event can be compared against it.
            useFullNames = CentralSettings.CanvasFullNames;
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("cdb53dbe-e15d-4797-b501-e3dd57304cbf");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
        protected override Bitmap Icon
        {
            get { return Resource1.ii_ResultCompDisplay; }
        }
    }

    /// <summary>
    /// Dropdown of the components of one importable result type; items are built from the result
    /// type's lookup entry, then trimmed or reordered for a few types.
    /// </summary>
    public class GH_ENUM_GetResultComponentExt_ValueList : GH_ValueList
    {
        /// <summary>
        /// Holds the CanvasFullNames value last applied to NickName; the handler compares against
        /// it.
        /// </summary>
        public bool useFullNames = new bool();
        public ENUM_ResultTypeGet resultTypeGet { get; set; }
        public string name = "AXISVM Get Result Component";
        public string nickName = "AxResC";

        /// <summary>
        /// With resultTypeGet unset, LoadResultCompData returns at once and the list stays
        /// unfilled.
        /// </summary>
        public GH_ENUM_GetResultComponentExt_ValueList()
        {
            LoadResultCompData();
        }
        /// <summary>
        /// Same sequence as the display variant: an empty load through this(), then the real load,
        /// then a single subscription to the full-names event.
        /// </summary>
        public GH_ENUM_GetResultComponentExt_ValueList(ENUM_ResultTypeGet resultTypeGet ) : this()
        {

            this.resultTypeGet = resultTypeGet;
            LoadResultCompData();
            useFullNames = CentralSettings.CanvasFullNames;
            CentralSettings.CanvasFullNamesChanged -= CanvasFullNamesChangedHandler;
            CentralSettings.CanvasFullNamesChanged += CanvasFullNamesChangedHandler;
        }

        /// <summary>
        /// Looks up the result entry by the member name and fills items from that entry's component
        /// enum; it does nothing when the type, its name or the lookup entry is missing.
        /// </summary>
        public void LoadResultCompData()
        {
            if (resultTypeGet == null) return;

            string enumMemberName = CamelCaseStringTools.GetWordWithoutPrefix(resultTypeGet);

            if (enumMemberName == null || enumMemberName == "")
                return;

            Structs.AxResultValue value = ResultHandler.GetByKey(enumMemberName);
            if (value == null)
                return;
            string itemTypeWithoutName = CamelCaseStringTools.GetWordWithoutPrefix(value.itemType);
            // An item type of "None" adds no words to the caption.
            string itemTypeNameString = itemTypeWithoutName == "None" ? "" : itemTypeWithoutName;

            string resultInterfaceStringNoPrefix = CamelCaseStringTools.GetWordWithoutPrefix(value.resultInterface);

            List<Type> typesWithoutItemType = new List<Type> { typeof(GHAxCrackWidth), typeof(AxisVM.EShearCapacity) };
            // Crack width and shear capacity captions use the member name alone; every other type
            // joins the item type and the result interface with a space.
            string fullStringForDropDownName = typesWithoutItemType.Contains(value.axAPIResultEnumType) ? enumMemberName : itemTypeNameString + " " + resultInterfaceStringNoPrefix;

            // A caption of exactly " " means both parts were empty, so nothing is filled or
            // renamed; the Name check skips refilling when the same caption is already applied.
            if (fullStringForDropDownName != " " && Name != "AXISVM " + fullStringForDropDownName)
            {
                name = "AXISVM " + fullStringForDropDownName;
                nickName = "Ax" + enumMemberName;

                
                // Displacement and crack-width enums pass an extra argument of 2 to the filler;
                // every other enum uses the default call.
                if(value.axAPIResultEnumType == typeof(AxisVM.EDisplacement) || value.axAPIResultEnumType == typeof(GHAxCrackWidth))
                    Converter.FillValueListWithEnumMembersNoPrefix(value.axAPIResultEnumType, this,2);
                else
                    Converter.FillValueListWithEnumMembersNoPrefix(value.axAPIResultEnumType, this);
                // These checks are substring tests on the composed caption, so any caption that
                // contains the text triggers them. For "Gap", the first item is selected and the
                // rest are removed from the end backwards, which keeps the remaining indices
                // valid.
                if (name.Contains("Gap"))
                {
                    ListItems[0].Selected = true;
                    for(int i = ListItems.Count-1;  i >=  1; i--)
                    {
                        ListItems.RemoveAt(i);
                    }
                }
                // Drops item 6 and moves the last item to index 7. Example with items 0 to 9:
                // after the removal the list is 0–5,7,8,9; inserting 9 at index 7 gives
                // 0–5,7,9,8,9; removing the trailing copy leaves 0–5,7,9,8. RemoveAt(6) throws if
                // fewer than seven items were filled.
                if (name.Contains("CLT Stress"))
                {
                    ListItems.RemoveAt(6);
                    ListItems.Insert(7, ListItems[ListItems.Count-1]);

                    ListItems.RemoveAt(ListItems.Count - 1);
                }

                // Keeps only the items at indices 2 and 3, looping backwards so each removal
                // leaves lower indices untouched, and then selects the first of the two that
                // remain.
                if (name.Contains("Cracking"))
                {
                    for (int i = ListItems.Count-1; i >= 0; i--)
                    {
                        if (i == 2 || i == 3) continue;
                            ListItems.RemoveAt(i);
                    }
                    ListItems[0].Selected = true;
                }

                SetValueListProperties();

            }

        }
        /// <summary>
        /// Copies the cached captions onto the component, with NickName chosen from the current
        /// full-names setting.
        /// </summary>
        public void SetValueListProperties()
        {
            Name = name;
            NickName = CentralSettings.CanvasFullNames ? name : nickName;
            Description = "Result components.";
            Category = "AXISVM";
            SubCategory = " Inputs";
        }

        private void CanvasFullNamesChangedHandler()
        {
            // Returns early when nothing changed; otherwise it switches NickName and records the
            // new state.
            if (CentralSettings.CanvasFullNames == useFullNames) return;
            if (CentralSettings.CanvasFullNames)
            {
                NickName = name; //show full name
            }
            else
            {
                NickName = nickName;// show abreviation
            }
            useFullNames = CentralSettings.CanvasFullNames;
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("c8375e71-3e10-41f9-b22c-3de1fa39b128");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
        protected override Bitmap Icon
        {
            get { return Resource1.ii_ResultCompGet; }
        }
    }
    /// <summary>
    /// Dropdown of the importable result types, with six members moved to fixed positions after
    /// filling.
    /// </summary>
    public class GH_ENUM_ResultTypeGet_ValueList : GH_ValueList
    {
        public GH_ENUM_ResultTypeGet_ValueList()
        {
            Name = "AXISVM Get Result Type";
            NickName = "AxRTG";
            Description = "Result type to be imported from AXISVM.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(GHAxResultTypesGet), this);


            // Each name must exist in the filled list. A missing one would insert a null entry,
            // and the later FindLastIndex would then dereference it.
            Grasshopper.Kernel.Special.GH_ValueListItem item7 = ListItems.Find(x => x.Name == "SurfaceForce");
            Grasshopper.Kernel.Special.GH_ValueListItem item8 = ListItems.Find(x => x.Name == "SurfaceStress");
            Grasshopper.Kernel.Special.GH_ValueListItem item9 = ListItems.Find(x => x.Name == "CLTStress");
            Grasshopper.Kernel.Special.GH_ValueListItem item10 = ListItems.Find(x => x.Name == "CLTUtilization");

            Grasshopper.Kernel.Special.GH_ValueListItem item13 = ListItems.Find(x => x.Name == "SurfaceSupportForce");
            Grasshopper.Kernel.Special.GH_ValueListItem item15 = ListItems.Find(x => x.Name == "GapForce");

            // Each move inserts a second reference at the target index and removes the last one
            // found. The item therefore moves only if it started after the target; if it started
            // before, the new copy is the last one and gets removed. Moves run in ascending target
            // order, and each removal sits behind the slots already placed, so those slots do not
            // shift.
            ListItems.Insert(7, item7);
            ListItems.RemoveAt(ListItems.FindLastIndex(x => x.Name == "SurfaceForce"));

            ListItems.Insert(8, item8);
            ListItems.RemoveAt(ListItems.FindLastIndex(x => x.Name == "SurfaceStress"));

            ListItems.Insert(9, item9);
            ListItems.RemoveAt(ListItems.FindLastIndex(x => x.Name == "CLTStress"));

            ListItems.Insert(10, item10);
            ListItems.RemoveAt(ListItems.FindLastIndex(x => x.Name == "CLTUtilization"));

            ListItems.Insert(13, item13);
            ListItems.RemoveAt(ListItems.FindLastIndex(x => x.Name == "SurfaceSupportForce"));

            ListItems.Insert(15, item15);
            ListItems.RemoveAt(ListItems.FindLastIndex(x => x.Name == "GapForce"));
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("a5db6e95-1204-4036-955a-b0e3c72d4f80");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get { return Resource1.ii_ResultInterface; }
        }
    }

    /// <summary>
    /// Dropdown of GHAxResultTypesDisplay members, with no reordering or default selection made
    /// here.
    /// </summary>
    public class GH_ENUM_ResultTypeDisplay_ValueList : GH_ValueList
    {
        public GH_ENUM_ResultTypeDisplay_ValueList()
        {
            Name = "AXISVM Disp. Result Type";
            NickName = "AxRTD";
            Description = "Result type to be displayed in AXISVM.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(GHAxResultTypesDisplay), this);
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("60497514-94c6-40f3-aa8a-ed6dd0c76c59");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
        protected override Bitmap Icon
        {
            get { return Resource1.ii_ResultKind; }
        }
    }

    /// <summary>
    /// Dropdown of GHAxResultLocation members, with no default selection made here.
    /// </summary>
    public class GH_ENUM_ResultLocation_ValueList : GH_ValueList
    {
        public GH_ENUM_ResultLocation_ValueList()
        {
            Name = "AXISVM Result Location";
            NickName = "AxRL";
            Description = "Type of location to display the results at.";
            Category = "AXISVM";
            SubCategory = " Inputs";

            Converter.FillValueListWithEnumMembersNoPrefix(typeof(GHAxResultLocation), this);
        }
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("21b00797-2ead-4508-8709-5c91fecca55c");
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
        protected override Bitmap Icon
        {
            get { return Resource1.ii_ResultLocation; }
        }
    }
}
