/*
 * Lets the user pick a CLT panel from the catalog in a dialog, keeps the choice in the component
 * and saves it with the definition. Catalog loading uses a background worker under
 * AxCatalogTools.SyncRoot and also stores the catalog tree view in treeView1 for the dialog. After
 * loading, the first solve (counter 0) outputs the stored name and manufacturer, or reports that
 * nothing is chosen, without opening a dialog. Every later solve opens FormXLAM preselected on the
 * stored panel; a double-click triggers such a solve by expiring the solution. Write and Read
 * store the manufacturer with '|' turned into spaces.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System.Windows.Forms;
using AxisVM;
using System.Drawing;
using System.Windows;
using System.Runtime.CompilerServices;

namespace GrassHopperToAxisVM
{
    public class GH_XLAMPanel : GH_Component
    {
        /// <summary>
        /// Counts solves that finished without a dialog. It only grows, so once it reaches 1 every
        /// solve opens the dialog.
        /// </summary>
        private int counter = 0;
        private bool loaded = false;

        private string name = "";
        public string PanelName
        {
            get { return name; }
            set { name = value; }
        }

        private string manufacturer = "";
        public string Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value; }
        }
        /// <summary>
        /// Holds the text shown under the component; UpdateMessage copies it to Message.
        /// </summary>
        private string message;

        public TreeView treeView1 = new TreeView();
        public System.ComponentModel.BackgroundWorker bw1 = new System.ComponentModel.BackgroundWorker();



        public GH_XLAMPanel()
           : base("AXISVM CLT Panel", "AxCLT", "Component for selecting AXISVM CLT panel. Double-click the icon on the left side of the component in order to open the CLT panel database.", "AXISVM", "1. Elements")
        {
            // Starts as "-", meaning no panel is chosen.
            message = "-";
            UpdateMessage();
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            
            bw1.DoWork += new System.ComponentModel.DoWorkEventHandler(bw1_DoWork);
            bw1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bw1_RunWorkerCompleted);
            bw1.WorkerSupportsCancellation = true;
        }

        private void bw1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            ExpireSolution(true);
        }

        private void bw1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            lock (AxCatalogTools.SyncRoot)
            {
                // A fresh fill returns the tree. If the catalog is already filled, or the API
                // check stops the fill, the existing XLAMTreeView is used instead.
                if (!AxCatalogTools.XLAMTreeViewAndDictFilled && !CheckAPIVersion.ToCloseAtAPIMismatch())
                    treeView1 = AxCatalogTools.FillXLAMTreeViewAndDict(this.InstanceGuid);
                else treeView1 = AxCatalogTools.XLAMTreeView;

                // Set even when no fill happened, so the next solve moves past the loading
                // branches.
                loaded = true;
            }

        }


        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxXLAMPanelParameter(), "AXISVM CLT Panel", "AxCLT", "AXISVM CLT Panel", GH_ParamAccess.item);
        }

    public override void CreateAttributes()
        {
            m_attributes = new XLAMComponentAttributes(this);
        }

        public class XLAMComponentAttributes : GH_ComponentAttributes
        {
            public XLAMComponentAttributes(GH_XLAMPanel cmp) : base(cmp) { }
            public override Grasshopper.GUI.Canvas.GH_ObjectResponse RespondToMouseDoubleClick(Grasshopper.GUI.Canvas.GH_Canvas sender, Grasshopper.GUI.GH_CanvasMouseEvent e)
            {

                // A double-click only forces a new solve. That solve opens the dialog once counter
                // has reached 1.
                Owner.ExpireSolution(true);
                return Grasshopper.GUI.Canvas.GH_ObjectResponse.Handled;
            }
        }




        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (bw1.IsBusy)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AXISVM Catalog is loading...");
                message = "Loading...";
                UpdateMessage();
            }

            else if (this.Attributes.InstanceGuid != Guid.Empty && !loaded)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AXISVM Catalog is loading...");
                message = "Loading...";
                UpdateMessage();
                bw1.RunWorkerAsync();
            }
            else if (counter < 1 && name != "")
            {              
                // string.Copy gives the panel its own string instances, separate from the
                // component's fields.
                DA.SetData(0, new AxXLAMPanel(string.Copy(manufacturer), string.Copy(name)));             
                counter++;
                message = string.Copy(name);
                UpdateMessage();
            }
            else if (counter < 1 && name == "")
            {
                counter++;
                // An empty dictionary means the catalog was not filled. Otherwise the catalog
                // exists and the user has simply not chosen a panel yet.
                if (AxCatalogTools.xlamNameDict.Count == 0)AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Catalog not loaded.");
                else AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "CLT panel is not chosen.");
                message = "-";
                UpdateMessage();
            }
            else
            {
                // Creating the form can throw. The error is reported and the solve ends with no
                // output.
                FormXLAM initiateForm;
                try
                {
                    initiateForm = new FormXLAM(treeView1);
                }
                catch (Exception)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Form can not be loaded. Component may have no access to the catalog. Check API type library settings.");
                    return;
                }

                DialogResult dr;
                if (name != "")
                {
                    // Looks up the manufacturer node by key. If that fails, it retries with the
                    // other separator form, '|' to space or space to '|', depending on the API
                    // check. A nodeInd of -1 leaves the dialog without a preselection.
                    int nodeInd = treeView1.Nodes.IndexOfKey(manufacturer);
                    if (nodeInd < 0)
                    {
                        if (!CheckAPIVersion.ToCloseAtAPIMismatch())
                            nodeInd = treeView1.Nodes.IndexOfKey(manufacturer.Replace("|", " "));
                        else
                            nodeInd = treeView1.Nodes.IndexOfKey(manufacturer.Replace(" ", "|"));
                    }
                    if (nodeInd >= 0)
                    {
                        // tableInd is -1 when the name is not under that manufacturer node; it is
                        // passed on unchanged.
                        int tableInd = treeView1.Nodes[nodeInd].Nodes.IndexOfKey(name);
                        initiateForm.SetSelectedNode(nodeInd, tableInd);
                    }
                }

                dr = initiateForm.ShowDialog();

                // With a stored name, the output is taken from the form's xlamPanel even when the
                // dialog is not confirmed with OK. Only a first-time cancel reports that no panel
                // is chosen.
                if (dr == DialogResult.OK || name != "")
                {                 
                    DA.SetData(0, new AxXLAMPanel(initiateForm.xlamPanel));
                    name = string.Copy(initiateForm.xlamPanel.Value.name);
                    manufacturer = string.Copy(initiateForm.xlamPanel.Value.manufacturer);
                    message = string.Copy(name);
                    UpdateMessage();
                }
                else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "CLT panel is not chosen.");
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
            get { return GH_Exposure.primary; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resource1.ic_AxXLAM; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("925b6ee5-4cb9-4597-9327-e49c2ccbf9d7"); }
        }
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {


            base.Write(writer);

            // Saves the space-separated form; Read applies the same replacement, so the field uses
            // spaces after a load.
            writer.SetString("manufacturer", manufacturer.Replace("|", " "));

            writer.SetString("panelName", name);


            return true;
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {


            base.Read(reader);

            // Read mirrors Write's keys, so the two must keep the same names for saved files to
            // load.
            manufacturer = reader.GetString("manufacturer").Replace("|", " ");


            name = reader.GetString("panelName");


            return true;
        }


    }
}
