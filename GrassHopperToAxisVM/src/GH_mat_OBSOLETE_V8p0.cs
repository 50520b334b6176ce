/*
 * Lets the user pick an AXISVM material from a catalog tree in a dialog and outputs it. The
 * catalog tree is loaded on a BackgroundWorker under AxCatalogTools.SyncRoot, and the completion
 * handler then re-runs the solve. A counter makes the first solve after loading output the stored
 * material without opening the dialog; every later solve, such as the one caused by a
 * double-click, opens the dialog. The chosen design code and material name are saved with the
 * document and read back on load.
 */
using System;
using System.Text;
using Grasshopper.Kernel;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;

using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
using System.ComponentModel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class GH_mat_OBSOLETE_V8p0 : GH_Component
    {
        /// <summary>
        /// 0 until the first solve after the catalog is loaded; from then on, every solve opens the
        /// dialog.
        /// </summary>
        private int counter = 0;

        public static string globbi = "S 235";
        /// <summary>
        /// Set by the worker once the tree is obtained; until then each solve starts or waits for
        /// the load.
        /// </summary>
        bool loaded = false;

        /// <summary>
        /// Name and design-code key of the current choice; they are also the node keys used to
        /// preselect it in the tree.
        /// </summary>
        string material = "";
        string ndc = "";

        string message;

        /// <summary>
        /// Replaced by the worker with the shared catalog tree.
        /// </summary>
        public System.Windows.Forms.TreeView treeView1 = new System.Windows.Forms.TreeView();

        public BackgroundWorker bw1 = new BackgroundWorker();

        public string Material
        {
            get { return material; }
            set { material = value; }
        }

        public string NDC
        {
            get { return ndc; }
            set { ndc = value; }
        }

        public GH_mat_OBSOLETE_V8p0() : base("AXISVM Material-V8p0", "AxMat", "Component for selecting AXISVM material. Double-click the icon on the left side of the component in order to open the material database.", "AXISVM", "1. Elements")
        {
            message = "-";
            UpdateMessage();
        }


        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The completion handler re-runs the solve once the catalog is available.
            bw1.DoWork += new DoWorkEventHandler(Bw1_DoWork);
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw1_RunWorkerCompleted);
            bw1.WorkerSupportsCancellation = true;
        }

        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ExpireSolution(true);
        }

        private void Bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The lock shares catalog filling with other components; the tree is filled only once
            // and reused after that.
            lock (AxCatalogTools.SyncRoot)
            {
                if (!AxCatalogTools.MaterialTreeViewAndDictFilled)
                    treeView1 = AxCatalogTools.FillMaterialTreeViewAndDict(InstanceGuid);
                else
                    treeView1 = AxCatalogTools.MaterialTreeView;
                loaded = true;
            }
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new MaterialParameter(), "AXISVM Material", "AxMat", "AXISVM Material", GH_ParamAccess.item);
        }

        public override void CreateAttributes()
        {
            m_attributes = new SettingsComponentAttributes(this);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // While loading, only the message is updated and no output is set.
            if (bw1.IsBusy)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                message = "Loading...";
                UpdateMessage();
                return;
            }
            else if (m_attributes.InstanceGuid != new Guid("00000000-0000-0000-0000-000000000000") && !loaded)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                message = "Loading...";
                UpdateMessage();
                bw1.RunWorkerAsync();
                return;
            }

            // First solve after loading: outputs the stored choice, for example one read from a
            // saved file, without opening the dialog.
            if ((counter < 1) && (material != ""))
            {
                DA.SetData(0, new Material(String.Copy(ndc), String.Copy(material)));
                counter++;
                message = String.Copy(material);
                UpdateMessage();
            }
            else if ((counter < 1) && (material == ""))
            {
                counter++;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Material is not chosen.");
                message = "-";
                UpdateMessage();
            }
            else
            {
                Form1 form1 = new Form1(treeView1);

                System.Windows.Forms.DialogResult result;

                if (material != "")
                {
                    // Finds the design-code node first, then the material node under it, to
                    // preselect the stored choice.
                    int idx_c = treeView1.Nodes.IndexOfKey(ndc);
                    int idx_m = treeView1.Nodes[idx_c].Nodes.IndexOfKey(material);
                    form1.SetSelectedNode(idx_c, idx_m);
                }

                result = form1.ShowDialog();

                // Outputs the dialog's material when OK is pressed, or when a choice was already
                // stored even if the dialog was cancelled, and stores its name and code.
                if (((result == System.Windows.Forms.DialogResult.OK) || (material != "")))
                {
                    DA.SetData(0, new Material(form1.mat));

                    material = String.Copy(form1.mat.Value.name);
                    ndc = String.Copy(form1.mat.Value.designCode);

                    message = String.Copy(material);
                    UpdateMessage();
                }
                else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Material is not chosen.");
                    message = "-";
                    UpdateMessage();
                }
            }
        }


        private void UpdateMessage()
        {
            // Shown under the component on the canvas.
            Message = message;
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxMaterials;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("2b7c2be5-a932-46ff-b8de-ca6a338718c1"); }
        }

        /// <summary>
        /// Only the design code and material name are saved; counter is not saved, so after loading
        /// the first solve outputs them without a dialog.
        /// </summary>
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            base.Write(writer);

            writer.SetString("ndc", ndc);
            writer.SetString("material", material);

            return true;
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);

            ndc = reader.GetString("ndc");
            material = reader.GetString("material");

            return true;
        }

        public class SettingsComponentAttributes : GH_ComponentAttributes
        {
            public SettingsComponentAttributes(GH_mat_OBSOLETE_V8p0 cmp) : base(cmp)
            {
            }

            public override GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e)
            {
                // Expiring causes a new solve, which opens the dialog once counter has reached 1
                // and the catalog is loaded.
                Owner.ExpireSolution(true);
                return GH_ObjectResponse.Expire;
            }
        }
    }
}
