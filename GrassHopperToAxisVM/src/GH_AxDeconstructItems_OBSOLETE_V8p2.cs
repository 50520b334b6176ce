/*
 * Grasshopper component that splits a tree of AXISVM items into one output tree per item
 * parameter. SolveInstance picks a reference item from the input, rejects mixed item types and
 * mixed sub-kinds, and builds the component message from the reference item. It then renames each
 * existing output after the reference item's parameter list and fills it from every item. Solving
 * never adds or removes outputs. The "Match outputs" menu action does that from the first input
 * item, then re-solves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Rh = Rhino.Geometry;

using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;

using GH_IO;
using GH_IO.Types;

using GH_IO.Serialization;

using AxisVM;
using GrassHopperToAxisVM.Properties;

using GH = Grasshopper;



namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p0 : AxGH_Component
    {
    }

    /// <summary>
    /// Variable-output deconstructor. Input 0 is a single tree-access generic parameter, and
    /// outputs are generic tree parameters whose names and count follow the deconstructed item
    /// type.
    /// </summary>
    public class GH_AxDeconstructItems_OBSOLETE_V8p2 : AxGH_Component, IGH_VariableParameterComponent
    {

        #region constructor
        /// <summary>
        /// Text shown under the component. It is "-" until a solve passes every input check, then
        /// it holds the prefixed item type word.
        /// </summary>
        string message;
        private List<Structs.AXISVMError> errorList = new List<Structs.AXISVMError>();

        public GH_AxDeconstructItems_OBSOLETE_V8p2()
          : base("AXISVM Deconstruct Items-V8p2", "AxDI",
              "Component to deconstruct the AXISVM items into parameters. Output may be used to ...",
              "AXISVM", "4. Import/Send")
        {
            message = "-";
            UpdateMessage();


        }
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            Menu_AppendItem(menu, "Match outputs", MatchOutputsClicked);
        }
        /// <summary>
        /// Resizes the output list to the reference item's non-extended parameter count, adding
        /// generic outputs at the end or removing from the end. It then rebuilds parameter layout
        /// and re-solves.
        /// </summary>
        private void MatchOutputsClicked(object sender, EventArgs e)
        {
            // Without input data there is nothing to match, so it returns silently without an
            // error message.
            if (Params.Input[0].VolatileData == null || Params.Input[0].VolatileData.DataCount == 0) return;

            // Only the first item of branch 0 is inspected, so a null or non-castable item there
            // fails matching even when later items are valid.
            var b = Params.Input[0].VolatileData.get_Branch(0) as List<IGH_Goo>;
            Structs.IAXISVMItem referenceItem = null;
            if (b != null && b.Count > 0 && b[0] != null) b[0].CastTo(out referenceItem);

            if (referenceItem == null)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Match outputs failed - input type could not be identified.");
            else
            {
                var IGH_ParametersList = referenceItem.GetIGHParamList(false);
                var newOuts = IGH_ParametersList.Count;
                var currentOuts = Params.Output.Count;

                // Equal counts need no change, so no undo event is recorded.
                if (currentOuts == newOuts) return;

                RecordUndoEvent("Match outputs");

                if (currentOuts < newOuts)
                { // add outputs
                    int i;
                    for (i = currentOuts; i < newOuts; i++)
                    {
                        // New outputs take the reference item's parameter name, nickname and
                        // description at the same index, so they already look right before the
                        // re-solve.
                        var tpOut = IGH_ParametersList[i];

                        var outParam = new Param_GenericObject() as IGH_Param;
                        outParam.Name = tpOut.Name;
                        outParam.NickName = Grasshopper.CentralSettings.CanvasFullNames ? tpOut.Name : tpOut.NickName;
                        outParam.Description = tpOut.Description;

                        Params.RegisterOutputParam(outParam, i);
                    }
                }
                else if (currentOuts > newOuts)
                {
                    // Removing from the last index downward keeps the remaining indices stable.
                    // For example, going from 6 to 4 outputs removes Output[5], then Output[4].
                    for (int i = currentOuts; i > newOuts; i--)
                        Params.UnregisterOutputParameter(Params.Output[i - 1], false);
                }

                // For a smooth experience after the juggling, update all parameters monotonically
                Params.OnParametersChanged();

                // Let the kids know they're well behaved now.
                VariableParameterMaintenance();

                // Re-solving fills the new outputs and renames them from the full input tree.
                ExpireSolution(true);
            }
        }
        #endregion

        #region inputoutput
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("AxItem", "AxItem", "AXISVM item to be deconstructed into parameters.", GH_ParamAccess.tree);
            pManager[0].Optional = false;

            InitialFillNecessityList();
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Four placeholder outputs named "-". SolveInstance renames as many as the item type
            // needs, and "Match outputs" adjusts the count.
            pManager.AddGenericParameter("-", "-", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("-", "-", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("-", "-", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("-", "-", "-", GH_ParamAccess.tree);
        }

        private void UpdateMessage()
        {
            Message = message;
        }
        #endregion
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Structure<IGH_Goo> inputTree = new GH_Structure<IGH_Goo>();
            DA.GetDataTree(0, out inputTree);

            var inputTreeBranches = inputTree.Branches;

            #region Input tree checks
            Structs.IAXISVMItem referenceItem = null;

            bool atLeastOneItem = false;

            // Each branch contributes only its first non-null item. If that item cannot be cast,
            // the search moves to the next branch instead of later items in the same branch.
            foreach (var branch in inputTreeBranches)
            {
                foreach (var item in branch)
                {
                    if (item != null)
                    {
                        atLeastOneItem = item.CastTo(out referenceItem);
                        break;
                    }
                }
                if (atLeastOneItem) break;
            }

            if (!atLeastOneItem)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxItem input is null, empty or its data type can not be deconstructed.");
                return;
            }

            bool links_NNexists = false;
            bool links_LLexists = false;

            bool domainTypeAlreadyExists = false;
            bool springCharTypeAlreadyExists = false;
            bool warpSectionTypeAlreadyExists = false;

            bool lineMemberTypeAlreadyExists = false;
            bool extLineMemberTypeAlreadyExists = false;

            foreach (var branch in inputTreeBranches)
            {
                // Items that cannot be cast to an AXISVM item are skipped here, so only castable
                // items of a different SelectItemType trigger the error.
                var bheterogeneousType = branch.Any(x => x != null && x.CastTo(out Structs.IAXISVMItem item) && item.SelectItemType != referenceItem.SelectItemType);
                if (bheterogeneousType)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "All items must have the same type.");
                    return;
                }

                // NN and LL presence accumulates across branches, and scanning stops once both
                // have been seen, since the mixture error is then certain.
                if (!(links_NNexists & links_LLexists) && referenceItem.SelectItemType == GHAxSelectItemType.sitLink)
                {
                    links_NNexists = links_NNexists || branch.Any(x => ((x as AxLink).Value).linkType.t == ELineType.LT_NN_LINK);
                    links_LLexists = links_LLexists || branch.Any(x => ((x as AxLink).Value).linkType.t == ELineType.LT_LL_LINK);
                }
                else if (referenceItem.SelectItemType == GHAxSelectItemType.sitMember)
                {
                    var lns = branch.ConvertAll<Structs.AxisLine>(x => (x as AxisLine)?.Value);
                    // A member counts as extended when it is neither basic nor a spring or gap
                    // line. Having both basic and extended members switches every member to
                    // extended output below.
                    lineMemberTypeAlreadyExists = lineMemberTypeAlreadyExists || lns.Any(x => x.IsBasicLine);
                    extLineMemberTypeAlreadyExists = extLineMemberTypeAlreadyExists || lns.Any(x => x.lineType.t != ELineType.LT_SPRING && x.lineType.t != ELineType.LT_GAP && !x.IsBasicLine);
                }
                else if (!domainTypeAlreadyExists && referenceItem.SelectItemType == GHAxSelectItemType.sitDomain)
                {
                    var refDomain = referenceItem as Structs.AxisDomain;
                    // Despite its name, the flag becomes true when any domain in the branch has a
                    // TYPE different from the reference domain's.
                    domainTypeAlreadyExists = branch.Any(x => !((x as AxisDomain).Value.TYPE == refDomain.TYPE));
                }
                else if (!springCharTypeAlreadyExists && referenceItem.SelectItemType == GHAxSelectItemType.sitSpringChar)
                {
                    var sprCh = referenceItem as Structs.AxSpringCharacteristics;
                    var chList = branch.ConvertAll<Structs.AxSpringCharacteristics>(x => (x as AxSpringCharacteristics).Value);
                    // Flags a mismatch when the spring type differs, or when the reference is
                    // user-defined and the item differs in being linear. For example, a
                    // user-defined linear reference paired with a user-defined nonlinear item is
                    // flagged, while two user-defined nonlinear items pass.
                    springCharTypeAlreadyExists = chList.Any(x => x.springType.t != sprCh.springType.t
                    || sprCh.springType.t == ESpringParType.eSpringUSER && ((sprCh.nnType.t == ESpringParNNType.eSpringLIN && x.nnType.t != ESpringParNNType.eSpringLIN) ||
                    (sprCh.nnType.t != ESpringParNNType.eSpringLIN && x.nnType.t == ESpringParNNType.eSpringLIN)));
                }
                else if (!warpSectionTypeAlreadyExists && referenceItem.SelectItemType == GHAxSelectItemType.sitCrossSection)
                {
                    var cs = referenceItem as Structs.CrossSection;
                    // A cross-section counts as custom when it has a drawing whose name is not
                    // "Default". The branch is flagged when custom and non-custom sections are
                    // mixed.
                    bool refCSIsCustom = (cs.crs_draw != null && !cs.crs_draw.name.Equals("Default"));

                    var csList = branch.ConvertAll<Structs.CrossSection>(x => (x as CrossSection).Value);
                    warpSectionTypeAlreadyExists = csList.Any(x => (x.crs_draw != null && !x.crs_draw.name.Equals("Default")) != refCSIsCustom);
                }
            }

            // Only the first failing check is reported, in this order: links, domains, springs,
            // then cross-sections. Nothing is written to the outputs on any of these returns.
            if (links_NNexists && links_LLexists)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Use either NN links or LL links as input.");
                return;
            }
            else if (domainTypeAlreadyExists)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Use only one domain type as input (e.g. only normal, only ribbed etc.)");
                return;
            }
            else if (springCharTypeAlreadyExists)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Use only one type of spring characteristics as input (e.g. only linear nodal, only isolator etc.)");
                return;
            }
            else if (warpSectionTypeAlreadyExists)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Custom thick cross-sections can not be deconstructed together with other cross-sections (from library or parametric)");
                return;
            }
            #endregion
            #region Overall results for message
            var prefix = "";
            var suffix = "";

            // The input has already passed the NN/LL mixture check, so the reference link's type
            // describes the whole input.
            if (referenceItem.SelectItemType == GHAxSelectItemType.sitLink)
                prefix = (referenceItem as Structs.AxLink).linkType.t == ELineType.LT_NN_LINK ? "NN " : "LL ";
            else if (referenceItem.SelectItemType == GHAxSelectItemType.sitDomain)
            {
                Structs.DomainType dt = (referenceItem as Structs.AxisDomain).TYPE;

                // Types without a case, such as SIMPLE, leave the prefix empty. For example,
                // RIBBED gives "Ribbed " followed by the item type word.
                switch (dt)
                {
                    case Structs.DomainType.SIMPLE:
                        break;
                    case Structs.DomainType.RIBBED:
                        prefix = "Ribbed ";
                        break;
                    case Structs.DomainType.COMPOSITE:
                        prefix = "Comp. Rib ";
                        break;
                    case Structs.DomainType.CUSTOM:
                        prefix = "Custom Stiff. ";
                        break;
                    case Structs.DomainType.HOLLOW:
                        prefix = "Hollow Core ";
                        break;
                    case Structs.DomainType.TRAPEZOID:
                        prefix = "Trapezoid ";
                        break;
                    case Structs.DomainType.XLAM:
                        prefix = "CLT ";
                        break;
                }
            }
            else if (referenceItem.SelectItemType == GHAxSelectItemType.sitSpringChar)
            {
                var sprCh = referenceItem as Structs.AxSpringCharacteristics;
                // A user-defined spring gets " (Linear)" or " (Nonlin.)" depending on its NN type.
                // Nonlinear nodal springs get no suffix.
                switch (sprCh.springType.t)
                {
                    case ESpringParType.eSpringUSER:
                        if (sprCh.nnType.t == ESpringParNNType.eSpringLIN)
                            suffix = " (Linear)";
                        else suffix = " (Nonlin.)";
                        break;
                    case ESpringParType.eSpringISOL:
                        suffix = " (Isolator)";
                        break;
                    case ESpringParType.SPT_WARPING:
                        suffix = " (Warping)";
                        break;
                    case ESpringParType.SPT_NONLINNODAL:
                        break;
                }
            }
            else if (referenceItem.SelectItemType == GHAxSelectItemType.sitCrossSection)
            {
                var cs = referenceItem as Structs.CrossSection;
                bool refCSIsCustom = (cs.crs_draw != null && !cs.crs_draw.name.Equals("Default"));

                if (refCSIsCustom)
                {
                    prefix = "Custom Thick ";
                }
            }

            // The message is built from the reference item only, and the checks above guarantee
            // the other items share its sub-kind.
            message = prefix + CamelCaseStringTools.GetWordWithoutPrefix(referenceItem.SelectItemType) + suffix;
            UpdateMessage();

            #endregion

            // Extended output is used only for members, and only when basic and extended lines are
            // mixed. In that case, every member is flagged so each produces the same extended
            // parameter set that the output layout is built from.
            bool DeconstructAsExtendedForAll = referenceItem.SelectItemType == GHAxSelectItemType.sitMember & lineMemberTypeAlreadyExists & extLineMemberTypeAlreadyExists;

            if (referenceItem.SelectItemType == GHAxSelectItemType.sitMember)
                foreach (var branch in inputTreeBranches)
                    foreach (var item in branch)
                        if (item != null)
                            (item as AxisLine).Value.deconstructAsExtended = DeconstructAsExtendedForAll;

            // An empty parameter list means the type has no deconstruction. This is reported as an
            // error, and the outputs are left untouched.
            List<IGH_Param> IGH_ParametersList = referenceItem.GetIGHParamList(DeconstructAsExtendedForAll);
            if (IGH_ParametersList.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component can not deconstruct type '" + CamelCaseStringTools.GetWordWithoutPrefix(referenceItem.SelectItemType) + "'.");
                return;
            }

            var currentOuts = Params.Output.Count;
            // The solve continues after this error. Only the existing outputs are filled, and
            // parameters beyond them are dropped.
            if (IGH_ParametersList.Count > currentOuts)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Output count is less than the count of item parameters. Use the 'Match outputs' option of the pop-up menu to adjust output count.");

            for (int i = 0; i < currentOuts; i++)
            {
                // Output data is written straight into each output's volatile structure, so it is
                // cleared first to avoid keeping the previous solve's items.
                var outputData = Params.Output[i].VolatileData as GH_Structure<IGH_Goo>;
                outputData.Clear();


                if (!(i < IGH_ParametersList.Count))
                {
                    // Outputs beyond the parameter list are reset to "-" and left empty.
                    Params.Output[i].NickName = "-";
                    Params.Output[i].Name = "-";
                    Params.Output[i].Description = "-";
                    continue;
                }

                var parametersIGH = IGH_ParametersList[i];
                Params.Output[i].Name = parametersIGH.Name;
                Params.Output[i].NickName = Grasshopper.CentralSettings.CanvasFullNames ? parametersIGH.Name : parametersIGH.NickName;
                Params.Output[i].Description = parametersIGH.Description;

                for (int j = 0; j < inputTree.Branches.Count; j++)
                {
                    // Each item returns its values for parameter i as a list. A branch of three
                    // items therefore yields three lists.
                    var test = inputTree.Branches[j].ConvertAll(x => ((IAXISVMImport)x).GetIGHGooList(i));
                    int l = 0;
                    foreach (var crs in test)
                    {
                        // Each item gets its own sub-branch: input path {0} with items 0–2 gives
                        // output branches {0;0}, {0;1} and {0;2}, each holding the i-th parameter
                        // values of that item.
                        outputData.AppendRange(crs, inputTree.Paths[j].AppendElement(l));
                        l++;
                    }
                }
            }
        }

        #region >>>IGH_VPM
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            // Errors reported through AddError are collected as AXISVMError entries in errorList.
            errorList.Add(new Structs.AXISVMError(error, parameter, mainMessage, extMessage));
        }

        /// <summary>
        /// Returns whether a parameter can be inserted at a certain parameter index (outputs only)
        /// </summary>
        public bool CanInsertParameter(GH_ParameterSide side, int index)
        {
            return side == GH_ParameterSide.Output;
        }

        /// <summary>
        /// Returns whether a parameter can be removed from a certain parameter index (outputs only)
        /// </summary>
        public bool CanRemoveParameter(GH_ParameterSide side, int index)
        {
            return side == GH_ParameterSide.Output;
        }

        /// <summary>
        /// Returns a new parameter that can be inserted at a certain parameter index.
        /// </summary>

        public IGH_Param CreateParameter(GH_ParameterSide side, int index)
        {
            // Returns the same parameter type whatever the side or index. Its names stay at
            // defaults until the next solve renames outputs that fall within the parameter list.
            return new Param_GenericObject();
        }

        /// <summary>
        /// Returns whether a parameter can be destroyed.
        /// </summary>
        public bool DestroyParameter(GH_ParameterSide side, int index)
        {
            return true;
        }

        public void VariableParameterMaintenance()
        {
            // Re-asserts the fixed input settings after any parameter juggling: a required single
            // input with tree access.
            Params.Input[0].Optional = false;
            Params.Input[0].Access = GH_ParamAccess.tree;

            int last = Params.Output.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                // Outputs must keep tree access because SolveInstance writes branched structures
                // into them. Mutable nicknames let users rename them on the canvas.
                Params.Output[i].MutableNickName = true;
                Params.Output[i].Access = GH_ParamAccess.tree;
            }
        }


        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden exposure removes the component from the toolbar, while existing instances
                // in saved definitions still load.
                return GH_Exposure.hidden;
            }

        }


        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxDeconstructItems;
            }
        }


        public override Guid ComponentGuid
        {
            // Grasshopper identifies this component type in saved files by this GUID. Changing it
            // would stop existing definitions from resolving to this class.
            get { return new Guid("78099726-d759-439e-893c-c6cacc6b2c37"); }
        }
        #endregion
    }
}
