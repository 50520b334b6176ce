/*
 * Splits a tree of AXISVM result values into one Grasshopper output per result column.
 * SolveInstance first checks that every input result has the same item type and result interface
 * as the first one. It then takes column headers and descriptions from that first result, flattens
 * all results into one goo tree, renames the outputs after the headers and hands consecutive goo
 * branches to outputs 1 onward, while output 0 carries the header list. The output count changes
 * only through the Match outputs menu item or the variable-parameter interface. A cache of each
 * output's recipients lets the component rename downstream Panel components whenever wiring
 * changes or a solution ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Parameters.Hints;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper;
using AxisVM;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_AxDeconstructResults : AxGH_Component, IGH_VariableParameterComponent
    {
        //Message handling
        string message;

        //Error accumulation
        List<AXISVMError> errorList = new List<AXISVMError>();

        public override GH_Exposure Exposure => GH_Exposure.primary;
        protected override System.Drawing.Bitmap Icon => Resource1.ir_DeconstructResults;

        public override Guid ComponentGuid => new Guid("b5234118-778a-4ded-a00c-2f5f78eb60bd");

        public GH_AxDeconstructResults()
          : base("AXISVM Deconstruct Results", "AxDR",
              "Component to deconstruct the AXISVM results into components. Output may be used to work with the results (e.g. create tables).",
              "AXISVM", "6. Results")
        {
            message = "-";
            UpdateMessage();
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Filled by the last SolveInstance and read by MatchOutputsClicked, so Match outputs acts
        /// on the latest solve. Both lists are cleared at the start of every solve, so they stay
        /// empty after a solve that stops on bad input.
        /// </summary>
        List<string> colHeaders = new List<string>();
        List<string> descriptions = new List<string>();
        /// <summary>
        /// Toggled from the context menu and applied to Panel recipients by BuildTopology.
        /// </summary>
        bool adjustPanelNicknames = true;

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            var mi = Menu_AppendItem(menu, "Match outputs", MatchOutputsClicked);
            mi.ToolTipText = "If less or more outputs are filled with results than the component currently has, clicking this menu item adjusts the output count to the result count.";

            var miP = Menu_AppendItem(menu, "Adjust Panel nicknames", AdjustPanelNicknamesClicked, true, adjustPanelNicknames);
            miP.ToolTipText = "Enabling this option changes the nickname of the Panel components to the nickname of the output parameter they are recipients of.";
        }

        private void AdjustPanelNicknamesClicked(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            // The new state is the inverse of the field, not of the item. Expiring reruns the
            // solution, and AfterSolveInstance then reapplies or resets the Panel nicknames.
            item.Checked = !adjustPanelNicknames;
            adjustPanelNicknames = item.Checked;
            ExpireSolution(true);
        }

        private void MatchOutputsClicked(object sender, EventArgs e)
        {
            // Output 0 is Header, so outCount - 1 outputs hold result columns. Nothing happens
            // when no headers are known or the counts already match.
            int colCount = colHeaders.Count;
            int outCount = Params.Output.Count;
            if (colCount == 0
                || outCount - 1 == colCount) return;

            RecordUndoEvent("Match outputs");

            if (outCount - 1 < colCount)
            {
                //add output(s)
                for (int j = outCount - 1; j < colCount; j++)
                {
                    Param_GenericObject param = new Param_GenericObject
                    {
                        Name = colHeaders[j],
                        NickName = colHeaders[j],
                        Description = descriptions[j]
                    };
                    IGH_Param outputParam = param;
                    Params.RegisterOutputParam(outputParam, j + 1);
                }
            }
            else if (outCount - 1 > colCount)
            {
                //remove output(s)
                for (int j = outCount - 1; j > colCount; j--)
                {
                    IGH_Param param = Params.Output[j];
                    Params.UnregisterOutputParameter(param);
                }
            }

            // Runs before the rerun so that added outputs get tree access and mutable nicknames
            // from VariableParameterMaintenance.
            Params.OnParametersChanged();
            VariableParameterMaintenance();
            ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxResultsParameter(), "AxRes", "AxRes",
                "AXISVM results to be deconstructed into components (use the appropriate output of the AXISVM Get Results component as source).",
                GH_ParamAccess.tree);

            pManager[0].Optional = false;

            InitialFillNecessityList();
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Header plus ten result outputs by default. The names after Header are placeholders
            // that SolveInstance overwrites from the actual column headers.
            pManager.AddTextParameter("Header", "H", "List of output names - may be used as column headers in a table.", GH_ParamAccess.list);
            pManager.AddGenericParameter("ID", "ID", "Item IDs related to the results.", GH_ParamAccess.tree);
            pManager.AddGenericParameter("Section", "Pos", "Local X-coordinates [m] of the line/member/support section.", GH_ParamAccess.tree);
            pManager.AddGenericParameter("Nx", "Nx", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("Vy", "Vy", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("Vz", "Vz", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("Tx", "Tx", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("My", "My", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("Mz", "Mz", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("MyD", "MyD", "-", GH_ParamAccess.tree);
            pManager.AddGenericParameter("-", "-", "-", GH_ParamAccess.tree);
        }

        private void UpdateMessage()
        {
            Message = message;
        }

        /// <summary>
        /// Subscribed to the document's SolutionStart, so it runs on every document solution.
        /// Nicknames are rebuilt only when recipient wiring differs from the cached topology.
        /// </summary>
        private void SolutionStart(object sender, GH_SolutionEventArgs e)
        {
            if (!CompareTopology())
                BuildTopology();
        }

        protected override void BeforeSolveInstance()
        {
            // An empty cache means no solve has finished yet for this instance, for example just
            // after loading.
            if (_outputTopology.Count == 0) BuildTopology();
        }

        private bool _handled = false;
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The document event is hooked once per instance, on its first solve.
            if (!_handled)
            {
                GH_Document doc = OnPingDocument();
                doc.SolutionStart += SolutionStart;
                _handled = true;
            }

            colHeaders.Clear();
            descriptions.Clear();

            GH_Structure<AxResultValue> axResTree = new GH_Structure<AxResultValue>();

            DA.GetDataTree(0, out axResTree);

            if (axResTree.IsEmpty || axResTree.DataCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Input data is null or empty.");
                return;
            }

            // The first item of the first branch is the reference. Its item type and interface fix
            // how every result is converted and which headers apply.
            Structs.AxResultValue refAxResult = axResTree.get_DataList(0)[0].Value;
            Structs.ENUM_ItemType itemType = refAxResult.itemType;
            Structs.ENUM_ResultInterface resultInterface = refAxResult.resultInterface;

            // Compared through the t members only; a single mismatch aborts the whole solve.
            if (axResTree.Any(x => x.Value.itemType.t != itemType.t) || axResTree.Any(x => x.Value.resultInterface.t != resultInterface.t))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The results must belong to the same item type (e.g. node/line/member) and same result interface.");
                return;
            }

            message = refAxResult.Key;
            UpdateMessage();

            colHeaders = refAxResult.GetColumnHeaders(itemType);
            descriptions = refAxResult.GetParameterDescriptions(colHeaders);

            GH_Structure<IGH_Goo> goo = new GH_Structure<IGH_Goo>();

            // Each result item goes under its branch path with its index appended, e.g. branch
            // {0}, item 2 → {0;2}. ConvertToGHStructure then adds its own branches into goo below
            // that path.
            for (int treeInd = 0; treeInd < axResTree.PathCount; treeInd++)
            {
                GH_Path path = axResTree.Paths[treeInd];
                GH_Path nextPath = path;

                var resultBranch = axResTree.get_DataList(treeInd);

                for (int resInd = 0; resInd < resultBranch.Count; resInd++)
                {
                    // Items with itemID -1 keep the current path, which is the branch path or the
                    // path set for an earlier item in the same branch. Example: IDs 5, -1 in
                    // branch {0} both go under {0;0}.
                    if (resultBranch[resInd].Value.itemID != -1)
                        nextPath = path.AppendElement(resInd);

                    resultBranch[resInd].Value.ConvertToGHStructure(itemType, goo, nextPath);
                }
            }

            if (colHeaders.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Column header list is empty.");
                return;
            }

            // Headers are output even when the converted tree turns out empty below.
            DA.SetDataList(0, colHeaders);

            if (goo.IsEmpty || goo.DataCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Output is empty.");
                return;
            }

            int outCount = Params.Output.Count;

            // Warns only; branches for columns beyond the last output are dropped further down.
            if (colHeaders.Count > outCount - 1)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                    "Output count is less than the count of result parameters. Use the 'Match outputs' option of the pop-up menu to adjust output count.");

            // Data is written straight into each output's VolatileData later on, so old data is
            // cleared here. Outputs without a matching header are reset to "-".
            for (int j = 1; j < outCount; j++)
            {
                Params.Output[j].VolatileData.Clear();
                int index = j - 1;

                if (index < colHeaders.Count)
                {
                    Params.Output[j].Name = colHeaders[index];
                    Params.Output[j].NickName = colHeaders[index];
                    Params.Output[j].Description = descriptions[index];
                }
                else
                {
                    Params.Output[j].Name = "-";
                    Params.Output[j].NickName = "-";
                    Params.Output[j].Description = "-";
                }
            }

            // Maps a path length to the first output that receives a branch of that length, judged
            // from the first paramCount goo paths. Example: lengths 1, 2, 2, … give {1→1, 2→2}.
            var countDict = new Dictionary<int, int>();
            var paramCount = colHeaders.Count;
            for (int j = 0; j < paramCount; j++)
            {
                var nextPath = goo.Paths[j];
                var nextPathElementCount = nextPath.Length;
                if (!countDict.ContainsKey(nextPathElementCount))
                    countDict.Add(nextPathElementCount, j + 1);
            }

            var pathCount = goo.PathCount;
            var firstPathLength = goo.Paths[0].Length;
            var outputPar = countDict[firstPathLength];

            // Branches are assigned in path order. outputPar goes up by one per branch and jumps
            // back to the countDict entry whenever the path length changes. This relies on
            // ConvertToGHStructure emitting each result's columns as consecutive paths.
            for (int i = 0; i < pathCount; i++)
            {
                var nextBranch = goo.get_DataList(i);
                var nextPath = goo.Paths[i];
                var currPathLength = nextPath.Length;

                if (currPathLength != firstPathLength)
                {
                    firstPathLength = currPathLength;
                    outputPar = countDict[currPathLength];
                }

                // For results whose third header is OptType, the AxCS column's branch is refilled
                // with clones of the cross-sections from the source result branch. That source
                // branch sits two path levels above the goo path.
                if (colHeaders[2] == "OptType")
                {
                    if (colHeaders[outputPar - 1] == "AxCS")
                    {
                        nextBranch.Clear();
                        GH_Path resultPath = nextPath.CullElement().CullElement();
                        var sourceBranch = axResTree.get_Branch(resultPath);
                        List<Structs.CrossSection> crossSections = sourceBranch
                            .SelectMany(x => x.Value.axResultList.Select(y => ((Structs.AxResultLocal)y).crossSection).ToList())
                            .ToList();
                        foreach (Structs.CrossSection crossSection in crossSections)
                            goo.Append(new CrossSection { Value = crossSection.Clone() }, nextPath);
                    }
                }

                // A branch whose output index is not below outCount is discarded.
                if (outputPar < outCount)
                {
                    var tree = (GH_Structure<IGH_Goo>)Params.Output[outputPar].VolatileData;
                    tree.AppendRange(nextBranch, nextPath);
                }

                outputPar++;
            }
        }

        protected override void AfterSolveInstance()
        {
            // Refreshes the recipient cache and Panel nicknames after every solve, which also
            // applies a toggled adjustPanelNicknames.
            BuildTopology();
        }

        //Recipient handling (needed to set the nicknames of the Panel components)
        private List<List<Guid>> _outputTopology = new List<List<Guid>>();

        /// <summary>
        /// Records, for each output, the instance GUIDs of its recipients, which CompareTopology
        /// later checks. Every recipient whose ComponentGuid equals panelId is renamed.
        /// </summary>
        private void BuildTopology()
        {
            _outputTopology.Clear();
            // With nickname adjustment off, Panels are reset to "Panel" when the canvas shows full
            // names and to an empty nickname otherwise.
            string defaultNick = CentralSettings.CanvasFullNames ? "Panel" : "";
            int outputCount = Params.Output.Count;
            Guid panelId = new Guid("59e0b89a-e487-49f8-bab8-b5bab16be14c");
            for (int i = 0; i < outputCount; i++)
            {
                IGH_Param p = Params.Output[i];
                var recipients = p.Recipients as List<IGH_Param>;
                _outputTopology.Add(recipients.ConvertAll(x => x.InstanceGuid).ToList());

                foreach (IGH_Param param in recipients)
                {
                    if (param.ComponentGuid == panelId)//so far, only Panel components are taken into account
                    {
                        param.NickName = adjustPanelNicknames ? p.NickName : defaultNick;
                        OnPingDocument();
                    }
                }
            }
        }

        private bool CompareTopology()
        {
            // Reports a change when the output count differs, an output's recipient count differs,
            // or any cached GUID is no longer among its recipients. Order is ignored.
            if (Params.Output.Count != _outputTopology.Count) return false;

            for (int j = 0; j < _outputTopology.Count; j++)
            {
                IGH_Param param = Params.Output[j];
                List<Guid> currGuids = param.Recipients.ToList()
                    .ConvertAll(x => x.InstanceGuid);

                if (_outputTopology[j].Count != currGuids.Count)
                    return false;

                if (!_outputTopology[j].All(x => currGuids.Contains(x)))
                    return false;
            }

            return true;
        }

        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
        }

        public bool CanInsertParameter(GH_ParameterSide side, int index)
        {
            // Only outputs are variable; the single AxRes input is fixed.
            if (side == GH_ParameterSide.Input) return false;

            return true;
        }

        public bool CanRemoveParameter(GH_ParameterSide side, int index)
        {
            if (side == GH_ParameterSide.Input) return false;

            return true;
        }

        public IGH_Param CreateParameter(GH_ParameterSide side, int index)
        {
            return new Param_GenericObject();
        }

        public bool DestroyParameter(GH_ParameterSide side, int index)
        {
            return true;
        }

        public void VariableParameterMaintenance()
        {
            // Restores the required tree input and gives every output, Header included, tree
            // access and a mutable nickname.
            Params.Input[0].Optional = false;
            Params.Input[0].Access = GH_ParamAccess.tree;

            int outCount = Params.Output.Count - 1;

            for (int j = 0; j <= outCount; j++)
            {
                Params.Output[j].MutableNickName = true;
                Params.Output[j].Access = GH_ParamAccess.tree;
            }
        }
    }
}
