/*
 * Selects or deselects items in an open AXISVM model from a Grasshopper component, using a
 * BackgroundWorker so the canvas stays responsive. SolveInstance sorts the Item | ID input into
 * groups ("bags") by kind, pairs each bag with an item type, and turns the bags into AXISVM ID
 * lists through appData.GetAxItemIDs. AfterSolveInstance then starts the worker, which first
 * undoes the previous run's selection and then applies the new one with GHSelectItems inside a
 * BeginUpdate/EndUpdate bracket. When the worker finishes it expires the solution, and that extra
 * pass outputs Done. The flags isInPreSolve and progressToShow keep BeforeSolveInstance from
 * clearing the lists while the worker still needs them or its result has not yet been shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using AxisVM;
using static GrassHopperToAxisVM.Structs;
using System.Windows.Forms;
using Grasshopper.GUI;
using System.Drawing;
using Grasshopper;
using Grasshopper.GUI.Gradient;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// AXISVM_SelectItems_(AXISVM_SelectItems) component.
    /// </summary>
    public class GH_AxSelectItems : AxGH_Component
    {
        #region Fields
        /// <summary>
        /// Worker that runs BW_DoWork off the UI thread; its events are wired in
        /// RegisterInputParams and BeforeSolveInstance may request cancellation.
        /// </summary>
        BackgroundWorker bwSelectItems = new BackgroundWorker();
        /// <summary>
        /// Text shown under the component; it is "-" until a pass finishes gathering IDs, then
        /// holds the key built in SolveInstance.
        /// </summary>
        String message;

        /// <summary>
        /// Item type read from input 1; while its t is sitNone, every bag gets a type derived from
        /// the kind of object in it, otherwise this value is used for all bags.
        /// </summary>
        ENUM_SelectItemType itemType = new ENUM_SelectItemType();
        /// <summary>
        /// Line types whose AxisLine or AxisMesh inputs are selected as members by default.
        /// </summary>
        readonly List<ELineType> handleAsMember = new List<ELineType>
        {
            ELineType.LT_TRUSS,
            ELineType.LT_BEAM,
            ELineType.LT_RIB,
        };
        /// <summary>
        /// Line types whose inputs are selected as plain lines by default; inputs whose line type
        /// is in neither list are dropped from the bags.
        /// </summary>
        readonly List<ELineType> handleAsLine = new List<ELineType>
        {
            ELineType.LT_SPRING,
            ELineType.LT_RIGIDLINK,
            ELineType.LT_GAP,
        };
        /// <summary>
        /// Parallel lists: entry i of itemTypeList is the item type for the IDs in entry i of
        /// idListList, and GHSelectItems reads both by the same index.
        /// </summary>
        List<Structs.ENUM_SelectItemType> itemTypeList = new List<Structs.ENUM_SelectItemType>();
        List<List<int>> idListList = new List<List<int>>();
        /// <summary>
        /// Copies of the previous run's types and IDs, which BW_DoWork deselects before applying a
        /// new selection.
        /// </summary>
        List<Structs.ENUM_SelectItemType> oldItemTypeList = new List<Structs.ENUM_SelectItemType>();
        List<List<int>> oldIDListList = new List<List<int>>();

        /// <summary>
        /// Message text built from the optional "All" prefix and the item type, e.g. "All" followed
        /// by the item type text when the only ID given is -1.
        /// </summary>
        String key = "";
        /// <summary>
        /// True while the component still has to read its inputs and build the ID lists;
        /// SolveInstance sets it false only when gathering succeeds, and only then may
        /// AfterSolveInstance start the worker.
        /// </summary>
        Boolean isInPreSolve = true;

        /// <summary>
        /// True from the moment the worker is started until the solve pass after it completes;
        /// while it is set, BeforeSolveInstance leaves the lists and the done flag alone.
        /// </summary>
        Boolean progressToShow = false;

        /// <summary>
        /// Select/deselect flag from input 3, passed to GHSelectItems as selectItems.
        /// </summary>
        Boolean select = false;
        /// <summary>
        /// Value of input 4, read in BeforeSolveInstance; false cancels a running worker and keeps
        /// a new one from starting.
        /// </summary>
        Boolean start = false;
        /// <summary>
        /// Output value; set true by BW_DoWork and reset to false whenever BeforeSolveInstance
        /// clears the lists.
        /// </summary>
        Boolean done = false;
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Sets the name, nickname, description, tab and panel of the component, then shows a
        /// placeholder message until the first successful gathering pass.
        /// </summary>
        public GH_AxSelectItems()
            : base("AXISVM Select Items", "AxSI",
                  "Component to select items in the AXISVM model",
                  "AXISVM", "4. Import/Send")
        {
            this.message = "-";
            UpdateMessage();
        }
        #endregion Constructor

        /// <summary>
        /// Swaps the default attributes for CustomInputParamFontAttributes.
        /// </summary>
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        #region Registration
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input indexes 0 to 4 are fixed: SolveInstance reads them by index and
            // BeforeSolveInstance reads Start as Input[4], so reordering inputs means changing
            // those indexes too.
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "AXISVM application and model to select the items in.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SelectItemTypeParameter(), "ItemType", "IT", "Optional input to set the type of items to be selected in AXISVM. " +
                "Useful if you input e.g. AXISVM Line as item, but the purpose is to select its nodes in AXISVM. Create value list from the pop-up menu of this component.", GH_ParamAccess.item);
            pManager[1].Optional = true;

            // Generic list input: wrapped model objects are grouped by kind, while integers,
            // numbers and numeric strings are treated as raw IDs and need the ItemType input.
            pManager.AddGenericParameter("Item | ID", "ID", "Model items or their indeces to be selected in AXISVM. " +
                "Connect -1 to select all items of the given type in the AXISVM model. " +
                "This input may be fed with integer IDs or with AXISVM Points, Lines, Nodal Supports etc. used during model building.", GH_ParamAccess.list);
            pManager[2].Optional = false;

            pManager.AddBooleanParameter("Select", "Sel", "Set to true to select items in AXISVM, set to false to deselect. Default: true.", GH_ParamAccess.item, true);
            pManager[3].Optional = false;

            pManager.AddBooleanParameter("Start", "St", "Start selection process. Default: true", GH_ParamAccess.item, true);
            pManager[4].Optional = false;

            // Connects the worker's events to BW_DoWork and BW_RunWorkerCompleted; cancellation is
            // enabled so BeforeSolveInstance can call CancelAsync, and progress reporting is off.
            bwSelectItems.DoWork += new DoWorkEventHandler(BW_DoWork);
            bwSelectItems.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BW_RunWorkerCompleted);
            bwSelectItems.WorkerSupportsCancellation = true;
            bwSelectItems.WorkerReportsProgress = false;

            InitialFillNecessityList();
        }

        /// <summary>
        /// Copies the message field into the component's Message property so the canvas shows it.
        /// </summary>
        void UpdateMessage()
        {
            Message = message;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Done is written on every solve, and it turns true in the pass that ExpireSolution
            // triggers after the worker finishes.
            pManager.AddBooleanParameter("Done", "Done", "True if this component finished the job (regardless the success of item selection), false otherwise.", GH_ParamAccess.item);
        }
        /// <summary>
        /// Adds a context menu entry that, per its labels, offers a value list of item types; the
        /// index 1 matches the ItemType input.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(1, new GH_ENUM_SelectItemType_ValueList(), menu, "Item types", "item types (Node, Line, Member etc.)");
            base.AppendAdditionalMenuItems(menu);
        }
        #endregion Registration

        #region Solvers
        /// <summary>
        /// Runs before each solve: reads Start, cancels a busy worker when Start is false, and
        /// resets the gathered state when no worker is running and no finished run is waiting to be
        /// shown.
        /// </summary>
        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();

            // BeforeSolveInstance has no IGH_DataAccess, so Start is read straight from the
            // volatile data of input 4; if it holds several values the last one that casts to a
            // boolean wins.
            IGH_Structure data = this.Params.Input[4].VolatileData;
            if (data.DataCount > 0)
            {
                IGH_StructureEnumerator structureEnumerator = data.AllData(false);
                foreach (IGH_Goo item in structureEnumerator)
                {
                    try
                    {
                        // A value that is not a GH_Goo<bool> throws on the cast and is skipped, so
                        // start keeps its previous value.
                        GH_Goo<bool> gh_boolean = (GH_Goo<bool>)item;
                        this.start = gh_boolean == null ? false : gh_boolean.Value;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Cancellation is asked for only once: while CancellationPending is already set,
            // neither the call nor the warning is repeated.
            if (this.bwSelectItems.IsBusy && !this.start)
            {
                if (!this.bwSelectItems.CancellationPending)
                {
                    this.bwSelectItems.CancelAsync();
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Selection process is cancelled by the user.");
                }
            }

            // Clearing while the worker runs would empty the lists it is reading, and clearing
            // while progressToShow is set would reset done before the pass that outputs it.
            if (!this.bwSelectItems.IsBusy
                && this.progressToShow == false)
            {
                this.itemTypeList.Clear();
                this.idListList.Clear();
                this.isInPreSolve = true;

                done = false;
            }

        }
        /// <summary>
        /// In gathering mode, reads all inputs, fills itemTypeList and idListList and sets the
        /// message; in the pass after a finished run, it only writes the Done output.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Done is written first so the output holds a value even when gathering below returns
            // early.
            DA.SetData(0, this.done);

            if (this.isInPreSolve)
            {
                AxisAppData data_Ap = null;
                List<object> data_Item_ID = new List<object>();
                DA.GetData(0, ref data_Ap);
                // Recreated on each pass so an earlier item type does not carry over if input 1
                // supplies nothing.
                itemType = new ENUM_SelectItemType();
                DA.GetData(1, ref itemType);
                DA.GetDataList(2, data_Item_ID);
                DA.GetData(3, ref select);

                Boolean errorOccurred = false;

                // A missing application is reported but gathering still goes on; errorOccurred
                // later stops the pass before isInPreSolve is cleared, so the worker is not
                // started.
                if (data_Ap == null || data_Ap.Value == null || data_Ap.Value.axApp == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxApp input is null at the moment.");
                    errorOccurred = true;
                }
                else
                    this.appData = data_Ap.Value;

                if (data_Item_ID.Count == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Item | ID input is empty at the moment.");
                    errorOccurred = true;
                }
                else
                {
                    // Each entry is a group of input objects of one kind; the code always adds a
                    // bag and its item type together, keeping itemBagList index i in step with
                    // itemTypeList index i.
                    List<List<object>> itemBagList = new List<List<object>>();

                    // point
                    List<object> ptList = data_Item_ID.Where(x => x is AxisPoint).ToList();
                    if (ptList.Count > 0)
                    {
                        itemBagList.Add(ptList);
                        // With no item type chosen, points become nodes; otherwise the chosen type
                        // is used, e.g. sitMember would have GetAxItemIDs look up members for
                        // these points.
                        this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitNode) : itemType.Value);
                    }
                    // line and member
                    List<object> lnList = data_Item_ID.Where(x => x is AxisLine).ToList();
                    if (lnList.Count > 0)
                    {
                        // member
                        List<object> mlnList = lnList.Where(x => handleAsMember.Contains(((AxisLine)x).Value.lineType.t)).ToList();
                        if (mlnList.Count > 0)
                        {
                            itemBagList.Add(mlnList);
                            this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitMember) : itemType.Value);
                        }

                        // line
                        List<object> llnList = lnList.Where(x => handleAsLine.Contains(((AxisLine)x).Value.lineType.t)).ToList();
                        if (llnList.Count > 0)
                        {
                            itemBagList.Add(llnList);
                            this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitLine) : itemType.Value);
                        }
                    }
                    // mesh
                    List<object> mshList = data_Item_ID.Where(x => x is AxisMesh).ToList();
                    if (mshList.Count > 0)
                    {
                        // domain
                        List<object> dmList1 = mshList.Where(x => ((AxisMesh)x).Value.axisid_domain.Count > 0).ToList();
                        if (dmList1.Count > 0)
                        {
                            itemBagList.Add(dmList1);
                            this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitDomain) : itemType.Value);
                        }

                        // surface
                        List<object> srfList2 = mshList.Where(x => ( ( (AxisMesh)x ).Value.axisid_domain.Count == 0 && ( (AxisMesh)x ).Value.axisid_meshSurface.Count > 0 ) ).ToList();
                        if (srfList2.Count > 0)
                        {
                            itemBagList.Add(srfList2);
                            this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitSurface) : itemType.Value);
                        }

                        // member and line
                        List<object> mlnList2 = mshList.Where(x => ( (AxisMesh)x ).Value.axisid_domain.Count == 0 && ( (AxisMesh)x ).Value.axisid_meshSurface.Count == 0 && ( (AxisMesh)x ).Value.axisid_line.Count > 0 ).ToList();
                        if (mlnList2.Count > 0)
                        {
                            // member
                            List<object> mlnList3 = mlnList2.Where(x => handleAsMember.Contains(((AxisMesh)x).Value.lineType.t)).ToList();
                            if (mlnList3.Count > 0)
                            {
                                itemBagList.Add(mlnList3);
                                this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitMember) : itemType.Value);
                            }

                            // line
                            List<object> llnList2 = mlnList2.Where(x => handleAsLine.Contains(((AxisMesh)x).Value.lineType.t)).ToList();
                            if (llnList2.Count > 0)
                            {
                                itemBagList.Add(llnList2);
                                this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitLine) : itemType.Value);
                            }
                        }
                    }
                    // domain
                    List<object> dmList = data_Item_ID.Where(x => x is AxisDomain).ToList();
                    if (dmList.Count > 0)
                    {
                        itemBagList.Add(dmList);
                        this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitDomain) : itemType.Value);
                    }
                    // supports
                    List<object> spList = data_Item_ID.Where(x => x is AxisSupports).ToList();
                    if (spList.Count > 0)
                    {
                        // Each support set is handled on its own, so two support sets with nodal
                        // supports add two separate bags of the same type.
                        foreach (AxisSupports item in spList)
                        {
                            if (item.Value.nodalSupports.Count > 0)
                            {
                                #region Nodal Supports
                                List<Structs.AxisNodalSupport> axClippedNodalSupList = item.Value.nodalSupports;
                                // Supports with a positive stiffness in any of the six components
                                // are selected as nodal supports; e.g. a support with x = 0 and zz
                                // = 1000 is kept here, one with all six at zero is not.
                                List<Structs.AxisNodalSupport> axClippedNodalSupList1 = axClippedNodalSupList.Where(x => x.stiffness.x > 0 || x.stiffness.y > 0 || x.stiffness.z > 0 || x.stiffness.xx > 0 || x.stiffness.yy > 0 || x.stiffness.zz > 0).ToList();
                                List<object> axNodalSupList = axClippedNodalSupList1.ConvertAll(x => (object)x);
                                if (axNodalSupList.Count > 0)
                                {
                                    itemBagList.Add(axNodalSupList);
                                    this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitNodalSupport) : itemType.Value);
                                }

                                // The remainder, supports with no positive stiffness, goes to a
                                // nodes-support bag; Except also drops duplicate entries, while an
                                // empty stiff list passes the original list through unchanged.
                                List<Structs.AxisNodalSupport> axClippedNodalSupList2 = axClippedNodalSupList1.Count > 0 ? axClippedNodalSupList.Except(axClippedNodalSupList1).ToList() : axClippedNodalSupList;
                                List<object> axNodesSupList = axClippedNodalSupList2.ConvertAll(x => (object)x);
                                if (axNodesSupList.Count > 0)
                                {
                                    itemBagList.Add(axNodesSupList);
                                    // A chosen type of sitNodalSupport is turned into
                                    // sitNodesSupport for this bag, since these supports were just
                                    // excluded from the nodal-support bag.
                                    this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone || itemType.Value.t == GHAxSelectItemType.sitNodalSupport ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitNodesSupport) : itemType.Value);
                                }

                                #endregion Nodal Supports
                            }
                            if (item.Value.lineSupports.Count > 0)
                            {
                                List<object> aAxLinSupList = item.Value.lineSupports.ConvertAll(x => (object)x);
                                itemBagList.Add(aAxLinSupList);
                                // Line supports default to sitMemberSupport, and a chosen
                                // sitLineSupport is also turned into sitMemberSupport.
                                this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone || itemType.Value.t == GHAxSelectItemType.sitLineSupport ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitMemberSupport) : itemType.Value);
                            }
                            if (item.Value.surfaceSupports.Count > 0)
                            {
                                List<Structs.AxisSurfaceSupport> supList = item.Value.surfaceSupports;

                                // Surface supports with a mesh become surface supports, those with
                                // a non-empty domain polyline become domain supports; a support
                                // with both lands in both bags.
                                List<object> axMeshSrfSupList = supList.Where(x => ( x.mesh.mesh != null )).ToList().ConvertAll(y => (object)y);
                                if (axMeshSrfSupList.Count > 0)
                                {
                                    itemBagList.Add(axMeshSrfSupList);
                                    this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitSurfaceSupport) : itemType.Value);
                                }

                                // The null-conditional makes a null polyline compare as false, so
                                // such a support is left out of the domain-support bag.
                                List<object> axDomSrfSupList = supList.Where(x => ( x.domain.polyline?.Count > 0 )).ToList().ConvertAll(y => (object)y);
                                if (axDomSrfSupList.Count > 0)
                                {
                                    itemBagList.Add(axDomSrfSupList);
                                    this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitDomainSupport) : itemType.Value);
                                }
                            }
                        }
                    }
                    // nodal support
                    List<object> axNodalSupList2 = data_Item_ID.Where(x => x is AxisNodalSupport).ToList();
                    if (axNodalSupList2.Count > 0)
                    {
                        // Loose nodal supports are split by stiffness in the same way as those
                        // inside support sets; the as-cast and null check keep the lambda from
                        // throwing.
                        List<object> axClippedNodalSupList3 = axNodalSupList2.Where(y =>
                        {
                            AxisNodalSupport x2 = y as AxisNodalSupport;
                            return x2 != null && ( x2.Value.stiffness.x > 0 || x2.Value.stiffness.y > 0 ||
                                    x2.Value.stiffness.z > 0 || x2.Value.stiffness.xx > 0 ||
                                    x2.Value.stiffness.yy > 0 || x2.Value.stiffness.zz > 0 );
                        }).ToList();
                        if (axClippedNodalSupList3.Count > 0)
                        {
                            itemBagList.Add(axClippedNodalSupList3);
                            this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitNodalSupport) : itemType.Value);
                        }

                        // Same remainder rule as for support sets: the rest becomes a
                        // nodes-support bag.
                        List<object> axNodesSupList = axClippedNodalSupList3.Count > 0 ? axNodalSupList2.Except(axClippedNodalSupList3).ToList() : axNodalSupList2;
                        if (axNodesSupList.Count > 0)
                        {
                            itemBagList.Add(axNodesSupList);
                            this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone || itemType.Value.t == GHAxSelectItemType.sitNodalSupport ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitNodesSupport) : itemType.Value);
                        }
                    }
                    // line support
                    List<object> aAxLinSupList2 = data_Item_ID.Where(x => x is AxisLineSupport).ToList();
                    if (aAxLinSupList2.Count > 0)
                    {
                        itemBagList.Add(aAxLinSupList2);
                        this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitMemberSupport) : itemType.Value);
                    }
                    // surface support
                    List<object> axSrfSupList = data_Item_ID.Where(x => x is AxisSurfaceSupport).ToList();
                    if (axSrfSupList.Count > 0)
                    {
                        // Loose surface supports use the same mesh/polyline test as those inside
                        // support sets.
                        List<object> axMeshSrfSupList1 = axSrfSupList.Where(y => {
                            AxisSurfaceSupport x3 = y as AxisSurfaceSupport;
                            return x3 != null && x3.Value.mesh.mesh != null;
                        }).ToList();
                        if (axMeshSrfSupList1.Count > 0)
                        {
                            itemBagList.Add(axMeshSrfSupList1);
                            this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitSurfaceSupport) : itemType.Value);
                        }

                        List<object> axDomSrfSupList1 = axSrfSupList.Where(y => {
                            AxisSurfaceSupport x4 = y as AxisSurfaceSupport;
                            return x4 != null && x4.Value.domain.polyline?.Count > 0;
                        }).ToList();
                        if (axDomSrfSupList1.Count > 0)
                        {
                            itemBagList.Add(axDomSrfSupList1);
                            this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitDomainSupport) : itemType.Value);
                        }
                    }
                    // links
                    List<object> lins = data_Item_ID.Where(x => x is AxLink).ToList();
                    if (lins.Count > 0)
                    {
                        itemBagList.Add(lins);
                        this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitLink) : itemType.Value);
                    }

                    // rigid bodies
                    List<object> rgbs = data_Item_ID.Where(x => x is AxRigidBody).ToList();
                    if (rgbs.Count > 0)
                    {
                        itemBagList.Add(rgbs);
                        this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitRigidBody) : itemType.Value);
                    }

                    // diaphragms
                    List<object> dias = data_Item_ID.Where(x => x is AxDiaphragm).ToList();
                    if (dias.Count > 0)
                    {
                        itemBagList.Add(dias);
                        this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitDiaphragm) : itemType.Value);
                    }

                    // edge hinges
                    List<object> conns = data_Item_ID.Where(x => x is AxEdgeConnection).ToList();
                    if (conns.Count > 0)
                    {
                        itemBagList.Add(conns);
                        this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitEdgeHinge) : itemType.Value);
                    }

                    // cparts
                    List<object> cpartList = data_Item_ID.Where(x => x is AxisPart).ToList();
                    if (cpartList.Count > 0)
                    {
                        // Parts are put into the bag as their unwrapped Value rather than as the
                        // input objects.
                        itemBagList.Add(cpartList.ConvertAll(x => (object)((AxisPart)x).Value));
                        this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitPart) : itemType.Value);
                    }
                    // part folders
                    List<object> cpartFList = data_Item_ID.Where(x => x is AxisPartFolder).ToList();
                    if (cpartFList.Count > 0)
                    {
                        // Folders are flattened into their parts by
                        // Structs.AxisPartFolder.GetPartsFromFolderStructure; if that yields no
                        // parts, no bag is added.
                        List<Structs.AxisPartFolder> axPartFolderList1 = cpartFList.ConvertAll(x => ((AxisPartFolder)x).Value);
                        List<Structs.AxisPart> axPartList = Structs.AxisPartFolder.GetPartsFromFolderStructure(axPartFolderList1);
                        if (axPartList.Count > 0)
                        {
                            itemBagList.Add(axPartList.ConvertAll(x => (object)x));
                            this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitPart) : itemType.Value);
                        }
                    }

                    // AxisReference
                    List<object> axRefList = data_Item_ID.Where(x => x is AxReference).ToList();
                    if (axRefList.Count > 0)
                    {
                        itemBagList.Add(axRefList);
                        this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitReference) : itemType.Value);
                    }
                    // steel design memeber
                    List<object> sdMembList = data_Item_ID.Where(x => {
                        AxDesignMember x2 = x as AxDesignMember;
                        return x2 != null && x2.Value.MemberType == DesignMemberType.Steel;
                    }).ToList();
                    if (sdMembList.Count > 0)
                    {
                        itemBagList.Add(sdMembList.ConvertAll(x => (object)((AxDesignMember)x).Value).ToList());
                        this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitSDMember) : itemType.Value);
                    }
                    // timber design memeber
                    List<object> tdMembList = data_Item_ID.Where(x => {
                        AxDesignMember m = x as AxDesignMember;
                        return m != null && m.Value.MemberType == DesignMemberType.Timber;
                    }).ToList();
                    if (tdMembList.Count > 0)
                    {
                        itemBagList.Add(tdMembList);
                        this.itemTypeList.Add(itemType.Value.t == GHAxSelectItemType.sitNone ? new Structs.ENUM_SelectItemType(GHAxSelectItemType.sitTDMember) : itemType.Value);
                    }

                    // Turns each bag into AXISVM IDs using the item type at the same index; this
                    // runs only while appData holds an application.
                    for (int i = 0; i < itemTypeList.Count; i++)
                    {
                        Structs.ENUM_SelectItemType item = itemTypeList[i];
                        if (appData != null)
                        {
                            List<int> idList = appData.GetAxItemIDs<object>(item, itemBagList[i]);
                            this.idListList.Add(idList);
                        }
                    }
                    // int
                    List<int> numInts = new List<int>();
                    // Raw numbers from all three input kinds share one ID list and the one item
                    // type from input 1.
                    List<object> intList = data_Item_ID.Where(x => x is GH_Integer).ToList();
                    numInts.AddRange(intList.ConvertAll(x => ((GH_Integer)x).Value));
                    // double
                    List<object> dblList = data_Item_ID.Where(x => x is GH_Number).ToList();
                    // Convert.ToInt32 rounds to the nearest integer and ties to the even one, e.g.
                    // 2.5 gives 2 and 3.5 gives 4.
                    numInts.AddRange(dblList.ConvertAll(x => Convert.ToInt32(((GH_Number)x).Value)));
                    // string
                    List<object> strList = data_Item_ID.Where(x => x is GH_String).ToList();
                    // int.Parse throws a FormatException for any string that is not a whole
                    // number.
                    numInts.AddRange(strList.ConvertAll(x => int.Parse(((GH_String)x).Value)));

                    if (numInts.Count > 0)
                    {
                        if (itemType.Value.t == GHAxSelectItemType.sitNone)
                        {
                            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "IDs without item type can not be handled. Select an item type.");
                            errorOccurred = true;
                        }
                        else
                        {
                            // A list of only -1 values collapses to the single -1 that
                            // GHSelectItems reads as "select all", e.g. {-1, -1} becomes {-1}; a
                            // mixed list such as {-1, 5} is kept as given.
                            if (numInts.All(x => x == -1))
                                this.idListList.Add(new List<int> { -1 });
                            else
                                this.idListList.Add(numInts);

                            // The type is added in the same step as its ID list so both lists stay
                            // aligned.
                            this.itemTypeList.Add(itemType.Value);
                        }
                    }


                    // Also counts as failure when every gathered list came back empty, e.g. object
                    // IDs that GetAxItemIDs could not match to the item type.
                    if (this.idListList.Count == 0 || this.idListList.All(x => x.Count == 0))
                    {
                        if (this.itemTypeList.Count == 0)
                        {
                            if (itemType.Value.t != GHAxSelectItemType.sitNone)
                                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The item type '" + CamelCaseStringTools.GetWordWithoutPrefix(itemType.Value) + "' can not be selected yet with this component.");
                            else
                                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "This kind of items can not be selected yet with this component.");
                        }
                        else
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Item IDs could not be gathered. Item|ID input may not fit to the selected item type.");
                        errorOccurred = true;
                    }

                    // "All" is prefixed if any one list is exactly {-1}, even when other lists
                    // hold explicit IDs.
                    String prefix = this.idListList.Any(x => x.Count == 1 && x[0] == -1) ? "All" : "";
                    key = String.Format("{0}{1}", prefix, itemType);

                    // Returning here leaves isInPreSolve true, so AfterSolveInstance does not
                    // start the worker and the next solve gathers again.
                    if (errorOccurred)
                        return;

                    String count = key;


                    this.message = count;
                    UpdateMessage();

                    // From now on, solves skip gathering until BeforeSolveInstance resets this
                    // flag after the run has been shown.
                    this.isInPreSolve = false;
                }
            }

            // Writes Done again in the pass triggered by the worker's completion, when done has
            // been set to true.
            if (this.progressToShow)
            {
                DA.SetData(0, this.done);
            }

        }

        /// <summary>
        /// Starts the worker after a successful gathering pass if Start is true, or clears
        /// progressToShow in the pass that follows a finished run, so the next solve can gather
        /// again.
        /// </summary>
        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();

            // Nothing happens while the worker is busy or still cancelling, or while gathering has
            // not finished.
            if (!this.bwSelectItems.IsBusy
                && !this.bwSelectItems.CancellationPending
                && !this.isInPreSolve)
            {
                if (this.start
                    && this.progressToShow == false)
                {
                    // progressToShow is set right after the start, so the following
                    // BeforeSolveInstance passes keep the lists the worker reads.
                    this.bwSelectItems.RunWorkerAsync();
                    this.progressToShow = true;
                }
                else if (this.progressToShow)
                {
                    this.progressToShow = false;
                }
            }
        }
        #endregion Solvers

        #region BackgroundWorker
        /// <summary>
        /// Runs on the worker thread: deselects the previous run's items, applies the current
        /// selection, stores a copy of it for the next run and marks the job done.
        /// </summary>
        public void BW_DoWork(object sender, DoWorkEventArgs a)
        {                
            // With no application, the method returns without setting done.
            if (this.appData == null || this.appData.axApp == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxApp is completely or partially null.");
                return;
            }

            AxisVM.AxisVMApplication App = this.appData.axApp;
            AxisVM.AxisVMModels Models = App.Models;
            // The model is taken from index 1 of the Models collection.
            AxisVM.AxisVMModel Model = Models[1];

            if (this.oldItemTypeList.Count > 0)
            {
                // Undoes the previous run by deselecting its items, so only the latest input stays
                // selected; the old lists are then emptied.
                GHSelectItems(Model, this.oldItemTypeList, this.oldIDListList, false);
                this.oldItemTypeList.Clear();
                this.oldIDListList.Clear();
            }

            // The select flag from input 3 decides whether the current items are selected or
            // deselected.
            GHSelectItems(Model, this.itemTypeList, this.idListList, select);

            // Kept as copies because BeforeSolveInstance clears itemTypeList and idListList in
            // place before the next run.
            this.oldItemTypeList = this.itemTypeList.ConvertAll(x => x.Clone());
            this.oldIDListList = this.idListList.ConvertAll(x => (x.Select(y => y)).ToList());
            // Set before the completion event fires, so the solve it triggers outputs true.
            done = true;
        }

        /// <summary>
        /// Applies select or deselect to the items at each index of the two parallel lists, calling
        /// SelectAll when a list is exactly {-1} and per-ID calls otherwise; idListList must be at
        /// least as long as itemTypeList.
        /// </summary>
        public void GHSelectItems(AxisVMModel axModel, List<Structs.ENUM_SelectItemType> itemTypeList, List<List<int>> idListList, Boolean selectItems)
        {
            AxisVM.AxisVMNodes AxNodes = axModel.Nodes;
            AxisVM.AxisVMLines AxLines = axModel.Lines;
            AxisVM.AxisVMMembers AxMems = axModel.Members;
            AxisVM.AxisVMDomains AxDomains = axModel.Domains;
            AxisVM.AxisVMSurfaces AxSurfaces = axModel.Surfaces;
            AxisVM.AxisVMRigidBodies AxRigidBodies = axModel.RigidBodies;
            AxisVM.AxisVMDiaphragm AxDias = axModel.Diaphragm;
            AxisVM.AxisVMEdgeConnections AxEdgeCons = axModel.EdgeConnections;
            AxisVM.AxisVMLinkElements AxLinks = axModel.LinkElements;
            AxisVM.AxisVMNodalSupports axNodalSups = axModel.NodalSupports;
            AxisVM.AxisVMNodesSupports axNodesSups = axModel.NodesSupports;
            AxisVM.AxisVMLineSupports AxLinSups = axModel.LineSupports;
            AxisVM.IAxisVMMembersSupports axMembsSups = axModel.MembersSupports;
            AxisVM.AxisVMSurfaceSupports AxSrfSups = axModel.SurfaceSupports;
            AxisVM.AxisVMDomainSupports AxDomSups = axModel.DomainSupports;
            AxisVM.AxisVMCustomParts AxCPart = axModel.CustomParts;
            AxisVM.AxisVMReferences AxRefs = axModel.References;
            AxisVM.AxisVMSteelDesignMembers axSDesignMembs = axModel.SteelDesignMembers;
            AxisVM.AxisVMTimberDesignMembers axTDesignMembs = axModel.TimberDesignMembers;

            
            // for performance reasons -- lock the generation of the item for selection /!\
            axModel.BeginUpdate();
            // The try/finally makes EndUpdate run even if a selection call throws, so the model is
            // never left inside BeginUpdate.
            try
            {

            for (int i = 0; i < itemTypeList.Count; i++)
            {
                // Each entry selects one kind of item, and a type's branch decides which model
                // collection the IDs index into.
                GHAxSelectItemType it = itemTypeList[i].t;

                // all or list ?
                Boolean selAll = idListList[i].Count == 1 && idListList[i][0] == -1;

                switch (it)
                {
                    #region sitNode
                    // Nodes take explicit IDs in one BulkSelect call.
                    case GHAxSelectItemType.sitNode:
                        if (selAll)
                            AxNodes.SelectAll(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        else
                            AxNodes.BulkSelect(idListList[i].ToArray(), selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        break;
                    #endregion sitNode

                    #region sitLine
                    // Lines take explicit IDs one at a time through the Selected indexer.
                    case GHAxSelectItemType.sitLine:
                        if (selAll)
                            AxLines.SelectAll(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        else
                            foreach (var item in idListList[i])
                                AxLines.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        break;
                    #endregion sitLine

                    #region sitSpring , sitGap
                    // Springs and gaps are lines, so "select all" cannot use SelectAll on lines;
                    // it reads the attributes of every line and picks only those of the matching
                    // type.
                    case GHAxSelectItemType.sitSpring:
                    case GHAxSelectItemType.sitGap:
                        if (selAll)
                        {
                            List<int> allLinesId = new List<int>();

                            // getting all lines
                            int count_LINE = AxLines.Count;
                            // IDs 1 to Count are requested, the same 1-based range the other
                            // "select all" loops in this method use.
                            for (int ii = 1; ii <= count_LINE; ii++)
                                allLinesId.Add(ii);

                            Array AxLinArr = null;
                            AxLines.BulkGetAttr_V161(allLinesId.ToArray(), ref AxLinArr);

                            int id = 1;
                            foreach (RLineAttr_V161 element in AxLinArr)
                            {
                                // for the spring
                                if (it == GHAxSelectItemType.sitSpring && element.LineType == ELineType.LT_SPRING)
                                {
                                    AxLines.Selected[id] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                }// for the gap line
                                else if (it == GHAxSelectItemType.sitGap && element.LineType == ELineType.LT_GAP)
                                {
                                    AxLines.Selected[id] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                }

                                id++;
                            }
                        }
                        else
                        {
                            foreach (var item in idListList[i])
                                AxLines.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        }
                        break;
                    #endregion sitSpring , sitGap

                    #region sitRigidBody
                    // Rigid bodies are selected through their lines: for "select all", GetLines
                    // gives each body's line IDs, and explicit IDs are treated as line IDs.
                    case GHAxSelectItemType.sitRigidBody:
                        if (selAll)
                        {
                            // getting all rigid bodies
                            int count_RIGBODY = AxRigidBodies.Count;
                            for (int ii = 1; ii <= count_RIGBODY; ii++)
                            {
                                Array AxRigLinIDs = null;
                                AxRigidBodies.GetLines(ii, ref AxRigLinIDs);

                                foreach (int item in AxRigLinIDs)
                                    AxLines.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            }
                        }
                        else
                        {
                            foreach (var item in idListList[i])
                                AxLines.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        }
                        break;
                    #endregion sitRigidBody

                    #region sitDiaphragm
                    // Diaphragms are handled like rigid bodies, through the line IDs each one
                    // reports.
                    case GHAxSelectItemType.sitDiaphragm:
                        if (selAll)
                        {
                            // getting all diaphragms
                            int count_DIAPH = AxDias.Count;
                            for (int ii = 1; ii <= count_DIAPH; ii++)
                            {
                                Array AxDiapLinIDs = null;
                                AxDias.GetLines(ii, ref AxDiapLinIDs);

                                foreach (int item in AxDiapLinIDs)
                                    AxLines.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            }
                        }
                        else
                        {
                            foreach (var item in idListList[i])
                                AxLines.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        }
                        break;
                    #endregion sitDiaphragm

                    #region sitMember
                    // Members take explicit IDs in one SelectArray call; the third argument is
                    // always lbFalse.
                    case GHAxSelectItemType.sitMember:
                        if (selAll)
                            AxMems.SelectAll(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        else
                            AxMems.SelectArray(idListList[i].ToArray(), selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse, ELongBoolean.lbFalse);
                        break;
                    #endregion sitMember

                    #region sitLink
                    case GHAxSelectItemType.sitLink:
                        if (selAll)
                            AxLinks.SelectAll(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        else
                            foreach (var item in idListList[i])
                                AxLinks.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        break;
                    #endregion sitLink

                    #region sitEdgeHinge
                    case GHAxSelectItemType.sitEdgeHinge:
                        if (selAll)
                            AxEdgeCons.SelectAll(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        else
                            foreach (var item in idListList[i])
                                AxEdgeCons.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        break;
                    #endregion  sitEdgeHinge

                    #region sitNodalSupport
                    // Nodal supports have no SelectAll call here, so each ID from 1 to Count is
                    // set one by one.
                    case GHAxSelectItemType.sitNodalSupport:
                        if (selAll)
                        {
                            // getting all nodal supports
                            int count_NODSUP = axNodalSups.Count;
                            for (int ii = 1; ii <= count_NODSUP; ii++)
                                axNodalSups.Selected[ii] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        }
                        else
                        {
                            foreach (var item in idListList[i])
                                axNodalSups.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        }
                        break;
                    #endregion sitNodalSupport

                    #region sitNodesSupport
                    case GHAxSelectItemType.sitNodesSupport:
                        if (selAll)
                            axNodesSups.SelectAll(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        else
                            foreach (var item in idListList[i])
                                axNodesSups.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        break;
                    #endregion sitNodesSupport

                    #region sitLineSupport
                    // Line supports are selected one by one from 1 to Count for "select all".
                    case GHAxSelectItemType.sitLineSupport:
                        if (selAll)
                        {
                            // getting all line supports
                            int count_LINESUP = AxLinSups.Count;
                            for (int ii = 1; ii <= count_LINESUP; ii++)
                                AxLinSups.Selected[ii] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        }
                        else
                        {
                            foreach (var item in idListList[i])
                                AxLinSups.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        }
                        break;
                    #endregion sitLineSupport

                    #region sitMemberSupport
                    case GHAxSelectItemType.sitMemberSupport:
                        if (selAll)
                            axMembsSups.SelectAll(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        else
                            foreach (var item in idListList[i])
                                axMembsSups.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        break;
                    #endregion sitMemberSupport

                    #region sitSurfaceSupport
                    // Surface supports are selected one by one from 1 to Count for "select all".
                    case GHAxSelectItemType.sitSurfaceSupport:
                        if (selAll)
                        {
                            // getting all surface supports
                            int count_SRFSUP = AxSrfSups.Count;
                            for (int ii = 1; ii <= count_SRFSUP; ii++)
                                AxSrfSups.Selected[ii] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        }
                        else
                        {
                            foreach (var item in idListList[i])
                                AxSrfSups.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        }
                        break;
                    #endregion sitSurfaceSupport

                    #region sitDomainSupport
                    case GHAxSelectItemType.sitDomainSupport:
                        if (selAll)
                            AxDomSups.SelectAll(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        else
                            foreach (var item in idListList[i])
                                AxDomSups.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        break;
                    #endregion sitDomainSupport

                    #region sitSurface
                    case GHAxSelectItemType.sitSurface:
                        if (selAll)
                            AxSurfaces.SelectAll(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        else
                            foreach (var item in idListList[i])
                                AxSurfaces.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        break;
                    #endregion sitSurface

                    #region sitDomain
                    // "Select all" for domains takes three calls: slabs, walls and other domains.
                    case GHAxSelectItemType.sitDomain:
                        if (selAll)
                        {
                            AxDomains.SelectAllSlabs(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                            AxDomains.SelectAllWalls(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                            AxDomains.SelectAllOthers(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        }
                        else
                            foreach (var item in idListList[i])
                                AxDomains.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        break;
                    #endregion sitDomain

                    #region sitSDMember
                    case GHAxSelectItemType.sitSDMember:
                        if (selAll)
                            axSDesignMembs.SelectAll(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        else
                            foreach (var item in idListList[i])
                                axSDesignMembs.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        break;
                    #endregion sitSDMember

                    #region sitTDMember
                    case GHAxSelectItemType.sitTDMember:
                        if (selAll)
                            axTDesignMembs.SelectAll(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        else
                            foreach (var item in idListList[i])
                                axTDesignMembs.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        break;
                    #endregion sitTDMember

                    #region sitBeamEndRelease
                    // Beam end releases have this case but no selection calls.
                    case GHAxSelectItemType.sitBeamEndRelease:
                        break;
                    #endregion sitBeamEndRelease

                    #region sitReference
                    case GHAxSelectItemType.sitReference:
                        if (selAll)
                        {
                            AxRefs.SelectAll(selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                        }
                        else
                        {
                            foreach (var item in idListList[i])
                            {
                                AxRefs.Selected[item] = selectItems ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            }
                        }

                        break;
                    #endregion sitReference

                    #region sitPart
                    // Parts select the items they contain: SM_Add adds them to the selection and
                    // SM_Remove takes them out, and "select all" walks part IDs 1 to Count.
                    case GHAxSelectItemType.sitPart:
                        if (selAll)
                        {
                            int partCount = AxCPart.Count;
                            for (int ii = 1; ii <= partCount; ii++)
                                AxCPart.SelectPartItems(ii, selectItems ? ESelectMode.SM_Add : ESelectMode.SM_Remove);
                        }
                        else
                        {
                            foreach (var item in idListList[i])
                                AxCPart.SelectPartItems(item, selectItems ? ESelectMode.SM_Add : ESelectMode.SM_Remove);
                        }
                        break;
                    #endregion sitPart

                    #region default
                    // sitNone and any type without a case are skipped without a message.
                    case GHAxSelectItemType.sitNone:
                    default: break;
                        #endregion default
                }
            }
            }
            finally
            {
                axModel.EndUpdate();
            }
        }

        /// <summary>
        /// Expires the solution so Grasshopper solves again; in that pass progressToShow is still
        /// true, so the lists are kept, Done is written as true, and AfterSolveInstance then clears
        /// the flag.
        /// </summary>
        public void BW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs a)
        {
            ExpireSolution(true);
        }
        #endregion BackgroundWorker

        #region Additional
        /// <summary>
        /// Places the component in the tertiary group of its panel.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.tertiary;
            }
        }
        /// <summary>
        /// Icon shown on the canvas and in the toolbar.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxSelectItems;
            }
        }
        /// <summary>
        /// Grasshopper identifies the component by this Guid in saved definitions, so it has to
        /// stay unchanged.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("27f46147-65e7-4d07-acc5-f62fbc139b07"); }
        }

        #endregion Additional
    }
}
