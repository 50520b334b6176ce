// Results, steel and timber design, optimization: the components wired as a user would, their
// outputs read and, for what goes to AxisVM, what the AxisVM stand-in received.
using System;
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Xunit;

namespace GrassHopperToAxisVM.Tests
{
    /// <summary>
    /// Tests that build Grasshopper documents in code, wire the AxisVM components to each other
    /// through numbered inputs and outputs, solve them, and check the outputs, runtime messages and
    /// values recorded on the AxisVM objects; each test builds its own document, and the static
    /// helpers below build the shared setups.
    /// </summary>
    public class DesignTests
    {
        // ---- 6. Results: from an analysed model ----

        /// <summary>The sent beam with supports at its ends and a load in the load case Dead, analysed (linear static) by an Analysis Control.</summary>
        static (GH_Document doc, GrassHopperToAxisVMComponent sender, GH_AxLine line, GH_AxFEA_Control control) AnalysedBeam(Action<GH_Document, GrassHopperToAxisVMComponent> more = null)
        {
            // The 6 m beam from SentBeam is the base; everything below adds supports, a load, a
            // load case and the analysis to that same document and sender.
            var (doc, sender, line) = SentBeam();
            // Callers get the document and sender before any support or load is wired, so whatever
            // they add (for example springs on sender input 2) goes into the same analysed model.
            more?.Invoke(doc, sender);
            // The settings component's input 1 gets a path in the temp folder that carries a new
            // GUID, so no two calls share a model file path.
            doc.Objects.OfType<GH_AxisSettings>().Single().Set(1, System.IO.Path.Combine(System.IO.Path.GetTempPath(), "design-tests-" + Guid.NewGuid().ToString("N") + ".axs"));
            var points = doc.Add<GH_AxPoint>();
            // Two points at the beam's ends, (0,0,0) and (6,0,0), matching the line SentBeam
            // draws, so the model has a support at each end.
            points.Set(0, new Point3d(0, 0, 0), new Point3d(6, 0, 0));
            var stiffness = doc.Add<GH_XYZXXYYZZ>();
            // All six stiffness inputs are set to 1e10, a very stiff support on every translation
            // and rotation.
            for (int i = 0; i < 6; i++) stiffness.Set(i, 1e10);
            var support = doc.Add<GH_NS>();
            // Points go into input 0 and stiffness into input 1 of the nodal support; GH_Supports
            // collects the supports and passes them to sender input 10.
            points.Wire(0, support, 0);
            stiffness.Wire(0, support, 1);
            var supports = doc.Add<GH_Supports>();
            support.Wire(0, supports, 0);
            supports.Wire(0, sender, 10);
            var force = doc.Add<GH_XYZ>();
            // Only input 2 of the force vector is given a value, -10; the other two components
            // keep their defaults.
            force.Set(2, -10.0);
            var load = doc.Add<GH_CLL>();
            // The load is placed on the beam line, its input 2 gets the S_GLOBAL item of the
            // system list, and input 3 gets 0.5.
            line.Wire(0, load, 0);
            doc.WireList(new GH_ENUM_System_ValueList(), load, 2, "S_GLOBAL");
            load.Set(3, 0.5);
            force.Wire(0, load, 4);
            var loadCase = doc.Add<GH_LC>();
            // "Dead" is the load case name that every result case, message and assertion below
            // looks for.
            loadCase.Set(0, "Dead");
            // No item name is passed, so the load case type list keeps the selection WireList
            // gives it by default.
            doc.WireList(new GH_ENUM_LoadCaseType_ValueList(), loadCase, 1);
            load.Wire(0, loadCase, 6);
            loadCase.Wire(0, sender, 7);
            var control = doc.Add<GH_AxFEA_Control>();
            // Sender output 1 carries the AxisVM application that the Analysis Control works on.
            sender.Wire(1, control, 0);
            // Input 2 is set to true; without it the control's Done output is not expected to turn
            // true and SolveUntilDone would run into its timeout.
            control.Set(2, true);
            // A default linear static settings component feeds input 3 of the control.
            doc.Add<GH_AxLinST_Settings>().Wire(0, control, 3);
            // The analysis may take long, so the wait is raised to 120 s, with output 2 as the
            // Done flag.
            SolveUntilDone(doc, control, 2, 120);
            // On failure the message shows output 1 and the control's problems, so the reason the
            // analysis gave no result cases is visible.
            Assert.True(control.Out(3).Count > 0, "no result cases: " + string.Join("; ", control.Out(1)) + string.Join("; ", control.Problems()));
            return (doc, sender, line, control);
        }

        /// <summary>Get Results on the analysed beam (and what more adds to it), asking for the displacements (or kind) of all (-1) nodes (or items); not solved yet.</summary>
        static (GH_Document doc, GH_AxGetResults get) NodeDisplacements(string kind = "NodeDisplacement", Action<GH_Document, GrassHopperToAxisVMComponent> more = null)
        {
            // `more` is passed on so callers can add elements before the analysis runs; the line
            // is not needed here.
            var (doc, sender, _, control) = AnalysedBeam(more);
            // Input 0 takes the application, input 1 the result cases from control output 3, and
            // input 2 the result kind chosen by name.
            var get = doc.Add<GH_AxGetResults>();
            sender.Wire(1, get, 0);
            control.Wire(3, get, 1);
            doc.WireList(new GH_ENUM_ResultTypeGet_ValueList(), get, 2, kind);
            // A panel with user text "-1" supplies item ID input 3; -1 asks for all items. The
            // truss test later finds this panel by that text and changes it to "1".
            var all = doc.Add(new Grasshopper.Kernel.Special.GH_Panel());
            all.SetUserText("-1");
            get.Params.Input[3].AddSource(all);
            // Input 8 is set to true, but the document is not solved here, so callers can wire
            // more components before the first solve.
            get.Set(8, true);
            return (doc, get);
        }

        [Fact]
        public void Get_results_reads_the_nodal_displacements_of_every_node_of_the_analysed_model()
        {
            var (doc, get) = NodeDisplacements();

            // Output 1 is the Done flag of Get Results.
            SolveUntilDone(doc, get, 1);

            // The results come out as a single value on output 3; the failure message shows output
            // 0 and the component's problems.
            Assert.True(get.Out(3).Count == 1, "results: " + string.Join("; ", get.Out(0)) + string.Join("; ", get.Problems()));
            // The component message carries the "All" prefix because the -1 panel asked for every
            // node.
            Assert.Equal("AllNodeDisplacement", get.Message);
            Assert.Equal("Dead", get.Value<Structs.AxResultCase>(2).loadCaseName);
            var result = get.Value<Structs.AxResultValue>(3);
            // The single beam has two end nodes, so the result list holds exactly the IDs 1 and 2,
            // in that order.
            Assert.Equal(new[] { 1, 2 }, result.axResultList.Select(r => r.itemID));
            Assert.All(result.axResultList, r => Assert.Equal("Dead", r.axResultCase.loadCaseName));
        }

        [Fact]
        public void Deconstruct_results_splits_the_nodal_displacements_into_the_case_node_ids_and_values()
        {
            var (doc, get) = NodeDisplacements();
            // Deconstruct Results takes Get Results output 3 as its only input, so it solves with
            // it.
            var deconstruct = doc.Add<GH_AxDeconstructResults>();
            get.Wire(3, deconstruct, 0);

            SolveUntilDone(doc, get, 1);

            var headers = deconstruct.Values<string>(0);
            Assert.True(headers.Count > 2, "headers: " + string.Join("; ", deconstruct.Problems()));
            // The first two headers are the result case and the node ID; the rest name the result
            // values.
            Assert.Equal(new[] { "ResultCase", "NodeID" }, headers.Take(2));
            // Output names follow the headers: output 2 takes header 1 and output 3 takes header
            // 2, so output i+1 holds the column named by header i.
            Assert.Equal(headers[1], deconstruct.Params.Output[2].Name);
            Assert.Equal(headers[2], deconstruct.Params.Output[3].Name);
            // Output 1 holds one result case, whose text contains the load case name.
            Assert.Contains("Dead", deconstruct.Out(1).Single().ToString());
            // Output 2 is the NodeID column, read as doubles: 1.0 and 2.0 for the two nodes.
            Assert.Equal(new[] { 1.0, 2.0 }, deconstruct.Values<double>(2));
            var result = get.Value<Structs.AxResultValue>(3);
            // Output 3 must equal, node by node and in the same order, the first entry of each
            // node's resultValues dictionary.
            Assert.Equal(result.axResultList.Select(r => ((Structs.AxResultDisplacementNode)r).resultValues.Values.First()), deconstruct.Values<double>(3));
        }

        [Fact]
        public void Deconstruct_results_puts_each_spring_force_under_its_own_description()
        {
            // The SpringForce kind is asked for, and `more` adds two springs to the model before
            // the analysis.
            var (doc, get) = NodeDisplacements("SpringForce", (d, s) =>
            {
                var spring = d.Add<GH_Spring>();
                // Two 1 m lines run straight down from the beam's end points, one spring at each
                // node.
                spring.Set(0, new Line(new Point3d(0, 0, 0), new Point3d(0, 0, -1)), new Line(new Point3d(6, 0, 0), new Point3d(6, 0, -1)));
                // Input 1 of the spring gets the ESD_GLOBAL item of the spring direction list.
                d.WireList(new GH_ENUM_SpringDirection_ValueList(), spring, 1, "ESD_GLOBAL");
                var stiffness = d.Add<GH_XYZXXYYZZ>();
                // Spring stiffness 1e3 on all six inputs, far below the 1e10 of the nodal
                // supports.
                for (int i = 0; i < 6; i++) stiffness.Set(i, 1e3);
                stiffness.Wire(0, spring, 2);
                // Springs go into sender input 2, the same input the beam lines use.
                spring.Wire(0, s, 2);
            });
            var deconstruct = doc.Add<GH_AxDeconstructResults>();
            get.Wire(3, deconstruct, 0);

            SolveUntilDone(doc, get, 1);

            Assert.True(get.Out(3).Count == 1, "results: " + string.Join("; ", get.Out(0)) + string.Join("; ", get.Problems()));
            // Each force comes out under the component whose description it carries.
            Assert.Equal(new[] {
                ("SF_LOCAL_X", "Spring force in local x direction [kN]"), ("SF_LOCAL_Y", "Spring force in local y direction [kN]"),
                ("SF_LOCAL_Z", "Spring force in local z direction [kN]"), ("SF_LOCAL_X_ROT", "Spring moment about local x axis [kNm]"),
                ("SF_LOCAL_Y_ROT", "Spring moment about local y axis [kNm]"), ("SF_LOCAL_Z_ROT", "Spring moment about local z axis [kNm]") },
                deconstruct.Params.Output.Skip(4).Take(6).Select(o => (o.Name, o.Description)));
            // Outputs 4 to 9 each hold only the value 0.0 once duplicates are removed; every
            // spring force and moment is zero in this model.
            Assert.All(Enumerable.Range(4, 6), o => Assert.Equal(new[] { 0.0 }, deconstruct.Values<double>(o).Distinct()));
            // Each spring comes out on its own branch.
            var springIds = deconstruct.Params.Output[2].VolatileData;
            Assert.True(springIds.DataCount >= 2, "spring IDs: " + springIds.DataCount);
            // Each path must hold one ID, so each spring gets a branch of its own.
            Assert.All(springIds.Paths, p => Assert.Equal(1, springIds.get_Branch(p).Count));
        }

        [Fact]
        public void Get_results_reads_the_forces_of_a_truss_member_whose_name_is_not_a_number()
        {
            // The member force kind is asked for on the analysed beam.
            var (doc, get) = NodeDisplacements("MemberForce");
            // The "-1" panel is found by its text and changed to "1", so only item 1 is asked for.
            doc.Objects.OfType<Grasshopper.Kernel.Special.GH_Panel>().Single(p => p.UserText == "-1").SetUserText("1");
            // Output 1 of the sender holds the application data; model 1 is the model the beam was
            // sent to.
            var model = doc.Objects.OfType<GrassHopperToAxisVMComponent>().Single().Out<AxisAppData>(1).Value.axApp.Models[1];
            var member = (AxisVM.Standin.StandinObject)model.Members[1];
            // Member 1 is turned into a truss with the name "T1" by writing its values in
            // StdValues directly.
            member.StdValues["MemberType"] = ELineType.LT_TRUSS;
            member.StdValues["Name"] = "T1";
            ((AxisVM.Standin.StandinObject)model.Lines[1]).StdValues[AxisVM.Standin.StandinObject.StdKey("SectionCount", new object[] { EAnalysisType.EAT_LinearStatic })] = 2;

            SolveUntilDone(doc, get, 1);

            Assert.True(get.Out(3).Count == 1, "results: " + string.Join("; ", get.Out(0)) + string.Join("; ", get.Problems()));
            // The result text must show the item as "#1 (API: #1)" though the member name "T1" is
            // not a number.
            Assert.Contains("#1 (API: #1)", get.Value<Structs.AxResultValue>(3).ToString());
        }

        [Fact]
        public void Get_results_asks_for_an_application_a_result_case_and_items()
        {
            // A bare document: Get Results with only its result kind wired, nothing in inputs 0, 1
            // and 3.
            var doc = Host.NewDocument();
            var get = doc.Add<GH_AxGetResults>();
            doc.WireList(new GH_ENUM_ResultTypeGet_ValueList(), get, 2, "NodeDisplacement");
            doc.Solve();
            // The first three warnings appear in input order: application, result case, item IDs.
            Assert.Equal(new[] { "AxApp input is null at the moment.", "AxResultCase input is null or empty.", "Item | ID input is null or empty at the moment." },
                get.RuntimeMessages(GH_RuntimeMessageLevel.Warning).Take(3));
            // With inputs missing, nothing reaches the results output.
            Assert.Empty(get.Out(3));
        }

        [Fact]
        public void Configure_result_case_sets_the_level_and_marks_a_steel_design_case()
        {
            var (doc, sender, line, control) = AnalysedBeam();
            // The configure component takes the control's result cases on input 0; input 1 is set
            // to 1.
            var configure = doc.Add<GH_AxConfigureResultCase>();
            control.Wire(3, configure, 0);
            configure.Set(1, 1);
            // A steel design member is made on the beam so that its output 3 can go into configure
            // input 4.
            var sd = doc.Add<GH_SD1>();
            sender.Wire(1, sd, 0);
            line.Wire(0, sd, 1);
            var uls = doc.Add<GH_SD_ULS_Settings>();
            uls.Wire(0, sd, 3);
            var sls = doc.Add<GH_SD_SLS_Settings>();
            // Inputs 0, 2, 14 and 16 of the SLS settings are set to false; the same four settings
            // recur wherever these tests make a steel design member.
            sls.Set(0, false); sls.Set(2, false); sls.Set(14, false); sls.Set(16, false);
            // The SLS settings also need their method lists wired at inputs 4 and 11 before they
            // give a value.
            doc.WireList(new GH_ENUM_SLSEMethod_ValueList(), sls, 4, "S_SL_QUADRATIC_WITH_FINAL_SERVICE_SITUATION");
            doc.WireList(new GH_ENUM_SLSLMethod_ValueList(), sls, 11, "LCustom");
            sls.Wire(0, sd, 5);
            sd.Set(6, true);
            sd.Wire(3, configure, 4);
            // The design member run is awaited first; configure is then solved until it gives a
            // value, for at most 10 s.
            SolveUntilDone(doc, sd, 2);
            doc.Solve(() => configure.Out(0).Count > 0, 10);

            var rc = configure.Value<Structs.AxResultCase>();
            // The configured case keeps the load case name and is marked for steel design only.
            Assert.Equal(("Dead", true, false), (rc.loadCaseName, rc.isSteelDesign, rc.isTimberDesign));
            // The configured case is a different object from the control's, and the control's case
            // stays without the steel design mark, so configuring does not change its input.
            Assert.NotSame(control.Value<Structs.AxResultCase>(3), rc);
            Assert.False(control.Value<Structs.AxResultCase>(3).isSteelDesign);
        }

        [Fact]
        public void Discover_AXE_lists_the_linear_static_result_cases_of_the_analysed_model()
        {
            var (doc, sender, _, _) = AnalysedBeam();
            var discover = doc.Add<GH_AxDiscoverAxe>();
            sender.Wire(1, discover, 0);
            // Input 2 is set to true, and output 1 is the Done flag awaited below.
            discover.Set(2, true);
            SolveUntilDone(doc, discover, 1);

            // Output 2 holds the linear static result cases.
            var cases = discover.Values<Structs.AxResultCase>(2);
            Assert.True(cases.Count > 0, "no LinST result cases: " + string.Join("; ", discover.Out(0)) + string.Join("; ", discover.Problems()));
            Assert.Contains(cases, rc => rc.loadCaseName == "Dead");
            // Every case found on output 2 must carry the linear static analysis type.
            Assert.All(cases, rc => Assert.Equal(GHAxAnalysisType.linearStatic, rc.axAnalysisSettings.Type));
            // Only a linear static analysis ran: no nonlinear, buckling or vibration result cases.
            Assert.All(new[] { 3, 4, 5, 6 }, output => Assert.Empty(discover.Out(output)));
        }

        [Fact]
        public void Result_display_settings_show_the_result_case_in_the_AxisVM_window_with_scale_and_written_values()
        {
            var (doc, sender, _, control) = AnalysedBeam();
            var display = doc.Add<GH_AxResultsDisplaySettings>();
            sender.Wire(1, display, 0);
            control.Wire(3, display, 1);
            // Both lists are wired without an item name, so they keep their default selections.
            doc.WireList(new GH_ENUM_View_ValueList(), display, 2);
            doc.WireList(new GH_ENUM_Display_ValueList(), display, 3);
            // Input 6 is 2.5, which must arrive as the Scale of the display parameters.
            display.Set(6, 2.5);
            var write = doc.Add<GH_WriteValuesTo>();
            // Inputs 1 and 3 of Write Values To are set to false; the fingerprint below shows
            // these as lines and minMaxOnly, with nodes and surfaces left true.
            write.Set(1, false); write.Set(3, false);
            write.Wire(0, display, 9);
            var legend = doc.Add<GH_AxSetColorLegend>();
            // Three custom levels, 1, 2 and 4, go into input 3 of the legend.
            legend.Set(3, 1.0, 2.0, 4.0);
            legend.Wire(0, display, 12);
            // Input 14 is set to true, and output 1 is awaited as the Done flag.
            display.Set(14, true);

            SolveUntilDone(doc, display, 1);

            // Done must be true; otherwise the message lists output 0 and the problems.
            Assert.True(display.Values<bool>(1).Contains(true), "not done: " + string.Join("; ", display.Out(0)) + string.Join("; ", display.Problems()));
            // Window 1 of model 1 is read back from the application the sender holds.
            var window = (AxisVM.Standin.StandinObject)sender.Out<AxisAppData>(1).Value.axApp.Models[1].Windows[1];
            // Calls are recorded in the window's StdValues under keys starting
            // "#StaticDisplayParameters_V181"; the first element of each recorded argument array
            // is the parameter record.
            var shown = window.StdValues.Where(kv => kv.Key.StartsWith("#StaticDisplayParameters_V181")).Select(kv => (RExtendedDisplayParameters_V181)((object[])kv.Value)[0]).ToList();
            // Exactly one such record must exist; on failure all keys of the window are listed.
            Assert.True(shown.Count == 1, "window holds: " + string.Join(", ", window.StdValues.Keys));
            Assert.Equal(2.5, shown[0].BasicDispParams.Scale);
            // A manual legend is set by its levels, and no legend type is sent for it.
            var colorLegend = (AxisVM.Standin.StandinObject)((AxisVM.IAxisVMWindow)window).ColorLegend;
            // The legend's StdValues must have no key containing "LegendType".
            Assert.DoesNotContain(colorLegend.StdValues.Keys, k => k.Contains("LegendType"));
            // Nodes arrives as lbTrue and MinMaxOnly as lbFalse, the Write Values To settings
            // turned into ELongBoolean.
            Assert.Equal((ELongBoolean.lbTrue, ELongBoolean.lbFalse), (shown[0].BasicDispParams.WriteValuesTo.Nodes, shown[0].BasicDispParams.WriteValuesTo.MinMaxOnly));
            Assert.Equal("WriteValuesTo{nodes=True lines=False surfaces=True minMaxOnly=False}", Host.Fingerprint(write.Value<Structs.WriteValuesTo>()));
        }

        // ---- 7. Steel Design: the settings ----

        [Fact]
        public void Flexural_buckling_holds_the_mode_value_and_curve_of_each_axis()
        {
            var doc = Host.NewDocument();
            var fb = doc.Add<GH_SD_FlexuralBuckling>();
            // The y axis uses inputs 0 and 1 (geometric length mode, value 0.7), the z axis inputs
            // 4 and 5 (absolute length, 3.5).
            doc.WireList(new GH_ENUM_SteelBucklingLengthMode_ValueList(), fb, 0, "ESBLM_GeometricLength");
            fb.Set(1, 0.7);
            doc.WireList(new GH_ENUM_SteelBucklingLengthMode_ValueList(), fb, 4, "SBLM_ABSOLUTELENGTH");
            fb.Set(5, 3.5);
            // Input 6 turns on the nonlinear geometry flag for z only; yGeomNL keeps its default
            // false.
            fb.Set(6, true);
            doc.Solve();

            var v = fb.Value<Structs.AxSDFlexuralBuckling>();
            Assert.Equal((ESteelBucklingLengthMode.ESBLM_GeometricLength, 0.7, false), (v.yBucklingLengthMode.t, v.yBuckling, v.yGeomNL));
            Assert.Equal((ESteelBucklingLengthMode.SBLM_ABSOLUTELENGTH, 3.5, true), (v.zBucklingLengthMode.t, v.zBuckling, v.zGeomNL));
        }

        [Fact]
        public void Flexural_buckling_menu_wires_each_list_to_its_own_input()
        {
            var doc = Host.NewDocument();
            var fb = doc.Add<GH_SD_FlexuralBuckling>();
            fb.Attributes.PerformLayout();
            fb.Attributes.Selected = true;
            var menu = new System.Windows.Forms.ToolStripDropDownMenu();
            fb.AppendAdditionalMenuItems(menu);
            // Only the text part of each pair is used to find the menu item; the input numbers
            // show where each list is expected to land, as checked after the clicks.
            foreach (var (text, input) in new[] { ("y", 0), ("z", 4) })
                menu.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Single(i => i.Text == "Create list of Buckling length calculation modes for " + text).PerformClick();
            foreach (var (text, input) in new[] { ("y", 3), ("z", 7) })
                menu.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Single(i => i.Text == "Create list of Buckling curves for " + text).PerformClick();

            // Each click wires one list: inputs 0 and 4 get the length mode lists, inputs 3 and 7
            // the buckling curve lists, and the other inputs stay without a source.
            Assert.Equal(new[] { 1, 0, 0, 1, 1, 0, 0, 1, 0 }, fb.Params.Input.Select(p => p.SourceCount));
            // Input 4, the z mode, gets the steel buckling length mode list, not the buckling
            // curve one.
            Assert.IsType<GH_ENUM_SteelBucklingLengthMode_ValueList>(fb.Params.Input[4].Sources.Single());
        }

        [Fact]
        public void Lateral_torsional_buckling_collects_its_lateral_supports()
        {
            var doc = Host.NewDocument();
            var support = doc.Add<GH_SD_LateralSupport>();
            // Inputs 0 to 5 of the lateral support, read back in the same order as absPosition,
            // eccentricity, ry, rxx, rzz and rw.
            support.Set(0, 1.5); support.Set(1, 0.1); support.Set(2, 100.0); support.Set(3, 200.0); support.Set(4, 300.0); support.Set(5, 400.0);
            var ltb = doc.Add<GH_SD_LateralTorsionalBuckling>();
            // Input 3 selects the AutoLS method by name, and input 7 is 0.8, which comes back as
            // kw.
            doc.WireList(new GH_ENUM_SteelMcrMethod_ValueList(), ltb, 3, "S_MCR_AutoLS");
            ltb.Set(7, 0.8);
            // The lateral support is wired into input 10, so the settings must hold exactly this
            // one support.
            support.Wire(0, ltb, 10);
            doc.Solve();

            var ls = support.Value<Structs.AxSD_LateralSupport>();
            Assert.Equal((1.5, 0.1, 100.0, 200.0, 300.0, 400.0), (ls.absPosition, ls.eccentricity, ls.ry, ls.rxx, ls.rzz, ls.rw));
            var v = ltb.Value<Structs.AxSDLateralTorsionalBuckling>();
            Assert.Equal((EMcrMethod.S_MCR_AutoLS, 0.8), (v.mcrMethod.t, v.kw));
            // The support held in the settings is compared with the support component's own value
            // through Host.Fingerprint.
            Assert.Equal(Host.Fingerprint(ls), Host.Fingerprint(v.lateralSupports.Single()));
        }

        [Fact]
        public void Lateral_torsional_buckling_refuses_the_obsolete_Mcr_method_and_Actual_load_position_outside_AutoLS()
        {
            var doc = Host.NewDocument();
            var ltb = doc.Add<GH_SD_LateralTorsionalBuckling>();
            // WireList returns the value list, kept so the test can change its selection later.
            var method = doc.WireList(new GH_ENUM_SteelMcrMethod_ValueList(), ltb, 3, "S_MCR_ByUserAllow");
            doc.Solve();
            // With the obsolete method chosen there is no value on output 0, only a warning that
            // contains "obsolete".
            Assert.Empty(ltb.Out(0));
            Assert.Contains(ltb.RuntimeMessages(GH_RuntimeMessageLevel.Warning), m => m.Contains("obsolete"));

            // The method is switched to S_MCR_User and the list expired so the new selection is
            // read on the next solve.
            method.SelectItem(method.ListItems.FindIndex(i => i.Name == "S_MCR_User"));
            method.ExpireSolution(false);
            // The P_Actual load position on input 1 with a method other than AutoLS must also be
            // refused.
            doc.WireList(new GH_ENUM_SteelLoadPosition_ValueList(), ltb, 1, "P_Actual");
            // The component is expired because a new source was added to it.
            ltb.ExpireSolution(false);
            doc.Solve();
            Assert.Empty(ltb.Out(0));
            Assert.Contains(ltb.RuntimeMessages(GH_RuntimeMessageLevel.Warning), m => m.Contains("'Actual' is valid only for AutoLS"));
        }

        [Fact]
        public void ULS_settings_gather_the_buckling_settings_and_web_shear_buckling()
        {
            var doc = Host.NewDocument();
            var fb = doc.Add<GH_SD_FlexuralBuckling>();
            // Both axes use the geometric length mode, inputs 0 and 4.
            doc.WireList(new GH_ENUM_SteelBucklingLengthMode_ValueList(), fb, 0, "ESBLM_GeometricLength");
            doc.WireList(new GH_ENUM_SteelBucklingLengthMode_ValueList(), fb, 4, "ESBLM_GeometricLength");
            var wsb = doc.Add<GH_SD_WebShearBuckling>();
            wsb.Set(0, true); wsb.Set(1, 2.5); wsb.Set(2, 1.2);
            var uls = doc.Add<GH_SD_ULS_Settings>();
            // The design approach list goes into input 0; input 1 is 2 and input 5 is 1.5, which
            // come back as crsClass and seismicCoefficient.
            doc.WireList(new GH_ENUM_SteelDesignApproach_ValueList(), uls, 0, "S_DA_Elastic");
            uls.Set(1, 2);
            uls.Set(5, 1.5);
            // Flexural buckling goes into input 6 and web shear buckling into input 8; nothing
            // goes into the lateral buckling input.
            fb.Wire(0, uls, 6);
            wsb.Wire(0, uls, 8);
            doc.Solve();

            var w = wsb.Value<Structs.AxSDWebShearBuckling>();
            Assert.Equal((true, 2.5, 1.2), (w.transversalStiffeners, w.a, w.eta));
            var v = uls.Value<Structs.AxSD_ULSSettings>();
            Assert.Equal((EDesignApproach.S_DA_Elastic, 2, 1.5), (v.steelDesignApproach.t, v.crsClass, v.seismicCoefficient));
            Assert.Equal(Host.Fingerprint(fb.Value<Structs.AxSDFlexuralBuckling>()), Host.Fingerprint(v.flexuralBuckling));
            // No lateral torsional buckling was wired, so the ULS settings hold null for it.
            Assert.Null(v.lateralBuckling);
            Assert.Equal(Host.Fingerprint(w), Host.Fingerprint(v.webShearBuckling));
        }

        [Fact]
        public void ULS_settings_warn_of_a_seismic_coefficient_not_above_zero()
        {
            var doc = Host.NewDocument();
            var uls = doc.Add<GH_SD_ULS_Settings>();
            // A seismic coefficient of 0.0 must raise the warning, so the limit is strictly above
            // zero.
            uls.Set(5, 0.0);
            doc.Solve();
            Assert.Contains("Seismic coefficient must be higher than 0.", uls.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
        }

        [Fact]
        public void SLS_settings_hold_limits_pre_camber_and_lengths()
        {
            var doc = Host.NewDocument();
            var sls = doc.Add<GH_SD_SLS_Settings>();
            // y deflection check on with limit 0.02 (inputs 0 and 1), z check off (input 2).
            sls.Set(0, true); sls.Set(1, 0.02);
            sls.Set(2, false);
            doc.WireList(new GH_ENUM_SLSEMethod_ValueList(), sls, 4, "S_SL_QUADRATIC_WITH_FINAL_SERVICE_SITUATION");
            // Inputs 5 and 6 turn on the y pre-camber with 0.01; the quadratic method chosen on
            // input 4 shows as quadPreCamberCurve true.
            sls.Set(5, true); sls.Set(6, 0.01);
            doc.WireList(new GH_ENUM_SLSLMethod_ValueList(), sls, 11, "LCustom");
            // Input 12 is the custom length 6.0, used because "LCustom" is selected on input 11.
            sls.Set(12, 6.0);
            sls.Set(14, true); sls.Set(15, 0.03);
            sls.Set(16, false);
            doc.Solve();

            var v = sls.Value<Structs.AxSD_SLSSettings>();
            Assert.Equal((true, 0.02, false), (v.yDeflectionAllowed, v.yDeflection, v.zDeflectionAllowed));
            Assert.Equal((ESteelSLSEMethod.S_SL_QUADRATIC_WITH_FINAL_SERVICE_SITUATION, true, 0.01, true), (v.deflectionMethod.t, v.yPreCamberAllowed, v.yPreCamber, v.quadPreCamberCurve));
            // The list item named "LCustom" comes back as the ESteelSLSLMethod value slsLCustom.
            Assert.Equal((ESteelSLSLMethod.slsLCustom, 6.0), (v.lengthMethod.t, v.yLength));
            // Both sides and a custom length, as the list names them, keep xMax and Ly in play.
            Assert.DoesNotContain(InputNecessity.irrelevant, new[] { "xMax", "Ly" }.Select(n => sls.inputNecessityList[sls.Params.IndexOfInputParam(n)]));
            // Inputs 14 and 15 give the horizontal displacement check and 0.03; horizDisplGlobal
            // true and the angle 45.0 are not set here and come from defaults.
            Assert.Equal((true, 0.03, true, 45.0), (v.xHorizDisplActive, v.xHorizDispl, v.horizDisplGlobal, v.inclinedMemberAngle));
        }

        /// <summary>A beam sent to AxisVM: the sender (its output 1 is the AxisVM application) and the line component.</summary>
        internal static (GH_Document doc, GrassHopperToAxisVMComponent sender, GH_AxLine line) SentBeam()
        {
            // SendTests.Sender supplies the document and the sender component that the rest of
            // this class wires into.
            var (doc, sender) = SendTests.Sender();
            var line = doc.Add<GH_AxLine>();
            // A straight 6 m line along X from the origin, the beam every helper builds on.
            line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(6, 0, 0))));
            var material = doc.Add<GH_mat_Text>();
            // Material text "S 235" on input 1 and section text "I 120" on input 2, both wired
            // into the line.
            material.Set(1, "S 235");
            material.Wire(0, line, 1);
            var section = doc.Add<GH_sec_Text>();
            section.Set(2, "I 120");
            section.Wire(0, line, 2);
            // The line type list selects LT_BEAM.
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_BEAM");
            // Line output 0 goes into sender input 2.
            line.Wire(0, sender, 2);
            return (doc, sender, line);
        }

        /// <summary>Another beam, beside the one of <see cref="SentBeam"/> and of its material and section, wired to the sender.</summary>
        static GH_AxLine SecondBeam(GH_Document doc, GrassHopperToAxisVMComponent sender)
        {
            var line = doc.Add<GH_AxLine>();
            // Parallel to the first beam, offset 3 in Y, so the two lines share no node.
            line.Set(0, new LineCurve(new Line(new Point3d(0, 3, 0), new Point3d(6, 3, 0))));
            // Single() demands exactly one material and one section component in the document, so
            // this helper works only after SentBeam and before any other such component is added.
            doc.Objects.OfType<GH_mat_Text>().Single().Wire(0, line, 1);
            doc.Objects.OfType<GH_sec_Text>().Single().Wire(0, line, 2);
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_BEAM");
            line.Wire(0, sender, 2);
            return line;
        }

        /// <summary>Solves until a background component's Done output is true.</summary>
        internal static void SolveUntilDone(GH_Document doc, IGH_Component c, int doneOutput, int timeoutSeconds = 60)
            => doc.Solve(() => c.Values<bool>(doneOutput).Contains(true), timeoutSeconds);

        [Fact]
        public void Steel_design_member_is_made_in_AxisVM_with_the_ULS_SLS_and_fire_settings()
        {
            // A beam with the full set of steel settings: flexural buckling and web shear buckling
            // through ULS, plus SLS and fire.
            var (doc, sender, line) = SentBeam();
            var fb = doc.Add<GH_SD_FlexuralBuckling>();
            doc.WireList(new GH_ENUM_SteelBucklingLengthMode_ValueList(), fb, 0, "ESBLM_GeometricLength");
            fb.Set(1, 0.7);
            doc.WireList(new GH_ENUM_SteelBucklingLengthMode_ValueList(), fb, 4, "SBLM_ABSOLUTELENGTH");
            // z uses absolute length 4.0 while y uses a geometric length factor of 0.7; the
            // assertions below check that each value follows its own axis mode.
            fb.Set(5, 4.0);
            var uls = doc.Add<GH_SD_ULS_Settings>();
            fb.Wire(0, uls, 6);
            var wsb = doc.Add<GH_SD_WebShearBuckling>();
            wsb.Set(0, true);
            wsb.Wire(0, uls, 8);
            var sls = doc.Add<GH_SD_SLS_Settings>();
            sls.Set(0, true); sls.Set(1, 0.02); sls.Set(2, false); sls.Set(14, false); sls.Set(16, false);
            doc.WireList(new GH_ENUM_SLSEMethod_ValueList(), sls, 4, "S_SL_QUADRATIC_WITH_FINAL_SERVICE_SITUATION");
            doc.WireList(new GH_ENUM_SLSLMethod_ValueList(), sls, 11, "LCustom");
            var fire = doc.Add<GH_SD_FireSettings>();
            // Fire inputs 0 and 1 get 0.5 and 0.6; the others set c1, kw, the user defined beta
            // with betaMy, and the prescribed-only flag.
            fire.Set(0, 0.5); fire.Set(1, 0.6); fire.Set(2, 1.1); fire.Set(5, 0.9); fire.Set(7, true); fire.Set(8, 1.3); fire.Set(11, true);
            var sd = doc.Add<GH_SD1>();
            sender.Wire(1, sd, 0);
            line.Wire(0, sd, 1);
            // Both beam lines go into input 1, so the run must make two design members.
            SecondBeam(doc, sender).Wire(0, sd, 1);
            uls.Wire(0, sd, 3);
            fire.Wire(0, sd, 4);
            sls.Wire(0, sd, 5);
            // Input 6 is the create switch; output 2 is the Done flag awaited next.
            sd.Set(6, true);

            SolveUntilDone(doc, sd, 2);

            var model = sender.Out<AxisAppData>(1).Value.axApp.Models[1];
            var held = Host.Held(model.SteelDesignMembers);
            // The failure message gathers the run's output, problems, progress and member counts
            // from the line, the model and the sender.
            Assert.True(held.Count == 2, $"{held.Count} steel design members; {string.Join("; ", sd.Out(1))} {string.Join("; ", sd.Problems())} {string.Join("; ", sls.Problems())} progress {string.Join("; ", sd.Out(0))} members {line.Value<Structs.AxisLine>().axisid_member.Count} model members {model.Members.Count} sender {sender.Out(0).Count}");
            // The first recorded call on SteelDesignMembers has the design parameters as its first
            // argument.
            var p = (RSteelDesignParameters_V172)held[0].Args[0];
            // Ky takes 0.7 from the geometric mode; Kz stays 0.0 because z is in absolute mode,
            // and its 4.0 goes to Lz instead.
            Assert.Equal((0.7, 0.0, 4.0, ESteelBucklingLengthMode.ESBLM_GeometricLength), (p.EC_SIA_ITA.Ky, p.EC_SIA_ITA.Kz, p.EC_SIA_ITA.Lz, p.EC_SIA_ITA.BucklingLengthModeY));
            // Flexural buckling is on because its settings were given; lateral torsional buckling
            // is off because none were wired.
            Assert.Equal((ELongBoolean.lbTrue, ELongBoolean.lbFalse), (p.EC_SIA_ITA.FlexuralBuckling, p.EC_SIA_ITA.LateralTorsionalBuckling));
            Assert.Equal((ELongBoolean.lbTrue, 0.02), (p.EC_SIA_ITA.slsEyLimitDef, p.EC_SIA_ITA.slsEyLimit));
            // Each fire value goes by the mode of its own axis: y is a factor, z a length.
            Assert.Equal((ELongBoolean.lbTrue, 0.5, 0.0, 0.6), (p.EC_SIA_ITA.FireResistDef, p.EC_SIA_ITA.fpKy, p.EC_SIA_ITA.fpKz, p.EC_SIA_ITA.fpLz));
            // Transverse stiffeners follow web shear buckling input 0 being true.
            Assert.Equal((ESteelFireParBetaMethod.SFPBC_PRESCRIBED, EStiffeners.STF_TRANSV), (p.EC_SIA_ITA.fpBetaMethod, p.EC_SIA_ITA.Stiffeners));
            var f = fire.Value<Structs.AxSDFireSettings>();
            Assert.Equal((1.1, 0.9, true, 1.3, true), (f.c1, f.kw, f.userDefinedBeta, f.betaMy, f.onlyPrescribed));
            // Each line's member is the design member made on it.
            Assert.Equal(new[] { "1", "2" }, sd.Values<Structs.AxSDMember>(3).Select(m => string.Join(",", m.axisIDList)));
        }

        /// <summary>A second steel design member component set to create on the beam, beside the one that made its member.</summary>
        static GH_SD1 SecondSteelMemberRun(GH_Document doc, GrassHopperToAxisVMComponent sender, GH_AxLine line)
        {
            // SteelMember first makes a member on the line; the second component then reuses its
            // single ULS and SLS settings, which Single() requires to be unique.
            SteelMember(doc, sender, line);
            var sd = doc.Add<GH_SD1>();
            sender.Wire(1, sd, 0);
            line.Wire(0, sd, 1);
            doc.Objects.OfType<GH_SD_ULS_Settings>().Single().Wire(0, sd, 3);
            doc.Objects.OfType<GH_SD_SLS_Settings>().Single().Wire(0, sd, 5);
            sd.Set(6, true);
            return sd;
        }

        /// <summary>Create set to false while a steel design member run works leaves the members already in the model.</summary>
        [Fact]
        public void Steel_design_member_run_cancelled_keeps_the_members_made_before()
        {
            var (doc, sender, line) = SentBeam();
            // The line already holds a design member from SteelMember when this second run begins.
            var sd = SecondSteelMemberRun(doc, sender, line);
            // The user turns Create off once the run has started, before it adds anything.
            GH_Document.SolutionEndEventHandler off = null;
            off = (o, e) => { doc.SolutionEnd -= off; sd.Set(6, false); sd.ExpireSolution(true); };
            doc.SolutionEnd += off;
            // The solve ends once output 0 reports a message containing "cancelled".
            doc.Solve(() => sd.Values<string>(0).Any(p => p.Contains("cancelled")));

            var model = sender.Out<AxisAppData>(1).Value.axApp.Models[1];
            // Only the member SteelMember made remains; the cancelled run added none.
            Assert.Single(Host.Held(model.SteelDesignMembers));
        }

        /// <summary>A steel design member run on a line that holds a design member already gives out, and on its next run replaces, only the member it made.</summary>
        [Fact]
        public void Steel_design_member_run_keeps_to_its_own_member_on_a_line_that_holds_one_already()
        {
            var (doc, sender, line) = SentBeam();
            var sd = SecondSteelMemberRun(doc, sender, line);
            // The second run's first result must be awaited before it is expired and run again.
            SolveUntilDone(doc, sd, 2);
            // The run gives out only member 2, its own, not member 1 that was already on the line.
            Assert.Equal(new[] { "2" }, sd.Values<Structs.AxSDMember>(3).Select(m => string.Join(",", m.axisIDList)));

            // Running again must replace member 2, not add a third: the model still holds two.
            sd.ExpireSolution(false);
            SolveUntilDone(doc, sd, 2);
            var model = sender.Out<AxisAppData>(1).Value.axApp.Models[1];
            Assert.Equal(2, Host.Held(model.SteelDesignMembers).Count);
        }

        /// <summary>The V6p2 steel design member component gives the cross-section to each design member that its run makes.</summary>
        [Fact]
        public void Steel_design_member_V6p2_sets_the_cross_section_of_every_member_it_makes()
        {
            var (doc, sender, line) = SentBeam();
            // The V6p2 component gets the section component on input 2 and the V6p2 ULS settings
            // on input 3.
            var sd = doc.Add<GH_SD1_OBSOLETE_V6p2>();
            sender.Wire(1, sd, 0);
            line.Wire(0, sd, 1);
            SecondBeam(doc, sender).Wire(0, sd, 1);
            doc.Objects.OfType<GH_sec_Text>().Single().Wire(0, sd, 2);
            doc.Add<GH_SD_ULS_Settings_OBSOLETE_V6p2>().Wire(0, sd, 3);
            var sls = doc.Add<GH_SD_SLS_Settings>();
            sls.Set(0, false); sls.Set(2, false); sls.Set(14, false); sls.Set(16, false);
            doc.WireList(new GH_ENUM_SLSEMethod_ValueList(), sls, 4, "S_SL_QUADRATIC_WITH_FINAL_SERVICE_SITUATION");
            doc.WireList(new GH_ENUM_SLSLMethod_ValueList(), sls, 11, "LCustom");
            sls.Wire(0, sd, 5);
            sd.Set(6, true);
            // This component is awaited by output 1 having any value instead of a Done flag.
            doc.Solve(() => sd.Out(1).Count > 0);

            var model = sender.Out<AxisAppData>(1).Value.axApp.Models[1];
            var kept = ((AxisVM.Standin.StandinObject)model.SteelDesignMembers).StdValues;
            // IndexOf on the model's cross-sections gives the index that each member's section
            // must equal.
            int section = model.CrossSections.IndexOf("I 120");
            Assert.Equal(2, Host.Held(model.SteelDesignMembers).Count);
            // The values are stored under "CrossSetionID|" plus the member number, spelled that
            // way; a missing key gives null and fails the comparison.
            Assert.Equal(new object[] { section, section }, new[] { 1, 2 }.Select(i => kept.TryGetValue("CrossSetionID|" + i, out object v) ? v : null));
        }

        // ---- 8. Timber Design: the settings ----

        [Fact]
        public void Timber_SLS_settings_hold_the_deflection_limits_and_refuse_no_check_at_all()
        {
            var doc = Host.NewDocument();
            var sls = doc.Add<GH_TD_SLS_Settings>();
            // Timber SLS inputs are found by name through IndexOfInputParam, not by position.
            sls.Set(sls.Params.IndexOfInputParam("zDeflectionLimit"), 0.015);
            sls.Set(sls.Params.IndexOfInputParam("zInstaDeflLimit"), 0.01);
            sls.Set(sls.Params.IndexOfInputParam("zPreCamberAllowed"), true);
            doc.WireList(new GH_ENUM_SLSEMethod_ValueList(), sls, sls.Params.IndexOfInputParam("DeflMode"), "S_SL_QUADRATIC_WITH_FINAL_SERVICE_SITUATION");
            doc.WireList(new GH_ENUM_SLSLMethod_ValueList(), sls, sls.Params.IndexOfInputParam("LengthMode"), "LCustom");
            doc.Solve();
            // With the quadratic method and a custom length chosen, xMax and Lz stay relevant.
            Assert.DoesNotContain(InputNecessity.irrelevant, new[] { "xMax", "Lz" }.Select(n => sls.inputNecessityList[sls.Params.IndexOfInputParam(n)]));
            // The text of the settings includes "Custom length: \n", a custom length label
            // followed by a line break.
            Assert.Contains("Custom length: \n", sls.Value<Structs.AxTD_SLSSettings>().ToString());

            var v = sls.Value<Structs.AxTD_SLSSettings>();
            // Final deformation is checked and instantaneous is not, by default; zDeflection and
            // z_inst take 0.015 and 0.01.
            Assert.Equal((true, 0.015, 0.01, true, false), (v.zDeflectionAllowed, v.zDeflection, v.z_inst, v.checkFinalDeformation, v.checkInstantaneousDeformation));

            // Turning off the final check leaves neither check on, which must give no value and a
            // warning.
            sls.Set(sls.Params.IndexOfInputParam("CheckFinalDefo"), false);
            sls.ExpireSolution(false);
            doc.Solve();
            Assert.Empty(sls.Out(0));
            Assert.Contains("At least one of the final and instantaneous deformations must be checked (set to true).", sls.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
        }

        [Fact]
        public void Timber_design_member_is_made_in_AxisVM_from_the_lines_of_a_sent_beam()
        {
            var (doc, sender, line) = SentBeam();
            var uls = doc.Add<GH_TD_ULS_Settings>();
            // ULS inputs by name: Kyy 0.7, KLT 0.9 and member assembly on; kz is not set and comes
            // back as 1.0.
            uls.Set(uls.Params.IndexOfInputParam("Kyy"), 0.7);
            uls.Set(uls.Params.IndexOfInputParam("KLT"), 0.9);
            uls.Set(uls.Params.IndexOfInputParam("AssyMembers"), true);
            var fire = doc.Add<GH_TD_FireSettings>();
            // Fire inputs 0 and 2 are 0.8 and 0.6; kz again keeps the default 1.0.
            fire.Set(0, 0.8); fire.Set(2, 0.6);
            // The SLS settings are left at their defaults.
            var sls = doc.Add<GH_TD_SLS_Settings>();
            var td = doc.Add<GH_TD1>();
            sender.Wire(1, td, 0);
            line.Wire(0, td, 1);
            SecondBeam(doc, sender).Wire(0, td, 1);
            uls.Wire(0, td, 3);
            fire.Wire(0, td, 4);
            sls.Wire(0, td, 5);
            td.Set(6, true);

            SolveUntilDone(doc, td, 2);

            var model = sender.Out<AxisAppData>(1).Value.axApp.Models[1];
            var held = Host.Held(model.TimberDesignMembers);
            Assert.True(held.Count == 2, $"{held.Count} timber design members; {string.Join("; ", td.Out(1))} {string.Join("; ", td.Problems())}");
            Array lines = null;
            // GetLines fills the array with the line IDs of member 2, which must match the first
            // argument of the second recorded design member call.
            model.Members[2].GetLines(ref lines);
            Assert.Equal(lines.Cast<int>(), ((Array)held[1].Args[0]).Cast<int>());
            // Each line's member is the design member made on it.
            Assert.Equal(new[] { "1", "2" }, td.Values<Structs.AxTDMember>(3).Select(m => string.Join(",", m.axisIDList)));
            var u = uls.Value<Structs.AxTD_ULSSettings>();
            Assert.Equal((0.7, 1.0, 0.9, true), (u.ky, u.kz, u.klt, u.assembleMembers));
            var f = fire.Value<Structs.AxTDFireSettings>();
            Assert.Equal((0.8, 1.0, 0.6), (f.ky, f.kz, f.klt));
        }

        /// <summary>A timber design member run on a line that holds a design member already gives out only the member it made.</summary>
        [Fact]
        public void Timber_design_member_run_keeps_to_its_own_member_on_a_line_that_holds_one_already()
        {
            var (doc, sender, line) = SentBeam();
            // Each call makes a new timber design member component with its own ULS and SLS
            // settings on the same line, and waits for it.
            GH_TD1 TimberMember()
            {
                var td = doc.Add<GH_TD1>();
                sender.Wire(1, td, 0);
                line.Wire(0, td, 1);
                doc.Add<GH_TD_ULS_Settings>().Wire(0, td, 3);
                doc.Add<GH_TD_SLS_Settings>().Wire(0, td, 5);
                td.Set(6, true);
                SolveUntilDone(doc, td, 2);
                return td;
            }
            TimberMember();
            // The second call's result holds only member 2, though the line already holds member
            // 1.
            Assert.Equal(new[] { "2" }, TimberMember().Values<Structs.AxTDMember>(3).Select(m => string.Join(",", m.axisIDList)));
        }

        // ---- 9. Optimization: the settings ----

        /// <summary>A steel design member on the beam of the document, made in AxisVM.</summary>
        internal static GH_SD1 SteelMember(GH_Document doc, GrassHopperToAxisVMComponent sender, GH_AxLine line)
        {
            var sls = doc.Add<GH_SD_SLS_Settings>();
            // The same four SLS inputs set to false as in the other steel design helpers, with the
            // two method lists wired next.
            sls.Set(0, false); sls.Set(2, false); sls.Set(14, false); sls.Set(16, false);
            doc.WireList(new GH_ENUM_SLSEMethod_ValueList(), sls, 4, "S_SL_QUADRATIC_WITH_FINAL_SERVICE_SITUATION");
            doc.WireList(new GH_ENUM_SLSLMethod_ValueList(), sls, 11, "LCustom");
            var sd = doc.Add<GH_SD1>();
            sender.Wire(1, sd, 0);
            line.Wire(0, sd, 1);
            doc.Add<GH_SD_ULS_Settings>().Wire(0, sd, 3);
            sls.Wire(0, sd, 5);
            sd.Set(6, true);
            SolveUntilDone(doc, sd, 2);
            // Exactly one design member must come out, or the message shows output 1 of the run.
            Assert.True(sd.Out(3).Count == 1, "no steel design member: " + string.Join("; ", sd.Out(1)));
            return sd;
        }

        [Fact]
        public void Parametric_optimization_settings_group_the_steel_design_members_with_their_limits()
        {
            var (doc, sender, line) = SentBeam();
            var sd = SteelMember(doc, sender, line);
            var general = doc.Add<GH_AxisGeneralOptimizationSettings>();
            // No item name is passed, so the objective list keeps its default selection; input 1
            // is 1.0.
            doc.WireList(new GH_ENUM_CSOptimizationObjective_ValueList(), general, 0);
            general.Set(1, 1.0);
            var h = doc.Add<GH_AxisOptParameterLimits>();
            // Limits for h: min 0.1, max 0.5, step 0.01 on inputs 1 to 3.
            h.Set(1, 0.1); h.Set(2, 0.5); h.Set(3, 0.01);
            var settings = doc.Add<GH_AxisOptSettings_Parametric>();
            settings.Set(0, "Beams");
            // The design member from output 3 goes into input 1, general settings into 2, the h
            // limits into 3.
            sd.Wire(3, settings, 1);
            general.Wire(0, settings, 2);
            h.Wire(0, settings, 3);
            settings.Set(12, 100);
            doc.Solve();

            var group = settings.Value<Structs.AxOptSettingsParametric>();
            Assert.Equal(("Beams", ECrossSectionOptimizationType.POLC_CO_PARAMETER_ANALYSIS), (group.optGroupName, group.optimizationType));
            Assert.Equal(new[] { 1 }, group.designMembers.Single().axisIDList);
            Assert.Equal((0.1, 0.5, 0.01), (group.h.min, group.h.max, group.h.delta));
        }

        [Fact]
        public void Predefined_shapes_optimization_settings_group_the_design_members_with_their_candidates_and_bounds()
        {
            var (doc, sender, line) = SentBeam();
            var sd = SteelMember(doc, sender, line);
            var general = doc.Add<GH_AxisGeneralOptimizationSettings>();
            doc.WireList(new GH_ENUM_CSOptimizationObjective_ValueList(), general, 0);
            general.Set(1, 1.0);
            var settings = doc.Add<GH_AxisOptSettings_PredefinedShapes>();
            settings.Set(0, "Shapes");
            sd.Wire(3, settings, 1);
            general.Wire(0, settings, 2);
            doc.Objects.OfType<GH_sec_Text>().Single().Wire(0, settings, 3);
            // Inputs 4 to 7 set bounds; inputs 4 and 5 come back as hMin 0.1 and hMax 0.4.
            settings.Set(4, 0.1); settings.Set(5, 0.4); settings.Set(6, 0.05); settings.Set(7, 0.2);
            doc.Solve();

            var group = settings.Value<Structs.AxOptSettingsPredefinedShapes>();
            Assert.Equal(("Shapes", ECrossSectionOptimizationType.POLC_CO_PREDEFINED_CROSS_SECTION), (group.optGroupName, group.optimizationType));
            Assert.Equal(new[] { 1 }, group.designMemberIDList);
            // The single candidate is the "I 120" section, from the section component wired into
            // input 3.
            Assert.Equal("I 120", group.crossSectionCandidates.Single().csName);
            Assert.Equal((0.1, 0.4), (group.hMin, group.hMax));
        }

        [Fact]
        public void General_optimization_settings_and_parameter_limits_hold_their_values()
        {
            var doc = Host.NewDocument();
            var general = doc.Add<GH_AxisGeneralOptimizationSettings>();
            general.Set(1, 0.9);
            // Input 3 set to false turns off only the lateral buckling optimization; the other
            // flags stay at their default true.
            general.Set(3, false);
            var limits = doc.Add<GH_AxisOptParameterLimits>();
            limits.Set(1, 0.2); limits.Set(2, 0.6); limits.Set(3, 0.05);
            doc.Solve();

            var g = general.Value<Structs.AxGeneralOptSettings>();
            Assert.Equal((0.9, true, false, true, true), (g.maxUtilization, g.optimizeFlexuralBuckling, g.optimizeLateralBuckling, g.optimizeWebShearBuckling, g.optimizeSLS));
            var l = limits.Value<Structs.AxOptParameterLimits>();
            // The limits are not fixed by default; min, max and delta come from inputs 1 to 3.
            Assert.Equal((false, 0.2, 0.6, 0.05), (l.isFixed, l.min, l.max, l.delta));
        }

        /// <summary>The analysed beam with a steel design member in parametric optimization settings of each group named, and the Cross-Section Optimization component fed by them and the Analysis Control's result case; the group "Beams" is held by AxisVM as the user defined it there.</summary>
        static (GH_Document doc, GH_AxisCSOptimization opt, AxisVM.Standin.StandinObject groups, Structs.AxResultCase rc) Optimization(params string[] groupNames)
        {
            var (doc, sender, line, control) = AnalysedBeam();
            // The design member is made after the analysis, on the same beam and sender.
            var sd = SteelMember(doc, sender, line);
            var general = doc.Add<GH_AxisGeneralOptimizationSettings>();
            doc.WireList(new GH_ENUM_CSOptimizationObjective_ValueList(), general, 0);
            general.Set(1, 0.9);
            var opt = doc.Add<GH_AxisCSOptimization>();
            // Each group name gets its own parametric settings component, fed by the same design
            // member and general settings, all into input 1 of the optimization.
            foreach (string groupName in groupNames)
            {
                var settings = doc.Add<GH_AxisOptSettings_Parametric>();
                settings.Set(0, groupName);
                sd.Wire(3, settings, 1);
                general.Wire(0, settings, 2);
                settings.Wire(0, opt, 1);
            }
            // The model's optimization object is told, through its StdValues, to hold one group
            // "Beams" of the parametric type.
            var groups = (AxisVM.Standin.StandinObject)sender.Out<AxisAppData>(1).Value.axApp.Models[1].SteelCrossSectionOptimization;
            groups.StdValues["GroupCount"] = 1;
            groups.StdValues["GroupName|1"] = "Beams";
            groups.StdValues["OptimizationType|1"] = ECrossSectionOptimizationType.POLC_CO_PARAMETER_ANALYSIS;
            sender.Wire(1, opt, 0);
            control.Wire(3, opt, 2);
            opt.Set(3, true);
            // The control's result case is returned so callers can build the result key from its
            // load case ID and analysis type.
            return (doc, opt, groups, control.Value<Structs.AxResultCase>(3));
        }

        [Fact]
        public void Cross_section_optimization_puts_out_the_parametric_result_AxisVM_gives_for_the_group()
        {
            var (doc, opt, groups, rc) = Optimization("Beams");
            var record = new RCSOptimizationResultsParametric { OptimizationEfficiency = 0.85, Efficiency = 0.8, M = 21.5, DeltaM = 1, h = 0.2, b = 0.1, tw = 0.006, tf = 0.009 };
            // The record is stored under the key for group 1, the case's lcOrEnvID, index 1 and
            // the analysis type, the call the optimization is expected to make.
            groups.StdValues[AxisVM.Standin.StandinObject.StdKey("#ParametricShapeOptimizationResultsByLoadCaseId", new object[] { 1, rc.lcOrEnvID, 1, rc.GetAnalysisType().t })] = new object[] { record };

            SolveUntilDone(doc, opt, 2);

            Assert.True(opt.Values<bool>(2).Contains(true), "not done: " + string.Join("", opt.Values<string>(0)));
            // The log on output 0 reports the group as optimized under the load case name.
            Assert.Contains("LC: 'Dead', group 'Beams' (POLC_CO_PARAMETER_ANALYSIS): optimized.", string.Join("", opt.Values<string>(0)));
            // Output 1 holds parameter errors, and there are none here.
            Assert.Empty(opt.Out(1));
            // The result sits on path {0;0} of output 3.
            var branch = opt.Params.Output[3].VolatileData.get_Branch(new Grasshopper.Kernel.Data.GH_Path(0, 0));
            var result = Assert.IsType<Structs.AxResultCSOpt_Par>(((AxResultValue)branch[0]).Value);
            var values = ((Structs.AxResultLocal)result.axResultList.Single()).resultValues;
            // Utilization values come from the record, while opt_AllUtilization is 0.9, the
            // maximum set in general settings; DeltaM 1 comes out as 100.0.
            Assert.Equal((0.85, 0.9, 0.8, 21.5, 100.0), ((double)values[GHAxCSOptResults.opt_OptUtilization], (double)values[GHAxCSOptResults.opt_AllUtilization], (double)values[GHAxCSOptResults.opt_Utilization], (double)values[GHAxCSOptResults.opt_Mass], Convert.ToDouble(values[GHAxCSOptResults.opt_DeltaM])));
            Assert.Equal((0.2, 0.1, 0.006, 0.009), ((double)values[GHAxCSOptResults.opt_h], (double)values[GHAxCSOptResults.opt_b], (double)values[GHAxCSOptResults.opt_tw], (double)values[GHAxCSOptResults.opt_tf]));
            // A copy, as Grasshopper makes of data it keeps, holds the same group, case and values.
            Assert.Equal(branch[0].ToString(), ((AxResultValue)branch[0]).Duplicate().ToString());
        }

        [Fact]
        public void Cross_section_optimization_reports_a_group_AxisVM_lacks_or_holds_as_another_type_and_refuses_mixed_steel_and_timber()
        {
            // "Columns" does not exist in AxisVM, and "Beams" is switched below to the predefined
            // type, so both groups fail.
            var (doc, opt, groups, _) = Optimization("Columns", "Beams");
            groups.StdValues["OptimizationType|1"] = ECrossSectionOptimizationType.POLC_CO_PREDEFINED_CROSS_SECTION;

            SolveUntilDone(doc, opt, 2);

            // One error per group, in the order the groups were wired, each naming its cause.
            Assert.Equal(new[] { "CS Opt. parameter error: LC: 'Dead', Group 'Columns' [Par] - Optimization group is not available.\n", "CS Opt. parameter error: LC: 'Dead', Group 'Beams' [Par] - Optimization type is not 'parametric' or the group does not exist.\n" },
                opt.Values<string>(1));
            Assert.Contains("group 'Columns' (POLC_CO_PARAMETER_ANALYSIS): failed.", string.Join("", opt.Values<string>(0)));
            // No group succeeded, so output 3 stays empty.
            Assert.Empty(opt.Out(3));

            // A timber design member is now made on the same line, to be put into a third group
            // next to the steel ones.
            var td = doc.Add<GH_TD1>();
            doc.Objects.OfType<GrassHopperToAxisVMComponent>().Single().Wire(1, td, 0);
            doc.Objects.OfType<GH_AxLine>().Single().Wire(0, td, 1);
            doc.Add<GH_TD_ULS_Settings>().Wire(0, td, 3);
            doc.Add<GH_TD_SLS_Settings>().Wire(0, td, 5);
            td.Set(6, true);
            SolveUntilDone(doc, td, 2);
            var timber = doc.Add<GH_AxisOptSettings_Parametric>();
            timber.Set(0, "Purlins");
            td.Wire(3, timber, 1);
            doc.Objects.OfType<GH_AxisGeneralOptimizationSettings>().Single().Wire(0, timber, 2);
            // The timber group joins the same optimization input, so steel and timber members are
            // mixed.
            timber.Wire(0, opt, 1);
            opt.ExpireSolution(false);
            // The solve stops once any warning appears, or after 10 s.
            doc.Solve(() => opt.RuntimeMessages(GH_RuntimeMessageLevel.Warning).Count > 0, 10);
            Assert.Contains("Design member type must be consistent (either steel or timber, same type is required for all investigated design members.", opt.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
            // The mixed groups are refused with no result at all.
            Assert.Empty(opt.Out(3));
        }

        // ---- 6. Results: the display inputs ----

        [Fact]
        public void Color_legend_takes_custom_levels_as_a_manual_legend_and_needs_levels_of_some_kind()
        {
            var doc = Host.NewDocument();
            var legend = doc.Add<GH_AxSetColorLegend>();
            legend.Set(3, 1.0, 2.0, 4.0);
            doc.Solve();
            var v = legend.Value<Structs.AxColorLegend>();
            // Custom levels alone make the legend type ELT_MANUAL, with the levels kept as given.
            Assert.Equal(EColorLegendType.ELT_MANUAL, v.legendType.t);
            Assert.Equal(new[] { 1.0, 2.0, 4.0 }, v.levels);

            // A second legend with no inputs at all must give no value and say which inputs it
            // needs.
            legend = doc.Add<GH_AxSetColorLegend>();
            doc.Solve();
            Assert.Empty(legend.Out(0));
            Assert.Contains("Define LevelCount or CustomLevels or set PosNeg to true.", legend.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
        }

        [Fact]
        public void Select_result_component_puts_out_the_chosen_component_and_refills_its_list_for_a_new_kind()
        {
            var doc = Host.NewDocument();
            var select = doc.Add<GH_AxSelectResultComponent>();
            // Location "Line" and kind "Force" decide which result components the list will offer.
            doc.WireList(new GH_ENUM_ResultLocation_ValueList(), select, 0, "Line");
            var kind = doc.WireList(new GH_ENUM_ResultKind_ValueList(), select, 1, "Force");
            // The first solve comes before the menu, so the component already has its location and
            // kind.
            doc.Solve();
            select.Attributes.PerformLayout();
            select.Attributes.Selected = true;
            var menu = new System.Windows.Forms.ToolStripDropDownMenu();
            select.AppendAdditionalMenuItems(menu);
            // The menu item creates the result components list and wires it into input 2.
            menu.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Single(i => i.Text == "Create list of Result components").PerformClick();
            var components = (GH_ENUM_DisplayResultComp_ValueList)select.Params.Input[2].Sources.Single();
            int last = components.ListItems.Count - 1;
            // The last item of the list is chosen.
            components.SelectItem(last);
            doc.Solve();

            // The list is named after the location and kind it lists.
            Assert.Equal("AXISVM Line Force", components.Name);
            // The chosen item's expression is the integer of the enum value the component gives
            // out.
            Assert.Equal(components.ListItems[last].Expression, ((int)select.Value<Structs.ENUM_DisplayResultComponent>().t).ToString());

            // Choosing Displacement on the kind list and expiring it must refill the same list,
            // which is checked through its new name.
            kind.SelectItem(kind.ListItems.FindIndex(i => i.Name == "Displacement"));
            kind.ExpireSolution(false);
            doc.Solve(() => select.Out(0).Count > 0, 10);
            Assert.Equal("AXISVM Line Displacement", components.Name);
        }
    }
}
