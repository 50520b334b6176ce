// One short test per component: inputs set or wired as a user would, the output read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Xunit;

namespace GrassHopperToAxisVM.Tests
{
    public class InputTests
    {
        /// <summary>
        /// Only inputs 0 and 2 of GH_XYZ are set, so the expected (1, 0, 3) shows that the unset
        /// middle input comes out as 0.
        /// </summary>
        [Fact]
        public void XYZ_XYZXXYYZZ_and_XYZXXYYZZ_SC_group_their_numbers()
        {
            var doc = Host.NewDocument();
            var xyz = doc.Add<GH_XYZ>();
            xyz.Set(0, 1.0); xyz.Set(2, 3.0);
            var six = doc.Add<GH_XYZXXYYZZ>();
            // Input i gets i + 1, so the expected 1 to 6 shows that the six inputs fill x, y, z,
            // xx, yy and zz in that order.
            for (int i = 0; i < 6; i++) six.Set(i, i + 1.0);
            var springs = doc.Add<GH_XYZXXYYZZ_SC>();
            // The spring component gets integers, and the assertion reads each spring's axisid, so
            // input i must land in the field of the matching axis.
            for (int i = 0; i < 6; i++) springs.Set(i, i + 1);
            doc.Solve();

            var v = xyz.Value<Structs.XYZ>();
            Assert.Equal((1.0, 0.0, 3.0), (v.x, v.y, v.z));
            var w = six.Value<Structs.XYZXXYYZZ>();
            Assert.Equal((1.0, 2.0, 3.0, 4.0, 5.0, 6.0), (w.x, w.y, w.z, w.xx, w.yy, w.zz));
            var sc = springs.Value<Structs.XYZXXYYZZ_SC>();
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, new[] { sc.scX, sc.scY, sc.scZ, sc.scXX, sc.scYY, sc.scZZ }.Select(s => s.axisid));
        }

        /// <summary>
        /// One test case is made for each type in Host.ObjectTypes whose name starts with GH_ENUM_
        /// and that is a GH_Component. Other GH_ENUM_ types, such as the value lists, are left out.
        /// </summary>
        public static IEnumerable<object[]> Pickers => Host.ObjectTypes
            .Where(t => t.Name.StartsWith("GH_ENUM_") && typeof(GH_Component).IsAssignableFrom(t)).Select(t => new object[] { t.Name });

        /// <summary>
        /// The test clicks the last item of the picker's context menu and checks that output 0
        /// carries that item's text as its enum value. It then checks that the choice survives
        /// Write and Read into a fresh instance in another document.
        /// </summary>
        [Theory]
        [MemberData(nameof(Pickers))]
        public void Enum_picker_puts_out_the_value_chosen_from_its_menu_and_keeps_it_when_saved(string name)
        {
            var doc = Host.NewDocument();
            // The type is looked up by name in the plug-in assembly. A name with no matching type
            // makes GetType return null, and CreateInstance then throws.
            var picker = doc.Add((GH_Component)Activator.CreateInstance(Host.Plugin.GetType("GrassHopperToAxisVM." + name)));
            var menu = new ToolStripDropDownMenu();
            picker.AppendAdditionalMenuItems(menu);
            // The last item appended is used as the choice, and its Text must equal the enum name
            // that Chosen reads back.
            var choice = menu.Items.OfType<ToolStripItem>().Last();

            // PerformClick runs the item's click handler as a user's click would. Solve then
            // recomputes the output from the new choice.
            choice.PerformClick();
            doc.Solve();

            Assert.Equal(choice.Text, Chosen(picker));

            // Saved (GH_IO) and opened again, the picker puts out the same value.
            var chunk = new GH_IO.Serialization.GH_Chunk("picker");
            // Write stores the picker's state in the chunk, and Read on a new instance of the same
            // type restores it. OnPingDocument returns the new document so that the restored
            // picker can be solved.
            picker.Write(chunk);
            var reopened = Host.NewDocument().Add((GH_Component)Activator.CreateInstance(picker.GetType()));
            reopened.Read(chunk);
            reopened.OnPingDocument().Solve();
            Assert.Equal(choice.Text, Chosen(reopened));
        }

        /// <summary>
        /// Chosen takes the single item on output 0 and unwraps it with ScriptVariable. It returns
        /// the text of that value's first public enum-typed field. An output with zero items or
        /// with several items makes Single throw.
        /// </summary>
        static string Chosen(GH_Component picker)
        {
            var value = picker.Out(0).Single().ScriptVariable();
            return value.GetType().GetFields().First(f => f.FieldType.IsEnum).GetValue(value).ToString();
        }
    }

    public class BasicElementTests
    {
        /// <summary>
        /// Two points on one input must come back in order after flattening the point lists of
        /// every AxisPoint. The line must keep the type chosen in its list and its end point.
        /// </summary>
        [Fact]
        public void Point_and_Line_make_AXISVM_points_and_lines()
        {
            var doc = Host.NewDocument();
            var points = doc.Add<GH_AxPoint>();
            points.Set(0, new Point3d(0, 0, 0), new Point3d(2, 1, 0));
            var line = doc.Add<GH_AxLine>();
            line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(2, 1, 0))));
            // Input 3 is the line type, fed here from a LineType value list set to LT_SIMPLELINE.
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_SIMPLELINE");
            doc.Solve();

            // SelectMany joins the point lists of all AxisPoint values, so the check holds whether
            // the two points arrive as one value or as two.
            Assert.Equal(new[] { new Point3d(0, 0, 0), new Point3d(2, 1, 0) }, points.Values<Structs.AxisPoint>().SelectMany(p => p.point));
            var beam = line.Value<Structs.AxisLine>();
            Assert.Equal(ELineType.LT_SIMPLELINE, beam.lineType.t);
            Assert.Equal(new Point3d(2, 1, 0), beam.line.Single().PointAtEnd);
        }

        /// <summary>
        /// Input 3 is left unwired, so the line type must fall back to LT_SIMPLELINE.
        /// </summary>
        [Fact]
        public void Line_without_a_line_type_is_a_simple_line()
        {
            // The LineType input says: "It is Simple Line (geometry as straight line) by default."
            var doc = Host.NewDocument();
            var line = doc.Add<GH_AxLine>();
            line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(1, 0, 0))));
            doc.Solve();
            Assert.Equal(ELineType.LT_SIMPLELINE, line.Value<Structs.AxisLine>().lineType.t);
        }

        /// <summary>
        /// With no type wired, the old line must default to a simple line and report no problems.
        /// Each of the four types is then fed in turn to the old line on input 3 and to the old
        /// mesh on input 4, and neither may report the invalid-type message.
        /// </summary>
        [Fact]
        public void Old_line_defaults_to_a_simple_line_and_old_line_and_mesh_accept_the_four_types_of_their_twins()
        {
            var doc = Host.NewDocument();
            var line = doc.Add<GH_AxLine_OBSOLETE_V5p0>();
            line.Set(0, new Line(new Point3d(0, 0, 0), new Point3d(1, 0, 0)));
            doc.Solve();
            Assert.Equal(ELineType.LT_SIMPLELINE, line.Value<Structs.AxisLine_OBSOLETE_V5p0>().lineType.t);
            Assert.Empty(line.Problems());

            var mesh = doc.Add<GH_AxMesh_OBSOLETE_V5p0>();
            foreach (var type in new[] { "LT_TRUSS", "LT_RIB", "LT_BEAM", "LT_SIMPLELINE" })
            {
                doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, type);
                doc.WireList(new GH_ENUM_LineType_ValueList(), mesh, 4, type);
                doc.Solve();
                Assert.DoesNotContain("Selected line type is not valid for this component. Choose truss, rib, beam or simple line.", line.Problems().Concat(mesh.Problems()));
                // The sources are removed after each pass, so the next pass's value list is the
                // only source on each input.
                line.Params.Input[3].RemoveAllSources();
                mesh.Params.Input[4].RemoveAllSources();
            }
        }

        /// <summary>
        /// The load goes straight into the parameter's persistent data. After Solve, the volatile
        /// data must hold one load with the same Z force and the very same AxisPoint instance, not
        /// a copy.
        /// </summary>
        [Fact]
        public void Old_nodal_load_kept_in_its_parameter_comes_out_with_its_forces()
        {
            var doc = Host.NewDocument();
            var loads = doc.Add(new AxNodalLoadParameter_OBSOLETE_V5p0());
            var point = new Structs.AxisPoint_OBSOLETE_V5p0(new List<Point3d> { new Point3d(1, 0, 0) });
            loads.SetPersistentData(new AxNodalLoad_OBSOLETE_V5p0(point, new Structs.XYZ(0, 0, -5), new Structs.XYZ(), 0));
            doc.Solve();
            var load = ((AxNodalLoad_OBSOLETE_V5p0)loads.VolatileData.AllData(true).Single()).Value;
            Assert.Equal(-5, load.forces.z);
            Assert.Same(point, load.points);
            // A load built with the parameterless constructor must have zero Z force.
            Assert.Equal(0, new AxNodalLoad_OBSOLETE_V5p0().Value.forces.z);
        }

        /// <summary>
        /// Points are wired to input 0 of the support and stiffness to input 1, and the support is
        /// wired into Supports. Only the Z stiffness is set, to 1e6.
        /// </summary>
        [Fact]
        public void Nodal_support_holds_its_point_and_stiffness_and_Supports_collects_it()
        {
            var doc = Host.NewDocument();
            var points = doc.Add<GH_AxPoint>();
            points.Set(0, new Point3d(3, 0, 0));
            var stiffness = doc.Add<GH_XYZXXYYZZ>();
            stiffness.Set(2, 1e6);
            var support = doc.Add<GH_NS>();
            points.Wire(0, support, 0);
            stiffness.Wire(0, support, 1);
            var supports = doc.Add<GH_Supports>();
            support.Wire(0, supports, 0);
            doc.Solve();

            var ns = support.Value<Structs.AxisNodalSupport>();
            Assert.Equal(new Point3d(3, 0, 0), ns.point.point.Single());
            Assert.Equal(1e6, ns.stiffness.z);
            // Assert.Same requires the Supports output to hold the exact support object put out by
            // GH_NS.
            Assert.Same(ns, supports.Value<Structs.AxisSupports>().nodalSupports.Single());
        }

        /// <summary>
        /// Both components look up their catalog entries in the registered AxisVM, so registration
        /// comes first. Solve is given a condition that holds once the outputs together have two
        /// items.
        /// </summary>
        [Fact]
        public void Material_and_Cross_Section_From_Text_find_their_catalog_entries()
        {
            Host.RegisterAxisVM();
            var doc = Host.NewDocument();
            var material = doc.Add<GH_mat_Text>();
            material.Set(1, "S 235");
            var section = doc.Add<GH_sec_Text>();
            section.Set(2, "I 120");
            // The condition adds the two counts. It is met when each output has one item, but also
            // when one has two and the other none, so the asserts below check each count on its
            // own.
            doc.Solve(() => material.Out(0).Count + section.Out(0).Count == 2);

            // The failure message lists the component's problems, so a failed lookup shows why it
            // failed.
            Assert.True(material.Out(0).Count == 1, "Material From Text: " + string.Join("; ", material.Problems()));
            Assert.Equal("S 235", material.Value<Structs.Material>().name);
            Assert.True(section.Out(0).Count == 1, "Cross-Section From Text: " + string.Join("; ", section.Problems()));
            Assert.Equal("I 120", section.Value<Structs.CrossSection>().csName);
        }
    }

    public class LoadCaseTests
    {
        /// <summary>A beam line with a concentrated load in a load case of this name.</summary>
        static (GH_AxLine line, GH_CLL load, GH_LC loadCase) LoadCase(GH_Document doc, string name, string system = "S_GLOBAL")
        {
            // The helper builds a chain of objects. A line from (0,0,0) to (4,0,0) feeds load
            // input 0. A system list feeds input 2, position 0.25 feeds input 3, and force
            // (0,0,-5) feeds input 4. The load then feeds input 6 of a load case named by the
            // caller.
            var line = doc.Add<GH_AxLine>();
            line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(4, 0, 0))));
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_SIMPLELINE");
            var force = doc.Add<GH_XYZ>();
            force.Set(2, -5.0);
            var load = doc.Add<GH_CLL>();
            line.Wire(0, load, 0);
            doc.WireList(new GH_ENUM_System_ValueList(), load, 2, system);
            load.Set(3, 0.25);
            force.Wire(0, load, 4);
            var loadCase = doc.Add<GH_LC>();
            loadCase.Set(0, name);
            doc.WireList(new GH_ENUM_LoadCaseType_ValueList(), loadCase, 1);
            // The load goes into input 6 of the load case, and the tests read it back from the
            // case's CLL list.
            load.Wire(0, loadCase, 6);
            return (line, load, loadCase);
        }

        /// <summary>
        /// S_LOCAL is passed in place of the default S_GLOBAL, so the assertion shows that the
        /// list's choice reached the load.
        /// </summary>
        [Fact]
        public void Concentrated_line_load_in_a_load_case()
        {
            var doc = Host.NewDocument();
            var (line, load, loadCase) = LoadCase(doc, "Live", "S_LOCAL");
            doc.Solve();

            var cll = load.Value<Structs.AxLineConcentratedLoad>();
            Assert.Equal((ESystem.S_LOCAL, 0.25, -5.0), (cll.system.t, cll.position, cll.forces.z));
            // The load must refer to the same AxisLine instance that the line component put out.
            Assert.Same(line.Value<Structs.AxisLine>(), cll.lines);
            var lc = loadCase.Value<Structs.AxLoadCase>();
            Assert.Equal("Live", lc.lcName);
            Assert.Same(cll, lc.CLL.Single());
        }

        /// <summary>
        /// The group's output goes into input 2 of the Dead case. The case goes into input 2 of the
        /// combination, with factor 1.35 on input 3.
        /// </summary>
        [Fact]
        public void Load_group_and_load_combination_hold_their_cases_and_factors()
        {
            var doc = Host.NewDocument();
            var group = doc.Add<GH_LG>();
            group.Set(0, "Permanent");
            doc.WireList(new GH_ENUM_LoadGroupType_ValueList(), group, 1);
            var (_, _, dead) = LoadCase(doc, "Dead");
            group.Wire(0, dead, 2);
            var combination = doc.Add<GH_LCO>();
            combination.Set(0, "ULS");
            doc.WireList(new GH_ENUM_CombinationType_ValueList(), combination, 1);
            dead.Wire(0, combination, 2);
            combination.Set(3, 1.35);
            doc.Solve();

            Assert.Equal("Permanent", group.Value<Structs.AxLoadGroup>().nameID);
            Assert.Equal("Permanent", dead.Value<Structs.AxLoadCase>().axLG.nameID);
            var lco = combination.Value<Structs.AxLoadCombination>();
            Assert.Equal("ULS", lco.nameID);
            Assert.Equal("Dead", lco.loadcases.Single().lcName);
            Assert.Equal(new[] { 1.35 }, lco.factors);

            // Internalised in their parameters, the group and the combination are duplicated.
            var groupParam = doc.Add(new AxLoadGroupParameter());
            // Out(0).Single() takes the single value the group put out and stores it as persistent
            // data. After Solve, that value must come back out of the parameter as an AxLoadGroup
            // with the same name.
            groupParam.SetPersistentData(group.Out(0).Single());
            var combinationParam = doc.Add(new AxLoadCombinationParameter());
            combinationParam.SetPersistentData(combination.Out(0).Single());
            doc.Solve();
            Assert.Equal("Permanent", groupParam.VolatileData.AllData(true).OfType<AxLoadGroup>().Single().Value.nameID);
            Assert.Equal(new[] { 1.35 }, combinationParam.VolatileData.AllData(true).OfType<AxLoadCombination>().Single().Value.factors);
        }
    }
}
