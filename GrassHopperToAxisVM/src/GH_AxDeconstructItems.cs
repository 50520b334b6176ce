/*
 * Grasshopper component that takes a data tree of AXISVM items and splits each item into its
 * parameter values across a variable number of tree outputs. SolveInstance picks a reference item
 * and checks that every non-null item shares its item type, along with subtype rules for links,
 * domains, springs, cross-sections and materials. It then builds the component message and asks
 * the reference for its parameter list. That list names the outputs, and each input item's own
 * GetIGHGooList(j) fills output j. The 'Match outputs' menu item and the variable-parameter
 * members add or remove outputs to fit the list, and a canvas event swaps output names and
 * nicknames.
 */
using System;
using System.Collections.Generic;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using AxisVM;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public class GH_AxDeconstructItems : AxGH_Component, IGH_VariableParameterComponent
    {
        /// <summary>
        /// Last canvas full-names setting applied to the outputs; it starts false and is compared
        /// in CanvasFullNamesChangedHandler so the name swap only runs when the setting differs
        /// from this value.
        /// </summary>
        public bool useFullNames;
        /// <summary>
        /// Text shown under the component; SolveInstance rebuilds it from the reference item's type
        /// and subtype and pushes it to Message through UpdateMessage.
        /// </summary>
        string message;

        // List with error information
        List<Structs.AXISVMError> errorList = new List<Structs.AXISVMError>();

        /// <summary>
        /// Argument passed to GetIGHParamList. SolveInstance sets it when members mix basic and
        /// extended lines or when materials are mixed, and MatchOutputsClicked reuses the last
        /// value so the output count matches the list that the next solution will use.
        /// </summary>
        bool getIGHParamListParameter = false;

        /// <summary>
        /// Initializes a new instance of the GH_AxDeconstructItems class.
        /// </summary>
        public GH_AxDeconstructItems()
          : base("AXISVM Deconstruct Items", "AxDI",
              "Component to deconstruct the AXISVM items into parameters. " +
              "Output may be used to feed other components with the properties (parameters) of the deconstructed items as parametric input.",
              "AXISVM", "4. Import/Send")
        {
            // Shows "-" until a solution has identified an item type.
            message = "-";
            UpdateMessage();
            // Subscribing here keeps output names in step with the global full-names option
            // whenever the user toggles it.
            Grasshopper.CentralSettings.CanvasFullNamesChanged += new Grasshopper.CentralSettings.CanvasFullNamesChangedEventHandler(CanvasFullNamesChangedHandler);
        }

        public override void CreateAttributes()
        {
            // Replaces the default component attributes with the custom attributes class.
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Adds a context-menu entry that resizes the outputs to the reference item's parameter
            // count.
            Menu_AppendItem(menu, "Match outputs", MatchOutputsClicked);
        }

        private void MatchOutputsClicked(object sender, EventArgs e)
        {
            // Does nothing when the input has not been collected yet or holds no data.
            if (Params.Input[0].VolatileData == null || Params.Input[0].VolatileData.DataCount == 0) return;
            // Only the first item of the first branch is inspected here; if it is null or not an
            // AXISVM item, an error is reported even when later items would cast.
            System.Collections.IList items = Params.Input[0].VolatileData.get_Branch(0);
            Grasshopper.Kernel.Types.IGH_Goo gooItem = items[0] as Grasshopper.Kernel.Types.IGH_Goo;
            Structs.IAXISVMItem item = null;

            if (gooItem != null) gooItem.CastTo<Structs.IAXISVMItem>(out item);

            if (item == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Match outputs failed - input type could not be identified.");
                return;
            }

            // The list length decides the target output count; its entries supply names for any
            // outputs that are added.
            List<IGH_Param> list = item.GetIGHParamList(getIGHParamListParameter);
            int num = list.Count;

            int outputCount = Params.Output.Count;
            // Already matched: no undo record and no change to the parameters.
            if (outputCount == num)
            {
                return;
            }

            // Recording before any add or remove lets the whole resize be undone as one step.
            RecordUndoEvent("Match outputs");
            if (outputCount < num)
            {
                /// add outputs if there are not enough outputs to match the properties
                for (int i = outputCount; i < num; i++)
                {
                    // New outputs copy the name data of the item parameter at the same index; for
                    // example, with 4 outputs and 7 parameters, outputs at indices 4, 5 and 6 are
                    // added.
                    IGH_Param param = list[i];
                    IGH_Param param2 = new Param_GenericObject()
                    {
                        Name = param.Name,
                        NickName = Grasshopper.CentralSettings.CanvasFullNames ? param.Name : param.NickName,
                        Description = param.Description
                    };

                    Params.RegisterOutputParam(param2, i);

                }
            }
            else if (outputCount > num)
            {
                /// remove outputs if there are more outputs than the properties, 
                /// removing from the end of the list, since (normally) custom outputs will be added after the pre-defined outputs
                for (int j = outputCount; j > num; j--)
                {
                    // Counting j down from outputCount to num+1 and removing index j-1 drops the
                    // last outputCount-num outputs; for example, 6 outputs and 4 parameters
                    // removes indices 5 and then 4.
                    Params.UnregisterOutputParameter(Params.Output[j - 1]);
                }

            }

            // Notifies Grasshopper that the parameter layout changed before the outputs are
            // adjusted and the solution reruns.
            Params.OnParametersChanged();

            // Maintenance gives newly added outputs tree access and editable nicknames, then
            // expiring reruns SolveInstance so they are filled.
            VariableParameterMaintenance();
            ExpireSolution(true);

        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Tree access keeps the input paths, which the output branch paths are built from.
            pManager.AddGenericParameter("AxItem", "AxItem", "AXISVM item to be deconstructed into parameters.", GH_ParamAccess.tree);
            pManager[0].Optional = false;
            InitialFillNecessityList();
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Four placeholder outputs named "-"; SolveInstance renames them and Match outputs
            // changes how many there are.
            pManager.AddGenericParameter("-", "-", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("-", "-", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("-", "-", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("-", "-", "-", GH_ParamAccess.tree);
        }

        private void UpdateMessage()
        {
            Message = message;
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Structure<Grasshopper.Kernel.Types.IGH_Goo> itemTree = new GH_Structure<Grasshopper.Kernel.Types.IGH_Goo>();
            // Reads the whole input tree; Branches and Paths share index order, which the output
            // loop relies on when it pairs Branches[i] with Paths[i].
            DA.GetDataTree<Grasshopper.Kernel.Types.IGH_Goo>(0, out itemTree);
            int pathCount = itemTree.PathCount;
            int numberOfLists = itemTree.Branches.Count;
            IList<List<Grasshopper.Kernel.Types.IGH_Goo>> fullInputArray = itemTree.Branches;

            Structs.IAXISVMItem referenceItem = null;

            // Reference search: the first non-null item of each branch is tried in turn, stopping
            // at the first one that casts to an AXISVM item; a branch whose first non-null item
            // fails the cast is passed over and the next branch is tried.
            var isFirstRun = false;
            foreach (List<Grasshopper.Kernel.Types.IGH_Goo> bufferList in fullInputArray)
            {
                foreach (Grasshopper.Kernel.Types.IGH_Goo currentUnboxedItem in bufferList)
                {
                    if (currentUnboxedItem != null)
                    {
                        isFirstRun = currentUnboxedItem.CastTo<Structs.IAXISVMItem>(out referenceItem);
                        break;
                    }
                }
                if (isFirstRun) break;
            }

            // Reached when every branch is empty or all null, or when no branch's first non-null
            // item could be cast.
            if (!isFirstRun)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxItem input is null, empty or its data type can not be deconstructed.");
                return;
            }
            else
            {
                // These flags accumulate across all branches; each type-specific section below
                // only updates the flags that belong to the reference item's type.
                bool hasNNLinks = false;
                bool hasLLLinks = false;
                bool mixedLineElement = false;
                bool mixedLineExt = false;
                bool mixedDomainType = false;
                bool mixedSpringChType = false;
                bool mixedCrossSection = false;
                bool mixedMatTypes = false;

                // Null items are skipped in the type checks below.
                foreach (List<Grasshopper.Kernel.Types.IGH_Goo> bufferList in fullInputArray.Select(b => b.FindAll(x => x != null)))
                {
                    // Any item whose item type differs from the reference stops the solution;
                    // items that fail the cast count as matching in this check.
                    var isStructureMixed = bufferList.Any(x =>
                    {
                        Structs.IAXISVMItem unboxedItem;
                        if (x.CastTo<Structs.IAXISVMItem>(out unboxedItem))
                            return unboxedItem.SelectItemType != referenceItem.SelectItemType;
                        else return false;
                    });
                    if (isStructureMixed)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "All items must have the same type.");
                        return;
                    }

                    // THIS CODE PART IS LINK SPECIFIC
                    if (!(hasNNLinks && hasLLLinks) && referenceItem.SelectItemType == GHAxSelectItemType.sitLink)
                    {
                        hasNNLinks = hasNNLinks || bufferList.Any(x => (x as AxLink).Value.linkType.t == ELineType.LT_NN_LINK);
                        hasLLLinks = hasLLLinks || bufferList.Any(x => (x as AxLink).Value.linkType.t == ELineType.LT_LL_LINK);
                    }

                    // THIS CODE PART IS MEMBER SPECIFIC
                    else if (referenceItem.SelectItemType == GHAxSelectItemType.sitMember)
                    {
                        // mixedLineElement records that some basic line is present and
                        // mixedLineExt that some line other than a spring, gap or basic line is
                        // present; both true means the set has to be deconstructed in extended
                        // form.
                        List<Structs.AxisLine> currentValueList = bufferList.ConvertAll(x => (x as AxisLine)?.Value);
                        mixedLineElement = mixedLineElement || currentValueList.Any(x => x.IsBasicLine);
                        mixedLineExt = mixedLineExt || currentValueList.Any(x => (x.lineType.t != ELineType.LT_SPRING && x.lineType.t != ELineType.LT_GAP && !x.IsBasicLine));
                    }

                    // THIS CODE PART IS DOMAIN SPECIFIC
                    else if (!mixedDomainType && referenceItem.SelectItemType == GHAxSelectItemType.sitDomain)
                    {
                        Structs.AxisDomain refDomain = referenceItem as Structs.AxisDomain;
                        mixedDomainType = bufferList.Any(x => (x as AxisDomain).Value.TYPE != refDomain.TYPE);
                    }

                    // THIS CODE PART IS SPRING CHARACTERISTICS SPECIFIC
                    else if (!mixedSpringChType && referenceItem.SelectItemType == GHAxSelectItemType.sitSpringChar)
                    {
                        Structs.AxSpringCharacteristics sprCh = referenceItem as Structs.AxSpringCharacteristics;
                        List<Structs.AxSpringCharacteristics> currentValueList = bufferList.ConvertAll(x => (x as AxSpringCharacteristics).Value);
                        mixedSpringChType = currentValueList.Any(x => x.springType.t != sprCh.springType.t || (sprCh.springType.t == ESpringParType.eSpringUSER &&
                            ((sprCh.nnType.t == ESpringParNNType.eSpringLIN && x.nnType.t != ESpringParNNType.eSpringLIN) ||
                            (sprCh.nnType.t != ESpringParNNType.eSpringLIN && x.nnType.t == ESpringParNNType.eSpringLIN))));    // everything outside linear nodal type should match by spr.type
                    }

                    // THIS CODE PART IS CROSS-SECTION SPECIFIC
                    else if (!mixedCrossSection && referenceItem.SelectItemType == GHAxSelectItemType.sitCrossSection)
                    {
                        Structs.CrossSection refCS = referenceItem as Structs.CrossSection;
                        bool refCSIsCustom = refCS.crs_draw != null && !refCS.crs_draw.name.Equals("Default");
                        List<Structs.CrossSection> currentValueList = bufferList.ConvertAll(x => (x as CrossSection).Value);
                        mixedCrossSection = currentValueList.Any(x => (x.crs_draw != null && !x.crs_draw.name.Equals("Default")) != refCSIsCustom);
                    }

                    // THIS CODE PART IS MATERIAL SPECIFIC
                    else if (!mixedMatTypes && referenceItem.SelectItemType == GHAxSelectItemType.sitMaterial)
                    {
                        Structs.Material currentMatRef = referenceItem as Structs.Material;
                        List<Structs.Material> currentValueList = bufferList.ConvertAll(x => (x as Material).Value);
                        mixedMatTypes = currentValueList.Any(x => x.matProps == null || (x.matProps != null && !x.matProps.MatType.Equals(currentMatRef.matProps.MatType)));
                        if (mixedMatTypes) AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Multiple material types are used in the input or material parameters are not available.");
                    }

                }

                // WARNING/REMARK messages

                if (hasNNLinks && hasLLLinks)
                {
                    // These errors are tested in this order, so only the first applicable one is
                    // reported; mixed members and mixed materials are not errors and reach the
                    // code below.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Use either NN links or LL links as input.");
                    return;
                }
                else if (mixedDomainType)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Use only one domain type as input (e.g. only normal, only ribbed etc.)");
                    return;
                }
                else if (mixedSpringChType)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Use only one type of spring characteristics as input (e.g. only linear nodal, only isolator etc.)");
                    return;
                }
                else if (mixedCrossSection)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Custom thick cross-sections can not be deconstructed together with other cross-sections (from library or parametric)");
                    return;
                }

                // The message is prefix + type word + suffix; both pieces stay empty for types
                // without special handling. Links get "NN " or "LL " from the reference alone,
                // which holds for the whole input because a mix of the two already returned.
                var itemTypeString = "";
                var subTypeStr = "";

                /// MESSAGE BUILD-UP
                // Set message for link types
                if (referenceItem.SelectItemType == GHAxSelectItemType.sitLink)
                    itemTypeString = (referenceItem as Structs.AxLink).linkType.t == ELineType.LT_NN_LINK ? "NN " : "LL ";

                // Set message for domain types
                else if (referenceItem.SelectItemType == GHAxSelectItemType.sitDomain)
                {
                    // SIMPLE and any value not listed leave the prefix empty; every other listed
                    // domain type adds a short prefix such as "Ribbed ".
                    Structs.DomainType domType = (referenceItem as Structs.AxisDomain).TYPE;
                    switch (domType)
                    {
                        case Structs.DomainType.SIMPLE:
                            break;
                        case Structs.DomainType.RIBBED:
                            itemTypeString = "Ribbed ";
                            break;
                        case Structs.DomainType.COMPOSITE:
                            itemTypeString = "Comp. Rib ";
                            break;
                        case Structs.DomainType.CUSTOM:
                            itemTypeString = "Custom Stiff. ";
                            break;
                        case Structs.DomainType.HOLLOW:
                            itemTypeString = "Hollow Core ";
                            break;
                        case Structs.DomainType.TRAPEZOID:
                            itemTypeString = "Trapezoid ";
                            break;
                        case Structs.DomainType.XLAM:
                            itemTypeString = "CLT ";
                            break;
                    }
                }

                // Set message for spring char types
                else if (referenceItem.SelectItemType == GHAxSelectItemType.sitSpringChar)
                {
                    Structs.AxSpringCharacteristics sprCh = referenceItem as Structs.AxSpringCharacteristics;
                    // User springs are split into linear and nonlinear by nnType; SPT_NONLINNODAL
                    // and unlisted types get no suffix.
                    switch (sprCh.springType.t)
                    {
                        case ESpringParType.eSpringUSER:
                            if (sprCh.nnType.t == ESpringParNNType.eSpringLIN)
                                subTypeStr = " (Linear)";
                            else
                                subTypeStr = " (Nonlin.)";
                            break;
                        case ESpringParType.eSpringISOL:
                            subTypeStr = " (Isolator)";
                            break;
                        case ESpringParType.SPT_WARPING:
                            subTypeStr = " (Warping)";
                            break;
                        case ESpringParType.SPT_NONLINNODAL:
                            break;
                        default:
                            break;
                    }
                }

                // Set message for cross-section types
                else if (referenceItem.SelectItemType == GHAxSelectItemType.sitCrossSection)
                {
                    Structs.CrossSection crs = referenceItem as Structs.CrossSection;
                    // Same custom-thick test as the mixing check above, so a custom-thick
                    // reference here means the whole input is custom thick.
                    var isCustomThick = crs.crs_draw != null && !crs.crs_draw.name.Equals("Default");
                    if (isCustomThick)
                    {
                        itemTypeString = "Custom Thick ";
                    }
                }

                // Set message for material types
                else if (referenceItem.SelectItemType == GHAxSelectItemType.sitMaterial)
                {
                    Structs.Material currentMatRef = referenceItem as Structs.Material;
                    // With mixed materials no single type applies, so the suffix stays empty.
                    if (!mixedMatTypes)
                    {
                        switch (currentMatRef.matProps.MatType)
                        {
                            case EMaterialType.mtOther:
                                subTypeStr = " (Other)";
                                break;
                            case EMaterialType.mtSteel:
                                subTypeStr = " (Steel)";
                                break;
                            case EMaterialType.mtConcrete:
                                subTypeStr = " (Concrete)";
                                break;
                            case EMaterialType.mtTimber:
                                subTypeStr = " (Timber)";
                                break;
                            case EMaterialType.mtAluminium:
                                subTypeStr = " (Aluminium)";
                                break;
                            case EMaterialType.mtBrick:
                                subTypeStr = " (Brick)";
                                break;
                            default:
                                break;
                        }
                    }
                }

                // Update message
                message = itemTypeString + CamelCaseStringTools.GetWordWithoutPrefix(referenceItem.SelectItemType) + subTypeStr;

                UpdateMessage();

                // we only need to decompose member as extended, when the user wants to deconstruct a member but selects a mix of member types, basic and other
                var inputMemberTypeMixed = (referenceItem.SelectItemType == GHAxSelectItemType.sitMember && mixedLineElement && mixedLineExt);
                // The flag is written onto every non-null member so that each item's own
                // GetIGHGooList uses the same layout as the reference's parameter list; assigning
                // false also overwrites a value set by an earlier solution.
                if (referenceItem.SelectItemType == GHAxSelectItemType.sitMember)
                {
                    foreach (List<Grasshopper.Kernel.Types.IGH_Goo> bufferList in fullInputArray)
                        foreach (Grasshopper.Kernel.Types.IGH_Goo currentUnboxedItem in bufferList)
                            if (currentUnboxedItem != null)
                            {
                                (currentUnboxedItem as AxisLine).Value.deconstructAsExtended = inputMemberTypeMixed;
                            }
                }
                ///

                getIGHParamListParameter = inputMemberTypeMixed || mixedMatTypes;
                // The reference list defines the output names and how many outputs carry data; an
                // empty list means the type is not supported here.
                List<IGH_Param> bufferIGHParamList = referenceItem.GetIGHParamList(getIGHParamListParameter);
                if (bufferIGHParamList.Count == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component can not deconstruct type '" + CamelCaseStringTools.GetWordWithoutPrefix(referenceItem.SelectItemType) + "'.");
                    return;
                }

                int outputCount = Params.Output.Count;
                // Too few outputs is reported as an error but the solution continues, filling only
                // the outputs that exist.
                if (bufferIGHParamList.Count > outputCount)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Output count is less than the count of item parameters. Use the 'Match outputs' option of the pop-up menu to adjust output count.");
                }

                GH_Structure<Grasshopper.Kernel.Types.IGH_Goo> outputTree;

                for (int j = 0; j < outputCount; j++)
                {
                    // Results go straight into each output's volatile data instead of through DA;
                    // clearing first drops the previous solution's data.
                    outputTree = Params.Output[j].VolatileData as GH_Structure<Grasshopper.Kernel.Types.IGH_Goo>;
                    outputTree.Clear();
                    // Outputs past the parameter list are renamed to "-" and left empty.
                    if (j >= bufferIGHParamList.Count)
                    {
                        Params.Output[j].NickName = "-";
                        Params.Output[j].Name = "-";
                        Params.Output[j].Description = "-";
                    }
                    else
                    {
                        IGH_Param param = bufferIGHParamList[j];
                        Params.Output[j].Name = param.Name;
                        // The nickname follows the canvas full-names option, so outputs show full
                        // names when that option is on.
                        Params.Output[j].NickName = Grasshopper.CentralSettings.CanvasFullNames ? param.Name : param.NickName;
                        Params.Output[j].Description = param.Description;

                        GH_ParamAccess paramAccess = param.Access;

                        /// getting the j-th parameter from each item's parameter list
                        ///
                        /// Branch = same items (as union), thus having same parameters and same nesting level down to the final item level
                        /// so the item parameter list count stays the same for same paths
                        /// => in my approach inside each branch: 
                        ///     - we have to cast each branch element individually to the reference item type to get the individual item's parameter list
                        ///     - expanding the parameters to the count of the number of item's in that branch (using it's input path) for output
                        for (int i = 0; i < itemTree.Branches.Count; i++)
                        {
                            // For branch i, each item yields its own goo list for parameter j;
                            // item k's list is appended under the input path extended by k, so an
                            // input path {0;2} with three items gives output branches {0;2;0},
                            // {0;2;1} and {0;2;2}.
                            List<List<Grasshopper.Kernel.Types.IGH_Goo>> tempList = itemTree.Branches[i].ConvertAll(x => (x as IAXISVMImport).GetIGHGooList(j));
                            int cc = 0;
                            foreach (var item in tempList)
                            {
                                outputTree.AppendRange(item, itemTree.Paths[i].AppendElement(cc));
                                cc++;
                            }
                        }
                    }
                }

            }

        }

        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            // Stores each reported error with its parameter and messages in errorList.
            errorList.Add(new Structs.AXISVMError(error, parameter, mainMessage, extMessage));
        }

        public bool CanInsertParameter(GH_ParameterSide side, int index)
        {
            // Only outputs may be added through the zoomable UI; the single input stays fixed.
            return side == GH_ParameterSide.Output;
        }

        public bool CanRemoveParameter(GH_ParameterSide side, int index)
        {
            // Likewise only outputs may be removed.
            return side == GH_ParameterSide.Output;
        }

        public IGH_Param CreateParameter(GH_ParameterSide side, int index)
        {
            // Every new output is a generic parameter so it can carry any item parameter type.
            return new Param_GenericObject();
        }

        public bool DestroyParameter(GH_ParameterSide side, int index)
        {
            // Removal is always accepted.
            return true;
        }

        public void VariableParameterMaintenance()
        {
            // Reapplies the required input settings after any parameter change.
            Params.Input[0].Optional = false;
            Params.Input[0].Access = GH_ParamAccess.tree;

            // The loop visits every output from index 0 to Count-1.
            for (int i = Params.Output.Count - 1, n = 0; n <= i; n++)
            {
                Params.Output[n].MutableNickName = true;
                Params.Output[n].Access = GH_ParamAccess.tree;
            }
        }

        private void CanvasFullNamesChangedHandler()
        {
            // Nothing to do when the outputs already reflect the current setting.
            if (Grasshopper.CentralSettings.CanvasFullNames == useFullNames) return;
            // Exchanges each output's Name and NickName, so the text that was the nickname becomes
            // the name and the other way round.
            for (int i = 0; i < Params.Output.Count; i++)
            {
                IGH_Param param2 = Params.Output[i];
                string name = param2.Name;
                param2.Name = param2.NickName;
                param2.NickName = name;
            }
            // Records the applied setting so the next event only swaps on a real change.
            useFullNames = Grasshopper.CentralSettings.CanvasFullNames;
        }

        public override GH_Exposure Exposure
        {
            // Places the component in the tertiary group of its category panel.
            get { return GH_Exposure.tertiary; }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxDeconstructItems;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Fixed identifier used by Grasshopper to match saved definitions to this component.
            get { return new Guid("df8d92be-01f8-42b4-ba49-0eaf50c751fa"); }
        }
    }
}
