using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper;
using static GrassHopperToAxisVM.Structs;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Attributes;
using GrassHopperToAxisVM.Properties;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component to deconstruct AXISVM cross-sections into their cross-section parameters.
    /// </summary>
    public class GH_AxDeconstructCS : AxGH_Component, IGH_VariableParameterComponent
    {
        /// <summary>
        /// Gets the custom exposure level for the component.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary;

        /// <summary>
        /// Message string shown on the component.
        /// </summary>
        string message;

        /// <summary>
        /// Indicates whether to use full names for the component parameters.
        /// </summary>
        public bool useFullNames;

        /// <summary>
        /// Initializes a new AXISVM cross-section deconstructor component.
        /// </summary>
        public GH_AxDeconstructCS() : base("AXISVM Deconstruct Cross-Section", "AxDCS",
            "Component to deconstruct the AXISVM cross-sections into cross-section parameters. Output may be used to create inputs for optimization CS parameter limits or define parametric cross-section based on the cross-section dimensions from the CS library.",
            "AXISVM", "1. Elements")
        {
            message = "-";
            UpdateMessage();

            // This subscription is never removed, so the handler keeps running for as long as the
            // component instance is alive.
            Grasshopper.CentralSettings.CanvasFullNamesChanged += CanvasFullNamesChangedHandler;
        }

        /// <summary>
        /// Creates the attributes for the component.
        /// </summary>
        public override void CreateAttributes()
        {
            // Custom attributes are needed to draw the input parameter labels with a different
            // font.
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// List containing the (possible) errors raised by the component.
        /// </summary>
        List<AXISVMError> errorList = new List<AXISVMError>();

        /// <summary>
        /// Appends additional menu items to the component context menu.
        /// </summary>
        /// <param name="menu">The context menu to which the items will be appended.</param>
        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            GH_DocumentObject.Menu_AppendItem(menu, "Match outputs", MatchOutputsClicked);

        }

        /// <summary>
        /// Event handler for the "Match outputs" menu item.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void MatchOutputsClicked(object sender, EventArgs e)
        {
            if ((Params.Input[0].VolatileData == null)
                || (Params.Input[0].VolatileData.DataCount == 0))
                return;

            // The first item that is not null is taken as the reference section, as in
            // SolveInstance. With none, or with one that has no cross-section parameters (a thick
            // polygon), nothing changes.
            var CS = Params.Input[0].VolatileData.AllData(true).FirstOrDefault() as CrossSection;
            if (CS == null || CS.Value.crs_param == null)
                return;

            var crs_params = CS.Value.crs_param.CSParameterList;

            int new_count = crs_params.Count;
            int current_count = Params.Output.Count;

            // The count is compared but the names are not, so a matching count makes no change and
            // records no undo step.
            if (current_count == new_count)
                return;

            // This is recorded before any output changes so that one undo brings back the whole
            // previous output set.
            RecordUndoEvent("Match outputs");

            if (current_count < new_count)
            {
                // New outputs are appended after the existing ones and named from the matching
                // parameters. Existing outputs keep their current names until the next solve
                // renames them.
                for (int i = current_count; i < new_count; i++)
                {
                    var crsparam = crs_params[i];

                    var param = new Param_GenericObject
                    {
                        Name = crsparam.Name,
                        NickName = crsparam.Nickname,
                        Description = crsparam.Description
                    };
                    Params.RegisterOutputParam(param, i);
                }
            }
            else if (current_count > new_count)
            {
                // Outputs are removed from the end backwards, so the first new_count outputs stay
                // put along with their wires. Going from 6 outputs to 4 removes indices 5 and then
                // 4.
                for (int i = current_count; i > new_count; i--)
                    Params.UnregisterOutputParameter(Params.Output[i - 1]);
            }
            // Both calls must come after the register and unregister loops. Otherwise the new
            // outputs would keep default settings and the canvas layout would be out of date.
            Params.OnParametersChanged();

            VariableParameterMaintenance();
            // Re-solving fills the new outputs and renames them from the current reference
            // section.
            ExpireSolution(true);
        }

        /// <summary>
        /// Registers the input parameters for the component.
        /// </summary>
        /// <param name="pManager">The input parameter manager.</param>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new CrossSectionParameter(), "AxCS", "AxCS", "AXISVM cross-section to be deconstructed into cross-section parameters.", GH_ParamAccess.tree);
            pManager[0].Optional = false;

            InitialFillNecessityList();
        }

        /// <summary>
        /// Registers the output parameters for the component.
        /// </summary>
        /// <param name="pManager">The output parameter manager.</param>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // These four are only the starting set. Outputs are renamed to match the connected
            // section's parameters during each solve.
            pManager.AddGenericParameter("h", "h", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("b", "b", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("tf", "tf", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("tw", "tw", "-", GH_ParamAccess.tree);
        }

        /// <summary>
        /// Updates the message string for the component.
        /// </summary>
        private void UpdateMessage()
        {
            Message = message;
        }

        /// <summary>
        /// Solves the instance of the component.
        /// </summary>
        /// <param name="DA">The data access object.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Structure<CrossSection> cs_tree = new GH_Structure<CrossSection>();

            DA.GetDataTree(0, out cs_tree);
            var itemCount = cs_tree.PathCount;
            var branchCount = cs_tree.Branches.Count;
            var branches = cs_tree.Branches;


            Structs.CrossSection referenceCS = null;
            bool found = false;

            // loop through the branches to find the first item that is not null and assign it to the reference item
            // this is used to set up the count, the nicknames, names, and default values of the output parameters
            // because they are expected to be the same for all items in the list
            foreach (var branch in branches)
            {
                foreach (var item in branch)
                {
                    if (item != null)
                    {
                        referenceCS = item.Value;
                        found = true;
                        break;
                    }
                }
                if (found) break;
            }

            if (!found)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxCS input is null or empty.");

                return;
            }

            // Sections built from polylines have no named dimensions to split, so the solve stops
            // here before crs_param is read.
            if (referenceCS.crs_draw.polylines.Count > 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "This component does not work for cross-sections created with the 'AXISVM Cross-Section - Thick Polygon' component.");

                return;
            }

            // validate that the cross-section parameters are available
            if (referenceCS.crs_param == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Cross-section parameters are not available.");

                return;
            }

            foreach (var branch in branches)
            {
                // all items are expected to have the same shape as the reference item; null items
                // are skipped, as in the reference search
                if (branch.Any(x => x != null && x.Value.csShape != referenceCS.csShape))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "All cross-sections must have the same shape.");
                    return;
                }
            }

            // The shape name goes on the component face, so users can tell which parameter set the
            // output names come from.
            message = referenceCS.csShape.GetWordWithoutPrefix() + "-Shape";
            UpdateMessage();

            // setting up the outputs
            List<CSParameter> CSParamsIn = referenceCS.crs_param.CSParameterList;
            int CSParamsOut = Params.Output.Count;

            // Extra parameters are only warned about, not added, because changing outputs during a
            // solve is not allowed. Only the first CSParamsOut dimensions are output.
            if (CSParamsIn.Count > CSParamsOut)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Output count is less than the count of cross-section parameters. Use the 'Match outputs' option of the pop-up menu to adjust output count.");

            for (int i = 0; i < CSParamsOut; i++)
            {
                // The cleared tree is filled directly instead of through DA, so every output gets
                // its full tree in this one solve, whatever its index.
                var bt = (GH_Structure<IGH_Goo>)Params.Output[i].VolatileData;
                bt.Clear();

                // if there is no cross-section parameter for a given output, leave it blank
                if (i >= CSParamsIn.Count)
                {
                    Params.Output[i].NickName = "-";
                    Params.Output[i].Name = "-";
                    Params.Output[i].Description = "-";
                }
                else
                {
                    var param = CSParamsIn[i];

                    Params.Output[i].Name = param.Name;
                    Params.Output[i].NickName = param.Nickname;
                    Params.Output[i].Description = param.Description;

                    // assigning the cross-section parameters to the output of the component by looping through the branches of the input tree
                    // and the items in each branch.
                    for (int j = 0; j < cs_tree.Branches.Count; j++)
                    {
                        // Output i holds dimension i of every input section, so each section's
                        // parameter list must have at least i+1 entries; the single-shape check
                        // above is what keeps the lists aligned by index. A null item stays a null.
                        var values = cs_tree.Branches[j].ConvertAll(x => x == null ? null : x.Value.crs_param.CSParameterList[i].SetupIGHGoo());
                        // Each output keeps the input's branch paths and item order, so value k on
                        // a given path belongs to section k on that same path.
                        bt.AppendRange(values, cs_tree.get_Path(j));
                    }
                }

            }

        }

        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
        }

        /// <summary>
        /// Determines whether a parameter can be inserted at the specified index.
        /// </summary>
        /// <param name="side">The parameter side.</param>
        /// <param name="index">The index of the parameter.</param>
        /// <returns>Returns true if the parameter can be inserted at the specified index, false otherwise.</returns>
        public bool CanInsertParameter(GH_ParameterSide side, int index)
        {
            // Only outputs can be added or removed with the zoom UI. The single section input is
            // fixed.
            return !(side == GH_ParameterSide.Input);
        }


        /// <summary>
        /// Determines whether a parameter can be removed.
        /// </summary>
        /// <param name="side">The side of the parameter (input or output).</param>
        /// <param name="index">The index of the parameter.</param>
        /// <returns>Returns true if the parameter can be removed; otherwise, false.</returns>
        public bool CanRemoveParameter(GH_ParameterSide side, int index)
        {
            return !(side == GH_ParameterSide.Input);
        }

        /// <summary>
        /// Creates a new parameter instance.
        /// </summary>
        /// <param name="side">The parameter side (Input or Output).</param>
        /// <param name="index">The index of the parameter.</param>
        /// <returns>Returns the created parameter instance.</returns>
        public IGH_Param CreateParameter(GH_ParameterSide side, int index)
        {
            // New outputs start unnamed. Their names come from the next solve.
            return new Param_GenericObject();
        }

        /// <summary>
        /// Destroys a parameter at the specified index in the specified side.
        /// </summary>
        /// <param name="side">The parameter side (Input or Output).</param>
        /// <param name="index">The index of the parameter to be destroyed.</param>
        /// <returns>Returns true if the parameter is successfully destroyed; otherwise, false.</returns>
        public bool DestroyParameter(GH_ParameterSide side, int index)
        {
            return true;
        }

        /// <summary>
        /// Maintains the variable parameters of the component.
        /// </summary>
        public void VariableParameterMaintenance()
        {
            // Access and optionality are set again here because they are not kept when the
            // component is deserialised or after the outputs change.
            Params.Input[0].Optional = false;
            Params.Input[0].Access = GH_ParamAccess.tree;

            // handle the outputs
            for (int i = Params.Output.Count - 1, j = 0; j <= i; j++)
            {
                // Mutable nicknames are needed because the solve and the full-names toggle both
                // rewrite output labels.
                Params.Output[j].MutableNickName = true;
                Params.Output[j].Access = GH_ParamAccess.tree;
            }
        }

        /// <summary>
        /// Event handler for the CanvasFullNamesChanged event.
        /// </summary>
        private void CanvasFullNamesChangedHandler()
        {
            // Name and NickName are only swapped when the canvas setting really differs from the
            // stored flag. Without this guard, repeated events would flip the labels back.
            if (Grasshopper.CentralSettings.CanvasFullNames == useFullNames)
                return;

            for (int i = 0; i < Params.Output.Count; i++)
            {
                var current = Params.Output[i];

                string fullname = current.Name;
                current.Name = current.NickName;
                current.NickName = fullname;
            }
            useFullNames = Grasshopper.CentralSettings.CanvasFullNames;
        }

        /// <summary>
        /// Gets the icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxDeconstruct;

        /// <summary>
        /// Gets the unique ID for the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("fd6ee6e7-19ae-4ae9-8537-859e17ca1e13");
    }


}
