/*
 * Modal picker for catalog cross-sections. It copies a tree of shape nodes with table nodes
 * beneath them into its own TreeView. Clicking a table node lists that table's section names from
 * the running AXISVM catalog. Pressing OK turns each selected name into a CrossSection filled from
 * the catalog and adds it to crsList for the caller. The catalog is taken from
 * AxCatalogTools.axApp, which the constructor starts if needed.
 */
using AxisVM;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class FormCSList : Form
    {
        Button button1;
        TreeView treeView1;
        Label label1;
        ListBox listBox1;
        public List<CrossSection> crsList = new List<CrossSection>();
        public AxisVMCatalog catalog = null;
        /// <summary>
        /// Clones each top-level node, so the caller's tree is left as it was. The button stays
        /// disabled until the list selection changes.
        /// </summary>
        public FormCSList(TreeView sourceTreeView)
        {
            if (AxCatalogTools.axApp == null) AxCatalogTools.StartAxApp();
            catalog = AxCatalogTools.axApp.Catalog;

            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            foreach (TreeNode item in sourceTreeView.Nodes)
            {
                treeView1.Nodes.Add((TreeNode)item.Clone());
            }
            button1.Enabled = false;
        }
        /// <summary>
        /// Preselects a shape and table by position and rebuilds the name list the same way
        /// TreeView1_NodeMouseClick does. The catalog indices are 1-based, and tableID stays -1
        /// when no table file name equals the node's Name. nameIndeces are 0-based positions in the
        /// rebuilt list.
        /// </summary>
        public void SetSelectedNode(int shapeIndex, int tableIndex, List<int> nameIndeces)
        {
            treeView1.SelectedNode = treeView1.Nodes[shapeIndex].Nodes[tableIndex];
            listBox1.Items.Clear();
            AxisVMCrossSectionTables allTablesTest;
            catalog.GetAllTables(out allTablesTest);
            int tableID = -1;
            for (int i = 1; i <= allTablesTest.Count; i++)
            {
                if (allTablesTest.get_FileName(i) == treeView1.SelectedNode.Name)
                {
                    tableID = allTablesTest[i].Id;
                    break;
                }
            }
            AxisVMCrossSectionTable currTableTest;
            catalog.GetTableCrossSections(tableID, out currTableTest);
            for (int i = 1; i <= currTableTest.Count; i++)
            {
                listBox1.Items.Add(currTableTest.get_CrossSectionName(i));
            }
            for (int i = 0; i < nameIndeces.Count; i++)
            {
                listBox1.SelectedItem = listBox1.Items[nameIndeces[i]];
            }
        }

        /// <summary>
        /// Any exception, for example a parent node Name that is not an ECrossSectionShapeEx
        /// member, is swallowed and leaves crsList with only the sections added before it.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                CrossSection crs = new CrossSection();
                crs.Value.tableFileName = treeView1.SelectedNode.Name;
                string tableGroupText = treeView1.SelectedNode.Text;
                crs.Value.csShape = treeView1.SelectedNode.Parent.Name;
                ECrossSectionShapeEx shape = (ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), treeView1.SelectedNode.Parent.Name);

                ListBox.SelectedObjectCollection csNames = listBox1.SelectedItems;
                ListBox.SelectedIndexCollection csIndices = listBox1.SelectedIndices;
                List<CSTableData> csData = AxCatalogTools.csNameDict[csNames[0].ToString()];
                // The table ID is looked up through the first selected name only and reused for
                // every selected item.
                int currTableID = csData.Find(x => x.tableFileName == crs.Value.tableFileName).tableID;
                AxisVMCrossSection csTest = null;
                

                int result;
                AxisVMCrossSectionTables allTablesTest;
                catalog.GetAllTables(out allTablesTest);
                for (int i = 0; i < csNames.Count; i++)
                {
                    CrossSection crsLib = new CrossSection(crs);
                    crsLib.Value.csName = csNames[i].ToString();
                    // The list shows the table's sections in catalog order, so a 0-based list
                    // index i becomes catalog ID i + 1.
                    RTableCrossSectionID tableInfo = new RTableCrossSectionID()
                    {
                        TableID = currTableID,
                        CrossSectionID = csIndices[i] + 1
                    };
                    result = catalog.GetCrossSection_V154(tableInfo, ref csTest);
                    // A non-positive result still adds the section, but only with its name and
                    // table data, without catalog parameters or polygons.
                    if (result > 0)
                    {
                        crsLib.Value.FillParamsFromDatabase(shape, csTest);
                        crsLib.Value.GetCSPolygonsFromDatabase(csTest);
                    }
                    crsList.Add(crsLib);
                }

                
            }
            catch (Exception)
            {

            }


        }

        private void TreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Level 0 nodes are shapes and level 1 nodes are tables, so only table clicks reload
            // the list.
            if (e.Node.Level == 1)
            {
                listBox1.Items.Clear();
                AxisVMCrossSectionTables allTablesTest;
                catalog.GetAllTables(out allTablesTest);
                int tableID = -1;
                for (int i = 1; i <= allTablesTest.Count; i++)
                {
                    if (allTablesTest.get_FileName(i) == e.Node.Name)
                    {
                        tableID = allTablesTest[i].Id;
                        break;
                    }
                }
                AxisVMCrossSectionTable currTableTest;
                catalog.GetTableCrossSections(Convert.ToInt32 (tableID), out currTableTest);
                for (int i = 1; i <= currTableTest.Count; i++)
                {
                    listBox1.Items.Add(currTableTest.get_CrossSectionName(i));
                }
            }
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(509, 283);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(5, 6);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(284, 306);
            this.treeView1.TabIndex = 1;
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeView1_NodeMouseClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(360, 286);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select Cross-Section";
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 16;
            this.listBox1.Location = new System.Drawing.Point(295, 6);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(314, 260);
            this.listBox1.TabIndex = 3;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // FormCSList
            // 
            this.ClientSize = new System.Drawing.Size(621, 318);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCSList";
            this.Text = "Cross-section Selector";
            this.Load += new System.EventHandler(this.FormCSList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void FormCSList_Load(object sender, EventArgs e)
        {
            BackColor = Color.FromArgb(211, 228, 241);
        }

        /// <summary>
        /// Giving the button DialogResult.OK makes a click close the dialog as OK after crsList has
        /// been filled.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            button1.Enabled = true;
            button1.DialogResult = DialogResult.OK;
        }
    }
}
