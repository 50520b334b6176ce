// The cross-section list window (FormCSList) on the canvas, opened as the host opens it: a
// double-click on the old cross-section component shows it as a modal dialog that the test answers.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Grasshopper.GUI;
using Grasshopper.Kernel;
using Xunit;

namespace GrassHopperToAxisVM.Tests
{
    public class CanvasWindowTests
    {
        static T Field<T>(FormCSList form, string name)
            => (T)typeof(FormCSList).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>
        /// Double-clicks the component as the canvas does and answers the window it opens from the
        /// dialog's own message loop; a window the answer leaves open is cancelled after a while.
        /// </summary>
        static void DoubleClickAndAnswer(IGH_Component component, Action<FormCSList> answer)
        {
            FormCSList seen = null;
            Exception fault = null;
            var clock = Stopwatch.StartNew();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<FormCSList>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    if (seen == null) { seen = form; clock.Restart(); try { answer(form); } catch (Exception ex) { fault = ex; } }
                    else if (clock.Elapsed > TimeSpan.FromSeconds(5)) form.Close();
                };
                timer.Start();
                component.Attributes.RespondToMouseDoubleClick(Host.Canvas, new GH_CanvasMouseEvent(Point.Empty, PointF.Empty, MouseButtons.Left, 2));
            }
            if (fault != null) throw new Exception("Answering the window failed", fault);
            Assert.True(seen != null, "the double-click opened no cross-section list window. " + string.Join("; ", component.Problems()));
        }

        static string Picked(IGH_Component c) => string.Join("; ", c.Values<Structs.CrossSection>().Select(s =>
            $"{s.csShape}/{s.tableFileName}/{s.csName} h={s.crs_param?.CSParameterList.Single(p => p.Name == "h").DoubleValue}"));

        [Fact]
        public void Cross_section_list_window_puts_out_the_catalog_sections_picked_in_it()
        {
            Host.RegisterAxisVM();
            var doc = Host.NewDocument();
            var section = doc.Add<GH_sec_OBSOLETE_V8p0>();
            doc.Solve(() => section.Problems().Contains("Cross-section is not chosen."));

            // The user clicks the table in the tree, picks I 120 in the list and clicks OK.
            DoubleClickAndAnswer(section, form =>
            {
                var tree = Field<TreeView>(form, "treeView1");
                var table = tree.Nodes["cssI"].Nodes[0];
                typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(table, MouseButtons.Left, 1, 0, 0) });
                tree.SelectedNode = table;
                Field<ListBox>(form, "listBox1").SelectedItem = "I 120";
                Field<Button>(form, "button1").PerformClick();
            });
            Assert.Equal("cssI/I/I 120 h=0.12", Picked(section));
            Assert.Equal("I 120", section.Message);

            // Opened again, it shows that choice; adding I 160 puts out both.
            string preselected = null;
            DoubleClickAndAnswer(section, form =>
            {
                var list = Field<ListBox>(form, "listBox1");
                preselected = Field<TreeView>(form, "treeView1").SelectedNode?.Name + ": " + string.Join(",", list.SelectedItems.Cast<object>());
                list.SetSelected(list.Items.IndexOf("I 160"), true);
                Field<Button>(form, "button1").PerformClick();
            });
            Assert.Equal("I: I 120", preselected);
            Assert.Equal("cssI/I/I 120 h=0.12; cssI/I/I 160 h=0.16", Picked(section));
            Assert.Equal("I 120 + 1 more", section.Message);
        }
    }
}
