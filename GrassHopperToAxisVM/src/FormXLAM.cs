// The CLT panel picker that GH_XLAMPanel (and its V8p0 twin) opens. It follows its sibling
// FormCSList.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Dialog for picking a catalogue CLT panel: manufacturers with their panels in a tree. The
    /// caller reads xlamPanel after the dialog closes with OK.
    /// </summary>
    public class FormXLAM : Form
    {
        Button button1;
        TreeView treeView1;
        Label label1;

        /// <summary>
        /// The chosen panel, given by manufacturer and name; null until a panel is chosen.
        /// </summary>
        public AxXLAMPanel xlamPanel = null;

        /// <summary>
        /// Shows a copy of the given tree: manufacturers on level 0, their panels on level 1, each
        /// node keyed by its text (AxCatalogTools.FillXLAMTreeViewAndDict).
        /// </summary>
        public FormXLAM(TreeView sourceTreeView)
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            foreach (TreeNode item in sourceTreeView.Nodes)
            {
                // Nodes are cloned because a TreeNode can belong to only one tree, and the source
                // tree must stay intact.
                treeView1.Nodes.Add((TreeNode)item.Clone());
            }
            // Stays disabled until a panel is selected.
            button1.Enabled = false;
        }

        /// <summary>
        /// Preselects the panel at panelIndex of the manufacturer at manufacturerIndex, so that OK
        /// keeps it.
        /// </summary>
        public void SetSelectedNode(int manufacturerIndex, int panelIndex)
        {
            TreeNode node = treeView1.Nodes[manufacturerIndex].Nodes[panelIndex];
            treeView1.SelectedNode = node;
            SelectPanel(node);
        }

        private void SelectPanel(TreeNode node)
        {
            // Only panel nodes can be chosen; a manufacturer node leaves the choice as it was.
            if (node == null || node.Level != 1) return;
            xlamPanel = new AxXLAMPanel(node.Parent.Name, node.Name);
            label1.Text = node.Parent.Text + " " + node.Text;
            button1.Enabled = true;
            // Closes the dialog with OK when clicked.
            button1.DialogResult = DialogResult.OK;
        }

        private void TreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectPanel(e.Node);
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(189, 318);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(5, 6);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(284, 306);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView1_AfterSelect);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 321);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select CLT panel";
            // 
            // FormXLAM
            // 
            this.ClientSize = new System.Drawing.Size(295, 347);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormXLAM";
            this.Text = "CLT Panel Selector";
            this.Load += new System.EventHandler(this.FormXLAM_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FormXLAM_Load(object sender, EventArgs e)
        {
            BackColor = Color.FromArgb(211, 228, 241);
        }
    }
}
