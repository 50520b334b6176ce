// The single cross-section picker that GH_sec_OBSOLETE_V6p2 opens. It follows its sibling
// FormCSList, which picks several.
using AxisVM;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Dialog for picking one catalogue cross-section: shapes and their tables in a tree, the
    /// table's sections in a list. The caller reads crs after the dialog closes with OK.
    /// </summary>
    public class Form2 : Form
    {
        Button button1;
        TreeView treeView1;
        Label label1;
        ListBox listBox1;

        /// <summary>
        /// The chosen cross-section with its parameters from the catalogue; null until one is
        /// chosen.
        /// </summary>
        public CrossSection crs = null;
        public AxisVMCatalog catalog = null;

        /// <summary>
        /// Shows a copy of the given tree: shapes on level 0 (keyed by shape), tables on level 1
        /// (keyed by table file name).
        /// </summary>
        public Form2(TreeView sourceTreeView)
        {
            // The catalogue is bound once, at construction.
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
        /// Preselects the section at csIndex (0-based) of the table at tableIndex of the shape at
        /// shapeIndex.
        /// </summary>
        public void SetSelectedNode(int shapeIndex, int tableIndex, int csIndex)
        {
            treeView1.SelectedNode = treeView1.Nodes[shapeIndex].Nodes[tableIndex];
            FillList(treeView1.SelectedNode.Name);
            if (csIndex >= 0 && csIndex < listBox1.Items.Count) listBox1.SelectedIndex = csIndex;
        }

        /// <summary>
        /// Id of the catalogue table with this file name, or -1.
        /// </summary>
        private int TableID(string tableFileName)
        {
            AxisVMCrossSectionTables allTables;
            catalog.GetAllTables(out allTables);
            // Catalogue collections are 1-based.
            for (int i = 1; i <= allTables.Count; i++)
                if (allTables.get_FileName(i) == tableFileName) return allTables[i].Id;
            return -1;
        }

        private void FillList(string tableFileName)
        {
            listBox1.Items.Clear();
            int tableID = TableID(tableFileName);
            if (tableID < 0) return;
            AxisVMCrossSectionTable table;
            catalog.GetTableCrossSections(tableID, out table);
            for (int i = 1; i <= table.Count; i++)
                listBox1.Items.Add(table.get_CrossSectionName(i));
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                CrossSection chosen = new CrossSection(treeView1.SelectedNode.Parent.Name, treeView1.SelectedNode.Name, listBox1.SelectedItem.ToString());
                ECrossSectionShapeEx shape = (ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), treeView1.SelectedNode.Parent.Name);
                AxisVMCrossSection csFromCatalog = null;
                RTableCrossSectionID tableInfo = new RTableCrossSectionID()
                {
                    TableID = TableID(chosen.Value.tableFileName),
                    CrossSectionID = listBox1.SelectedIndex + 1
                };
                // When the lookup fails, the section keeps only its name, shape and table.
                if (catalog.GetCrossSection_V154(tableInfo, ref csFromCatalog) > 0)
                {
                    chosen.Value.FillParamsFromDatabase(shape, csFromCatalog);
                    chosen.Value.GetCSPolygonsFromDatabase(csFromCatalog);
                }
                crs = chosen;
            }
            catch (Exception)
            {
            }
        }

        private void TreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only table nodes refill the list.
            if (e.Node.Level == 1)
            {
                treeView1.SelectedNode = e.Node;
                FillList(e.Node.Name);
            }
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            this.button1.Location = new System.Drawing.Point(509, 283);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click);
            this.treeView1.Location = new System.Drawing.Point(5, 6);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(284, 306);
            this.treeView1.TabIndex = 1;
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeView1_NodeMouseClick);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(360, 286);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select Cross-Section";
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 16;
            this.listBox1.Location = new System.Drawing.Point(295, 6);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(314, 260);
            this.listBox1.TabIndex = 3;
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1_SelectedIndexChanged);
            this.ClientSize = new System.Drawing.Size(621, 318);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.Text = "Cross-section Selector";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            BackColor = Color.FromArgb(211, 228, 241);
        }

        private void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            button1.Enabled = listBox1.SelectedIndex >= 0;
            // Closes the dialog with OK when clicked. Button1_Click still runs before it closes.
            button1.DialogResult = DialogResult.OK;
        }
    }
}
