/*
 * Lets a user pick a CLT panel from the AXISVM catalog and outputs it as a single item. The first
 * solve starts a background worker that fills the shared catalog tree under a lock, or reuses it
 * if it is already filled; when the worker finishes, it expires the solution so the component
 * solves again. The counter then lets exactly one solve output the saved panel, or warn that none
 * is chosen, without a dialog. Every later solve, such as one started by a double-click, opens the
 * selection form. The manufacturer and panel name are persisted through Write and Read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;

namespace GrassHopperToAxisVM
{
    public class GH_XLAMPanel_OBSOLETE_V8p0 : GH_Component
    {
        string message;
        public string Manufacturer { get { return manufacturer; } set { manufacturer = value; } }
        public string PanelName { get { return name; } set { name = value; } }
        /// <summary>
        /// Stays at 0 until the first solve after loading. Once it reaches 1, every following solve
        /// goes to the dialog branch.
        /// </summary>
        int counter = 0;
        /// <summary>
        /// Set by the worker inside the lock and never reset. Until it is set, any solve that finds
        /// the worker idle starts the worker.
        /// </summary>
        bool loaded = false;
        string name = "";
        string manufacturer = "";
        public TreeView treeView1 = new TreeView();
        public BackgroundWorker bw1 = new BackgroundWorker();
        public GH_XLAMPanel_OBSOLETE_V8p0()
          : base("AXISVM CLT Panel-V8p0", "AxCLT", "Component for selecting AXISVM CLT panel. Double-click the icon on the left side of the component in order to open the CLT panel database.", "AXISVM", "1. Elements")
        {
            message = "-";
            UpdateMessage();
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // No inputs are registered here; this override only wires up the worker's handlers.
            bw1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Bw1_DoWork);
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Bw1_RunWorkerCompleted);
            bw1.WorkerSupportsCancellation = true;
        }
        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs the solution again once loading ends, now with loaded set, so the solve reaches
            // the counter branches.
            ExpireSolution(true);
        }
        private void Bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The lock stops several components from filling the shared catalog at once. The first
            // one fills it, and the others take the stored XLAMTreeView.
            lock (AxCatalogTools.SyncRoot)
            {
                if (!AxCatalogTools.XLAMTreeViewAndDictFilled)
                    treeView1 = AxCatalogTools.FillXLAMTreeViewAndDict(InstanceGuid);
                else
                    treeView1 = AxCatalogTools.XLAMTreeView;
                loaded = true;
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxXLAMPanelParameter(), "AXISVM CLT Panel", "AxCLT", "AXISVM CLT Panel", GH_ParamAccess.item);
        }
        public override void CreateAttributes()
        {
            m_attributes = new XLAMComponentAttributes(this);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The branch order matters: the loading checks must come before the counter checks, or
            // the dialog could open with an empty tree.
            if (bw1.IsBusy)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                message = "Loading...";
                UpdateMessage();
            }
            else
            if (Attributes.InstanceGuid != new Guid("00000000-0000-0000-0000-000000000000") && !loaded)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                message = "Loading...";
                UpdateMessage();
                bw1.RunWorkerAsync();
            }
            else
            if (counter < 1 && name != "")
            {
                DA.SetData(0, new AxXLAMPanel(String.Copy(manufacturer), String.Copy(name)));
                counter++;
                message = String.Copy(name);
                UpdateMessage();
            }
            else
            if (counter < 1 && name == "")
            {
                counter++;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "CLT panel is not chosen.");
                message = "-";
                UpdateMessage();
            }
            else
            {
                // Any solve after the first shows the form, preselecting the saved panel when its
                // manufacturer node is found.
                FormXLAM form = new FormXLAM(treeView1);
                DialogResult result;
                if (name != "")
                {
                    // Manufacturer keys may hold "|" in the catalog while saved names carry
                    // spaces, so the lookup tries the raw key first and then the "|" form.
                    int sourceNodeIndex = treeView1.Nodes.IndexOfKey(manufacturer);
                    if (sourceNodeIndex < 0)
                        sourceNodeIndex = treeView1.Nodes.IndexOfKey(manufacturer.Replace(" ", "|"));

                    if (sourceNodeIndex >= 0)
                    {
                        int sourceNodeNameIndex = treeView1.Nodes[sourceNodeIndex].Nodes.IndexOfKey(name);

                        form.SetSelectedNode(sourceNodeIndex, sourceNodeNameIndex);
                    }
                }
                    result = form.ShowDialog();

                // When a name is already saved, this branch runs even if the dialog is cancelled,
                // so the output comes from whatever panel the form holds.
                if (result == DialogResult.OK || name != "")
                {
                    DA.SetData(0, new AxXLAMPanel(form.xlamPanel));
                    name = String.Copy(form.xlamPanel.Value.name);
                    manufacturer = String.Copy(form.xlamPanel.Value.manufacturer);
                    message = String.Copy(name);
                    UpdateMessage();
                }
                else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "CLT panel is not chosen.");
                    message = "-";
                    UpdateMessage();
                }
            }
        }
        private void UpdateMessage()
        {
            Message = message;
        }
        public override GH_Exposure Exposure
        {
            // Hidden keeps the component off the toolbar; existing definitions still load it
            // through ComponentGuid.
            get { return GH_Exposure.hidden; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxXLAM;
            }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("94812126-6b00-411e-9f46-a01d48682ed7"); }
        }
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            base.Write(writer);
            // Manufacturer is stored with spaces instead of "|", and Read normalizes it the same
            // way. The lookup in SolveInstance restores the "|" form when the raw key is missing.
            writer.SetString("manufacturer", manufacturer.Replace("|", " "));
            writer.SetString("panelName", name);
            return true;
        }
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            manufacturer = reader.GetString("manufacturer").Replace("|", " ");
            name = reader.GetString("panelName");
            return true;
        }
        public class XLAMComponentAttributes : GH_ComponentAttributes
        {
            public XLAMComponentAttributes(GH_XLAMPanel_OBSOLETE_V8p0 cmp)
              : base(cmp)
            {

            }
            /// <summary>
            /// A double-click expires the solution. Because counter is already 1 by then, the new
            /// solve opens the selection dialog.
            /// </summary>
            public override GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e)
            {
                Owner.ExpireSolution(true);
                return GH_ObjectResponse.Handled;
            }
        }
    }
}
