/*
 * Lets the user pick a cross-section from the AxisVM catalog through a dialog and outputs it; the
 * component takes no inputs. A background worker fills treeView1 with catalog tables grouped by
 * shape and, when done, expires the solution. SolveInstance then steps through loaded, counter and
 * csName. The first solve starts the worker, the next emits the stored selection or warns, and
 * later ones open the dialog pre-selected on the stored choice. Write saves the chosen shape,
 * table and name and Read restores them, so a reopened file emits its choice without the dialog.
 */
using System;
using Grasshopper.Kernel;
using GrassHopperToAxisVM;
using System.Drawing;
using System.Windows.Forms;
using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.ComponentModel;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Grasshopper.Kernel.Attributes;

namespace GrassHopperToAxisVM
{
    public class GH_sec_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// Stays 0 until the first solve after loading, which emits the stored selection or warns.
        /// Once it is 1, solves go to the dialog branch.
        /// </summary>
        private int counter = 0;

        /// <summary>
        /// Set when the worker is started and never reset, so the worker starts at most once per
        /// component instance.
        /// </summary>
        private bool loaded = false;
        private string csShape = "";
        private int tableID = 0;
        private string tablePrgName = "";
        private string csName = "";
        private string tableFileName = "";

        public string CSShape
        {
            get => csShape;
            
        }

        public int TableID
        {
            get => tableID;
            
        }

        public string TablePrgName
        {
            get => tablePrgName;
            
        }

        public string CSName
        {
            get => csName;
        }

        public string TableFileName
        {
            get => tableFileName;
        }


        /// <summary>
        /// Runs Bw1_DoWork in the background; RegisterInputParams attaches its handlers.
        /// </summary>
        public BackgroundWorker bw1 = new BackgroundWorker();

        /// <summary>
        /// Holds one node per shape, keyed by the shape name, with one child per table keyed by its
        /// id and carrying the table's file name as tooltip. The dialog and the pre-selection
        /// lookup both read it.
        /// </summary>
        public TreeView treeView1 = new TreeView();

        public string crs = null;

        public GH_sec_OBSOLETE_V5p0() : base("AXISVM Cross-Section_V5p0", "AxCS",
            "Component for selecting cross-section. Double-click the icon on the left side of the component in order to open the AXISVM Cross-Section Library." , "AXISVM",
            "Elements")
        {
        }

        private void Bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Exceptions are swallowed, so a failure leaves the tree partly filled and
            // RunWorkerCompleted still fires.
            try
            {
                // The AxisVM application handle is static and shared, so it is started only if no
                // earlier call did.
                if (AxCatalogTools_OBSOLETE_V5p0.axApp == null)
                    AxCatalogTools_OBSOLETE_V5p0.StartAxApp();
                AxisVMCatalog Cat = AxCatalogTools_OBSOLETE_V5p0.axApp.Catalog;
                AxisVMCrossSectionTables tables;
                Cat.GetAllTables(out tables);
               

                if (tables == null) return;
                // The catalog table collection is indexed from 1 to Count.
                for (int i = 1; i <= tables.Count; i++)
                {
                    int id = tables[i].Id;
                    ECrossSectionShapeEx shape = tables[i].CrossSectionShape;
                    string shapeWoPrefix = CamelCaseStringTools.GetWordWithoutPrefix(shape);
                    string name = tables.get_PrgTableName(i);
                    string fileName = tables.get_FileName(i);
                    CSTableData_OBSOLETE_V5p0 tableData = new CSTableData_OBSOLETE_V5p0
                    {
                        tableID = id, tablePrgName = name, csShape = shape.ToString(),
                        csShapeWoPrefix = shapeWoPrefix
                    };

                    //Table data to Tree
                    string parentKey = shape.ToString();
                    string childKey = id.ToString();
                    // The first table of a shape creates its parent node, and later tables of that
                    // shape are added under it. Two tables of one shape therefore give one parent
                    // with two children.
                    if (treeView1.Nodes.Count == 0 || !treeView1.Nodes.ContainsKey(parentKey))
                    {
                        TreeNode parentNode = treeView1.Nodes.Add(parentKey, shapeWoPrefix + "-Shape");
                        TreeNode childNode = parentNode.Nodes.Add(childKey, name);
                        childNode.ToolTipText = fileName;
                    }
                    else
                    {
                        int parentNodeIndex = treeView1.Nodes.IndexOfKey(parentKey);
                        TreeNode childNode = treeView1.Nodes[parentNodeIndex].Nodes.Add(childKey, name);
                        childNode.ToolTipText = fileName;

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-solving after the worker finishes skips the loading branch, since loaded is
            // already true.
            this.ExpireSolution(true);
        }

        /// <summary>
        /// No inputs are registered; the method only wires the worker's events, so they are
        /// attached before any solve.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            bw1.DoWork += new DoWorkEventHandler(Bw1_DoWork);
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw1_RunWorkerCompleted);
            bw1.WorkerSupportsCancellation = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new CrossSectionParameter_OBSOLETE_V5p0(), "AXISVM Cross-Section", "AxCS",
                "AXISVM Cross-Section", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // While the catalog loads, solves return at once and leave the output empty.
            if(bw1.IsBusy)
                return;

            // An instance without an id does not start the worker.
            if (Attributes.InstanceGuid != Guid.Empty && !loaded)
            {
                bw1.RunWorkerAsync();
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                loaded = true;
            }
            else if (counter < 1 && csName != "")
            {
                // Emits the stored selection, then finds tableFileName by matching the program
                // table name. If the catalog returns no tables, the return skips counter++, so the
                // next solve repeats this branch.
                DA.SetData(0, new CrossSection_OBSOLETE_V5p0(string.Copy(csShape),  tableID, string.Copy(tablePrgName),string.Copy(csName)));
                AxisVMCatalog Cat = AxCatalogTools_OBSOLETE_V5p0.axApp.Catalog;
                AxisVMCrossSectionTables tables;
                Cat.GetAllTables(out tables);
                if (tables == null) return;
                for (int i = 1; i <= tables.Count; i++)
                {
                    if (tables.get_PrgTableName(i) != tablePrgName)
                        continue;
                    tableFileName = tables.get_FileName(i);
                    break;
                }
                counter++;
            }
            else if(counter < 1 && csName == "")
            {
                // With nothing stored the component only warns and advances counter, so the next
                // solve opens the dialog.
                counter ++;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Cross-section is not chosen.");
            }
            else
            {
                // Once counter is 1 and the worker has been started, every solve lands here. This
                // is how a double-click, through ExpireSolution, opens the dialog.
                Form2_OBSOLETE_V5p0 Form2 = new Form2_OBSOLETE_V5p0(treeView1);
                var tableFileName = "";

                if (csName != "")
                {
                    // The stored selection is located in the tree first by shape key, then by
                    // table id, and in the table by name, so the dialog opens on it.
                    Enum.TryParse(csShape, out ECrossSectionShapeEx crossSectionShape);
                    var indexOfCsFirst = (treeView1.Nodes).IndexOfKey(crossSectionShape.ToString());
                    var indexOfCsSecond = (treeView1.Nodes[indexOfCsFirst]).Nodes.IndexOfKey(tableID.ToString());
                    
                    if (AxCatalogTools_OBSOLETE_V5p0.axApp == null)
                        AxCatalogTools_OBSOLETE_V5p0.StartAxApp();
                    AxisVMCatalog Cat = AxCatalogTools_OBSOLETE_V5p0.axApp.Catalog;
                    AxisVMCrossSectionTables tables;
                    Cat.GetAllTables(out tables);
                    AxisVMCrossSectionTable table;
                    Cat.GetTableCrossSections(System.Convert.ToInt32(tableID), out table);

                    // Names are read 1-based but the match is stored 0-based. When no name
                    // matches, the first item (index 0) is used.
                    var tableItemIndex = 0;
                    for (var i = 0; i < table.Count; i++)
                    {
                        if (table.get_CrossSectionName(i + 1) != csName)
                            continue;
                        tableItemIndex = i;
                        break;
                    }

                    Form2.SetSelectedNode(indexOfCsFirst, indexOfCsSecond, tableItemIndex);
                    tableFileName = (treeView1.Nodes[indexOfCsFirst]).Nodes[indexOfCsSecond].ToolTipText;
                }

                DialogResult result = Form2.ShowDialog();
                // Only OK outputs and stores the new selection. Cancel warns and leaves the output
                // unset and the fields unchanged.
                if (result == DialogResult.OK)
                {
                    DA.SetData(0, new CrossSection_OBSOLETE_V5p0(Form2.crs));
                    csName = string.Copy(Form2.crs.Value.csName);
                    tableID = Form2.crs.Value.tableID;
                    tablePrgName = string.Copy(Form2.crs.Value.tablePrgName);
                    csShape = string.Copy(Form2.crs.Value.csShape);
                    this.tableFileName = tableFileName;

                }
                else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Cross-section is not chosen.");

                }
            }
        }

        public override GH_Exposure Exposure => 
            GH_Exposure.hidden;

        public override void CreateAttributes()
        {
            Attributes = new SettingsComponentAttributes(this);
        }

        protected override Bitmap Icon => Resource1.ic_AxCrossSections;

        public override Guid ComponentGuid => new Guid("66269435-08e9-4e05-bc95-c58451408d0d");

        /// <summary>
        /// Only the selection fields are saved, so counter and loaded start afresh in a reopened
        /// file.
        /// </summary>
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            base.Write(writer);
            writer.SetString("csShape", csShape);
            writer.SetInt32("tableID", tableID);
            writer.SetString("tablePrgName", tablePrgName);
            writer.SetString("tableFileName",tableFileName);
            writer.SetString("csName", csName);
            return true;

        }

        /// <summary>
        /// Restoring csName is what makes the first solve after the catalog loads emit the saved
        /// section instead of warning.
        /// </summary>
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            csShape = reader.GetString("csShape");
            tableID = reader.GetInt32("tableID");
            tablePrgName = reader.GetString("tablePrgName");
            csName= reader.GetString("csName");
            return true;
        }

        public class SettingsComponentAttributes : GH_ComponentAttributes
        {
            public SettingsComponentAttributes(GH_sec_OBSOLETE_V5p0 cmp) : base(cmp) { }

            /// <summary>
            /// A double-click only expires the solution, and SolveInstance decides whether the
            /// dialog opens.
            /// </summary>
            public override GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e)
            {
                Owner.ExpireSolution(true);
                return GH_ObjectResponse.Handled;
            }
        }
    }
}
