/*
 * Keeps a persistent cross-section selection (shape, table file name and names), chosen in a
 * dialog, and rebuilds catalog-filled cross-section outputs from it. The first solve starts a
 * background worker that loads the shared catalog tree and dictionary, and its completion expires
 * the solution. The next solve, with counter still 0, rebuilds the stored selection without a
 * dialog, for example after Read restored it. Every later solve, such as one triggered by a
 * double-click, opens the selection dialog with the current selection preselected. On OK the
 * dialog's result replaces the stored selection. The component message shows the first name and
 * how many names follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Text;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using AxisVM;

using System.Windows.Forms;


using GH_IO.GH_XML.Serialization;

using System.ComponentModel;
using GH_IO.Serialization;



namespace GrassHopperToAxisVM
{
    public class GH_sec_OBSOLETE_V8p0 : GH_Component
    {
        /// <summary>
        /// Text shown under the component through UpdateMessage: "-" when nothing is selected and
        /// "Loading..." while the catalog loads.
        /// </summary>
        private string message;

        /// <summary>
        /// Counts first passes. At 0 the stored selection is rebuilt without a dialog; once it is
        /// incremented, later solves reach the dialog branch.
        /// </summary>
        private int counter = 0;
        /// <summary>
        /// Set by the worker once treeView1 holds the catalog tree, which ends the loading branch.
        /// </summary>
        private bool loaded = false;

        #region INPUT-OUTPUT
        /// <summary>
        /// Catalog shape name of the selection. It must parse as ECrossSectionShapeEx and also keys
        /// the top level of treeView1.
        /// </summary>
        private string csShape = "";
        public string CSShape
        {
            get { return csShape; }
            set { csShape = value; }
        }

        /// <summary>
        /// Table file name of the selection. SolveInstance normalises it to upper case without the
        /// .SEC extension.
        /// </summary>
        private string tableFileName = "";
        public string TableFileName
        {
            get { return tableFileName; }
            set { tableFileName = value; }
        }

        /// <summary>
        /// Names of the selected cross-sections. All are looked up in the single table given by
        /// tableFileName, and the first name keys csNameDict.
        /// </summary>
        private List<string> csName = new List<string>();
        public List<string> CSName
        {
            get { return csName; }
            set { csName = value; }
        }

        #endregion


        public BackgroundWorker bw1 = new BackgroundWorker();
        /// <summary>
        /// Catalog tree handed to the selection dialog. The worker replaces it with the shared
        /// tree.
        /// </summary>
        public TreeView treeView1 = new TreeView();

        private bool tableFileNameToUpperApplied = false;


        public GH_sec_OBSOLETE_V8p0()
            : base("AXISVM Cross-Section-V8p0", "AxCS", "Component for selecting cross-section(s). Double-click the icon on the left side of the component in order to open the AXISVM Cross-Section Library.", "AXISVM", "1. Elements")
        {
            message = "-";
            UpdateMessage();
        }

        private void Bw1_DoWork(object sender, DoWorkEventArgs e)
        {

            lock (AxCatalogTools.SyncRoot)
            {
                // Under the shared lock, this either fills the shared tree and dictionary or
                // reuses the already filled shared tree, so concurrent components fill them once.
                if (!AxCatalogTools.CSTreeViewAndDictFilled)
                    treeView1 = AxCatalogTools.FillCSTreeViewAndDict(InstanceGuid);
                else
                    treeView1 = AxCatalogTools.CSTreeView;
                loaded = true;
            }
        }

        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ExpireSolution(true);
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The component declares no inputs, so this override only wires up the worker
            // handlers.
            bw1.DoWork += new DoWorkEventHandler(Bw1_DoWork);
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw1_RunWorkerCompleted);
            bw1.WorkerSupportsCancellation = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new CrossSectionParameter(), "AXISVM Cross-Section", "AxCS", "AXISVM Cross-Section", GH_ParamAccess.list);
        }

        public class SettingsComponentAttributes : GH_ComponentAttributes
        {
            public SettingsComponentAttributes(GH_sec_OBSOLETE_V8p0 cmp) : base(cmp) { }

            /// <summary>
            /// A double-click only expires the solution. Because counter has passed 0 after the
            /// first pass, the resulting solve opens the selection dialog.
            /// </summary>
            public override GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e)
            {
                this.Owner.ExpireSolution(true);
                return GH_ObjectResponse.Handled;
            }

        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {

            // Normalises a stored table name: for example, "hea.sec" becomes "HEA.SEC" and then
            // "HEA". Any name containing ".SEC" loses its last four characters.
            if (tableFileName != null && tableFileName != "" && !tableFileNameToUpperApplied)
            {
                tableFileName = tableFileName.ToUpper();
                tableFileName = tableFileName.Contains(".SEC") ? tableFileName.Substring(0, (tableFileName.Length - 4)) : tableFileName;
            }


            if (bw1.IsBusy)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                message = "Loading...";
                UpdateMessage();
            }
            else if (InstanceGuid != new Guid("00000000-0000-0000-0000-000000000000") && !loaded)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                message = "Loading...";
                UpdateMessage();
                bw1.RunWorkerAsync();
            }
            else if (counter < 1 && csName.Count > 0)
            {
                List<CrossSection> outputCrs = new List<CrossSection>();
                message = "-";


                // Without an AxisVM application object the output list stays empty, but counter
                // still advances.
                if (AxCatalogTools.axApp != null)
                {


                    // Catalog object
                    AxisVMCatalog catalog = AxCatalogTools.axApp.Catalog;

                    // Get the cross-section table node from the TreeView
                    try
                    {
                        string selectedPath = treeView1.Nodes[csShape].Nodes[tableFileName].Text;
                    }
                    catch (Exception)
                    {
                    }

                    // The stored shape must be a valid enum name, because Enum.Parse throws
                    // otherwise.
                    ECrossSectionShapeEx fType = (ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), (csShape));


                    // look up the names of the cs table
                    List<CSTableData> tableData = AxCatalogTools.csNameDict[csName[0].ToString()];

                    // the corresponding TableID for the given FileName
                    int tableID = tableData.Find(x => x.tableFileName == tableFileName).tableID;
                    // If the file-name lookup gives table ID 0 and the first name belongs to
                    // exactly one table, that table and its file name are adopted. The remark
                    // warns that the choice rests on the name alone.
                    if (tableID == 0 && tableData.Count == 1)
                    {
                        tableID = tableData[0].tableID;
                        tableFileName = tableData[0].tableFileName;
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Serialization could be performed based on cross-section name(s) only. \nDouble-check, whether the correct cross-section table is selected.");
                    }


                    AxisVM.AxisVMCrossSectionTables tables;
                    catalog.GetAllTables(out tables);

                    AxisVM.AxisVMCrossSectionTable csTable;

                    // get the cross-section names of the current table
                    catalog.GetTableCrossSections(tableID, out csTable);

                    // check serialization failure
                    if (csTable == null || csTable.Count == 0)
                    {
                        // An empty or missing table means the stored selection cannot be resolved.
                        // The error lists the stored shape, table and names, and nothing is
                        // output.
                        string failedCS_Str = Converter.GetStoredCSString(csShape, tableFileName, csName);

                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Serialization of following cross-sections failed: " + failedCS_Str + " \nPlace a new CS component on the canvas and re-select the cross-sections.");
                        return;
                    }
                    
                    List<string> csNamesInTable = new List<string>();
                    // Catalog table indexing is 1-based, so names are read from 1 to Count into a
                    // 0-based list.
                    for (int i = 1; i <= csTable.Count; i++)
                        csNamesInTable.Add(csTable.get_CrossSectionName(i));

                    // output the CS(s)
                    for (int i = 0; i < csName.Count; i++)
                    {

                        CrossSection Crs = new CrossSection(string.Copy(csShape), string.Copy(tableFileName), string.Copy(csName[i]));

                        RTableCrossSectionID tableCSID = new RTableCrossSectionID();
                        tableCSID.TableID = tableID;
                        // Converts the 0-based list position to the 1-based catalog ID: position 2
                        // becomes ID 3, and a name missing from the table gives -1 + 1 = 0.
                        tableCSID.CrossSectionID = csNamesInTable.FindIndex(x => x == (csName[i])) + 1;
                        AxisVMCrossSection axisCS_Data = null;

                        int ret = catalog.GetCrossSection_V154(tableCSID, ref axisCS_Data);

                        // Parameters and polygons are filled only when the catalog call returns a
                        // positive value. Otherwise the cross-section is still output, carrying
                        // only its names.
                        if (ret > 0)
                        {
                            Crs.Value.FillParamsFromDatabase(fType, axisCS_Data);
                            Crs.Value.GetCSPolygonsFromDatabase(axisCS_Data);
                        }

                        outputCrs.Add(Crs);
                    }

                    // For example, three sections starting with "HEA 100" give the message "HEA
                    // 100 + 2 more"; a single section shows just its name.
                    if (outputCrs.Count > 0)
                        message = outputCrs.Count>1? string.Format("{0} + {1} more", string.Copy(outputCrs[0].Value.csName), (outputCrs.Count - 1)) : string.Copy(outputCrs[0].Value.csName);
                }

                UpdateMessage();
                DA.SetDataList(0, outputCrs);
                counter++;
            }
            else if (counter < 1 && csName.Count == 0)
            {
                // With no stored names the first pass only warns. Counter still advances, so the
                // next solve opens the dialog.
                counter++;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Cross-section is not chosen.");
                message = "-";
                UpdateMessage();
            }
            else
            {
                // Dialog branch: the form is built on the catalog tree and, if a selection exists,
                // opens with that selection preselected.
                FormCSList frm = new FormCSList(treeView1);
                if (csName.Count > 0)
                {
                    ECrossSectionShapeEx fType;
                    Enum.TryParse(csShape, out fType);

                    // The tree positions of the stored shape and table, plus the 0-based positions
                    // of the stored names in that table, let the form highlight the current
                    // selection.
                    int treeNode_TypeIndex = treeView1.Nodes.IndexOfKey(fType.ToString());
                    int treeNode_IndexInType = treeView1.Nodes[treeNode_TypeIndex].Nodes.IndexOfKey(tableFileName);

                    // AxisVM is started on demand here, because reading the table's names needs
                    // its catalog.
                    if (AxCatalogTools.axApp == null)
                        AxCatalogTools.StartAxApp();


                    List<CSTableData> tableData = AxCatalogTools.csNameDict[csName[0]];

                    // the corresponding TableID for the given FileName
                    int tableID = tableData.Find(x => x.tableFileName == tableFileName).tableID;

                    AxisVMCatalog catalog = AxCatalogTools.axApp.Catalog;
                    AxisVM.AxisVMCrossSectionTables tables;
                    catalog.GetAllTables(out tables);

                    // get the cross-section names of the current table
                    AxisVM.AxisVMCrossSectionTable csTable;
                    // As in the first-pass branch, tableID is already the catalog table Id.
                    catalog.GetTableCrossSections(tableID, out csTable);

                    List<int> csIndicesInTable = new List<int>();
                    // The loop runs 0-based to produce the form's indices, while the catalog call
                    // takes i + 1.
                    for (int i = 0; i < csTable.Count; i++)
                    {
                        string csNameInTable = csTable.get_CrossSectionName(i + 1);
                        if (csName.Contains(csNameInTable))
                        {
                            csIndicesInTable.Add(i);
                        }
                    }

                    frm.SetSelectedNode(treeNode_TypeIndex, treeNode_IndexInType, csIndicesInTable);
                }
                DialogResult res = frm.ShowDialog();

                // On OK the stored names are cleared and rebuilt from the dialog's list. Shape and
                // table file name are taken from its first item.
                if (res == DialogResult.OK)
                {
                    csName.Clear();
                    message = "-";
                    List<CrossSection> outputCrs = new List<CrossSection>();
                    if (frm.crsList.Count > 0)
                    {
                        tableFileName = string.Copy(frm.crsList[0].Value.tableFileName);
                        csShape = string.Copy(frm.crsList[0].Value.csShape);

                        ECrossSectionShapeEx fType = (ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), (csShape));


                        List<CSTableData> tableData = AxCatalogTools.csNameDict[frm.crsList[0].Value.csName];
                        int tableID = tableData.Find(x => x.tableFileName == tableFileName).tableID;


                        // Each dialog item is copied into the output and its name is recorded, so
                        // Write persists the new selection.
                        for (int i = 0; i < frm.crsList.Count; i++)
                        {
                            outputCrs.Add(new CrossSection(frm.crsList[i]));
                            string csName_i = frm.crsList[i].Value.csName;
                            csName.Add(string.Copy(csName_i));
                        }
                        message = outputCrs.Count>1 ? string.Format("{0} + {1} more", string.Copy(outputCrs[0].Value.csName), (outputCrs.Count - 1)) : string.Copy(outputCrs[0].Value.csName);
                    }
                    UpdateMessage();
                    DA.SetDataList(0, outputCrs);
                }
                else
                {
                    // Cancelling leaves the stored selection unchanged but outputs nothing for
                    // this solve.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Cross-section is not chosen.");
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
            get { return GH_Exposure.hidden; }
        }

        public override void CreateAttributes()
        {
            Attributes = new SettingsComponentAttributes(this);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ic_AxCrossSections;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("67fc0a9f-c693-42f8-ad5f-2a3e81d75f1b"); }
        }

        /// <summary>
        /// Saves the selection under csShape, tableFileName, csCount and one csName_i key per name,
        /// which Read reads back in the same order.
        /// </summary>
        public override bool Write(GH_IWriter writer)
        {
            base.Write(writer);


            writer.SetString("csShape", csShape);
            writer.SetString("tableFileName", tableFileName);

            writer.SetInt32("csCount", csName.Count);
            for (int i = 0; i < csName.Count; i++)
            {
                writer.SetString(string.Format("csName_{0}", i), csName[i]);
            }


            return true;
        }
        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);

            csShape = reader.GetString("csShape");
            tableFileName = reader.GetString("tableFileName");


            int count = reader.GetInt32("csCount");
            for (int i = 0; i < count; i++)
            {
                // Names are appended in their saved order. On the next solve counter is 0, so they
                // are rebuilt without the dialog.
                csName.Add(reader.GetString(string.Format("csName_{0}", i)));

            }

            return true;
        }
    }
}
