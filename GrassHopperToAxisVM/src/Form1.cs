// The material picker that GH_mat_OBSOLETE_V8p0 opens. It follows its siblings FormCSList and
// FormXLAM.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Dialog for picking a catalogue material: design codes with their materials in a tree. The
    /// caller reads mat after the dialog closes with OK.
    /// </summary>
    public class Form1 : Form
    {
        Button button1;
        TreeView treeView1;
        Label label1;

        /// <summary>
        /// The chosen material, given by design code and name; null until one is chosen.
        /// </summary>
        public Material mat = null;

        /// <summary>
        /// Shows a copy of the given tree: design codes on level 0 (keyed by the code), their
        /// materials on level 1 (keyed by name).
        /// </summary>
        public Form1(TreeView sourceTreeView)
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            foreach (TreeNode item in sourceTreeView.Nodes)
            {
                // Nodes are cloned because a TreeNode can belong to only one tree.
                treeView1.Nodes.Add((TreeNode)item.Clone());
            }
            button1.Enabled = false;
        }

        /// <summary>
        /// Preselects the material at materialIndex of the design code at codeIndex.
        /// </summary>
        public void SetSelectedNode(int codeIndex, int materialIndex)
        {
            TreeNode node = treeView1.Nodes[codeIndex].Nodes[materialIndex];
            treeView1.SelectedNode = node;
            SelectMaterial(node);
        }

        private void SelectMaterial(TreeNode node)
        {
            // Only material nodes can be chosen; a design code node leaves the choice as it was.
            if (node == null || node.Level != 1) return;
            mat = new Material(node.Parent.Name, node.Name);
            label1.Text = node.Text;
            button1.Enabled = true;
            button1.DialogResult = DialogResult.OK;
        }

        private void TreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectMaterial(e.Node);
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.button1.Location = new System.Drawing.Point(189, 318);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.treeView1.Location = new System.Drawing.Point(5, 6);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(284, 306);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView1_AfterSelect);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 321);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select Material";
            this.ClientSize = new System.Drawing.Size(295, 347);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "Material Selector";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            BackColor = Color.FromArgb(211, 228, 241);
        }
    }
}
