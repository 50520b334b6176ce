/*
 * Lets the user pick a catalog cross-section in a dialog and outputs it as a CrossSection. The
 * choice is remembered as three strings (csShape, tableFileName, csName), which Write and Read
 * store in the document. The first solve starts bw1 to load the shared cross-section tree, and the
 * completed handler runs the solve again. The counter then splits the behaviour. The first solve
 * after loading rebuilds the output from the stored strings without a dialog. Every later solve,
 * such as one caused by a double-click on the component, opens Form2 with the stored selection
 * highlighted.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Rhino.Geometry;
using System.Linq;
using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.Drawing;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Grasshopper.Kernel.Attributes;
using System.Data;
using rd = Rhino.Display;
using Rhino.UI;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using rg = Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_sec_OBSOLETE_V6p2 : GH_Component
    {
        /// <summary>
        /// Counts the solves handled after loading; only the first one uses the stored selection
        /// without a dialog. It is not written by Write, so a new instance starts at zero.
        /// </summary>
        int counter = 0;
        bool loaded = false;

        public BackgroundWorker bw1 = new BackgroundWorker();

        // Declare a TreeView control
        public TreeView treeView1 = new TreeView();

        public string crs = null;

        public string CSShape
        {
            get { return csShape; }
            set { csShape = value; }
        }

        public string TableFileName
        {
            get { return tableFileName; }
            set { tableFileName = value; }
        }

        public string CSName
        {
            get { return csName; }
            set { csName = value; }
        }

        /// <summary>
        /// Key of the shape node in treeView1, also parsed as an ECrossSectionShapeEx name.
        /// </summary>
        string csShape = "";
        /// <summary>
        /// Key of the table node under the shape node, also used to find the table ID in
        /// csNameDict.
        /// </summary>
        string tableFileName = "";
        string csName = "";

        public GH_sec_OBSOLETE_V6p2()
          : base("AXISVM Cross-Section-V6p2", "AxCS", "Component for selecting cross-section. Double-click the icon on the left side of the component in order to open the AXISVM Cross-Section Library.", "AXISVM", "1. Elements")
        {
        }

        // On 'Start'
        private void Bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (AxCatalogTools.SyncRoot)
            {
                // The catalog tree is built only once; a later component reuses
                // AxCatalogTools.CSTreeView under the same lock.
                if (!AxCatalogTools.CSTreeViewAndDictFilled) treeView1 = AxCatalogTools.FillCSTreeViewAndDict(this.InstanceGuid);
                else treeView1 = AxCatalogTools.CSTreeView;

                loaded = true;
            }
        }

        // On 'Finished'
        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Update UI AFTER thread is done
            this.ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The handlers are attached here, before any solve can start the worker; this
            // component registers no inputs.
            this.bw1.DoWork += new DoWorkEventHandler(this.Bw1_DoWork);
            this.bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Bw1_RunWorkerCompleted);
            this.bw1.WorkerSupportsCancellation = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new CrossSectionParameter(), "AXISVM Cross-Section", "AxCS", "AXISVM Cross-Section", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (bw1.IsBusy)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                // already BW1 loading, do nothing
                return;
            }
            else if (base.Attributes.InstanceGuid != new Guid("00000000-0000-0000-0000-000000000000") && loaded == false)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                bw1.RunWorkerAsync();
                return;
            }

            // First solve with a stored choice, for example after opening a saved document: the
            // CrossSection is rebuilt from the stored strings.
            if (counter < 1 && csName != "")
            {
                CrossSection GHCScore = new CrossSection(String.Copy(csShape), String.Copy(tableFileName), String.Copy(csName));

                if (!(AxCatalogTools.axApp is null))
                {
                    AxisVM.AxisVMCrossSection value = null;
                    // The shape and table strings are node keys; the Text of the table node is the
                    // table name that the catalog query needs.
                    String tableName = treeView1.Nodes[csShape].Nodes[tableFileName].Text;
                    ECrossSectionShapeEx invertible_nodeKey = (ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), csShape);
                    var res = AxCatalogTools.axApp.Catalog.GetCrossSectionEx(invertible_nodeKey, tableName, csName, ref value);

                    // Catalog data is copied only when GetCrossSectionEx returns a positive
                    // result; otherwise the output carries just the three strings.
                    if (res > 0)
                    {
                        GHCScore.Value.FillParamsFromDatabase(invertible_nodeKey, value);
                        GHCScore.Value.GetCSPolygonsFromDatabase(value);
                    }
                }

                DA.SetData(0, GHCScore);

                // Incremented so that the next solve opens the dialog instead.
                counter++;
                return;
            }
            else if (counter < 1 && csName == "")
            {
                counter++;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Cross-section is not chosen.");
                return;
            }
            else
            {
                // Builds the dialog over the shared tree; when a choice is stored, the block below
                // finds the three indices to preselect.
                Form2 form = new Form2(treeView1);

                if (csName != "")
                {
                    Enum.TryParse(csShape, out ECrossSectionShapeEx nodeKey);
                    int tvNodesIndx = treeView1.Nodes.IndexOfKey(nodeKey.ToString());
                    int nodeKeyIndx = treeView1.Nodes[tvNodesIndx].Nodes.IndexOfKey(tableFileName);
                    // The catalog object is needed below to read the table contents, so the
                    // application is started when it is missing.
                    if (AxCatalogTools.axApp is null) AxCatalogTools.StartAxApp();

                    // csNameDict lists the tables that contain a section with this name; Find
                    // picks the one from the stored table file to get its tableID.
                    List<CSTableData> tableDataList = AxCatalogTools.csNameDict[csName];
                    var tableID = tableDataList.Find(x => x.tableFileName == tableFileName).tableID;

                    var cat = AxCatalogTools.axApp.Catalog;
                    AxisVM.AxisVMCrossSectionTables allTables;
                    cat.GetAllTables(out allTables);
                    AxisVM.AxisVMCrossSectionTable cst;
                    cat.GetTableCrossSections(tableID, out cst);
                    
                    int csIndex = 0;

                    // Catalog names are read with 1-based indices, while csIndex is 0-based: a
                    // name found at catalog position 3 gives csIndex 2. If the name is not found,
                    // csIndex stays 0.
                    for (int i = 0; i < cst.Count; i++)
                    {
                        if (cst.get_CrossSectionName(i + 1) == csName)
                        {
                            csIndex = i;
                            break;
                        }
                    }

                    form.SetSelectedNode(tvNodesIndx, nodeKeyIndx, csIndex);
                }

                var res = form.ShowDialog();

                // Only an OK result sets the output and overwrites the stored strings; cancelling
                // leaves the previous choice in place for Write.
                if (res == DialogResult.OK)
                {
                    DA.SetData(0, new CrossSection(form.crs));

                    // Copies of the form's values are kept so that later preselection and Write
                    // use this selection.
                    csName = String.Copy(form.crs.Value.csName);
                    tableFileName = String.Copy(form.crs.Value.tableFileName);
                    csShape = String.Copy(form.crs.Value.csShape);
                }
                else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Cross-section is not chosen.");
                    return;
                }
            }
        }

        // GUI - component appearance

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }  // hidden comp
        }

        /// <summary>
        /// Replaces the default attributes so that a double-click only expires the solution, which
        /// reaches the dialog branch of SolveInstance once counter is at least 1.
        /// </summary>
        public class SettingsComponentAttributes : GH_ComponentAttributes
        {
            public SettingsComponentAttributes(GH_sec_OBSOLETE_V6p2 cmp) : base(cmp)
            {
            }

            public override GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e)
            {
                Owner.ExpireSolution(true);

                return GH_ObjectResponse.Handled;
            }
        }

        public override void CreateAttributes()
        {
            Attributes = new SettingsComponentAttributes(this);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxCrossSections;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("c441b969-eefc-49e8-aebc-ed10d0b53e7e"); }
        }

        /// <summary>
        /// Stores the three selection strings next to the base data; Read restores them under the
        /// same keys, so the keys in both methods must match.
        /// </summary>
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            base.Write(writer);
            
            // Add the customized data to the archive
            writer.SetString("csShape", csShape);
            writer.SetString("tableFileName", tableFileName);
            writer.SetString("csName", csName);

            return true;
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);

            // Retrieve the customized data from the archive
            csShape = reader.GetString("csShape");
            tableFileName = reader.GetString("tableFileName");
            csName = reader.GetString("csName");

            return true;
        }
    }
}
