// 1. Elements: releases, spring characteristics, CLT panels, cross-sections, diaphragm, domains and
// their thickness and eccentricity, edge hinges and gaps; inputs set or wired as a user would.
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Xunit;

namespace GrassHopperToAxisVM.Tests
{
    public class ElementsTests
    {
        /// <summary>
        /// A 4 by 3 rectangle in the XY plane whose fifth point repeats the first, so the polyline
        /// is closed with four edges. Square.Take(4) drops that repeat and gives the open contour
        /// used in the refusal test.
        /// </summary>
        static readonly Polyline Square = new Polyline(new[] { new Point3d(0, 0, 0), new Point3d(4, 0, 0), new Point3d(4, 3, 0), new Point3d(0, 3, 0), new Point3d(0, 0, 0) });

        /// <summary>
        /// Expression-bodied, so every read builds a new Material. Domains given Concrete never
        /// share one instance, and each reads back the name C25/30.
        /// </summary>
        static Material Concrete => new Material("Eurocode", "C25/30");

        /// <summary>
        /// Keeps only error-level runtime messages, as a list that Assert.Contains and Assert.Empty
        /// can check after a solve. Tests that expect warnings read them through RuntimeMessages
        /// with the warning level instead.
        /// </summary>
        static List<string> Errors(IGH_ActiveObject c) => c.RuntimeMessages(GH_RuntimeMessageLevel.Error).ToList();

        /// <summary>Puts the component on the canvas and lays it out, as the canvas does when it draws it.</summary>
        static T Placed<T>(GH_Document doc) where T : IGH_Component, new()
        {
            var c = doc.Add<T>();
            // Tests that click the component's Menu items before any solve, such as the shape
            // choice of a parametric section, build their components through this helper.
            c.Attributes.PerformLayout();
            return c;
        }

        /// <summary>A parametric I section: h, b, tw, tf.</summary>
        static GH_CS_Parametric ISection(GH_Document doc, string name, params double[] dims)
        {
            var cs = Placed<GH_CS_Parametric>(doc);
            cs.Set(0, name);
            for (int i = 0; i < dims.Length; i++) cs.Set(i + 1, dims[i]);
            // ExpireSolution(false) only marks the component for recomputation and starts no
            // solution, so the values set above are used on the next doc.Solve or Send.
            cs.ExpireSolution(false);
            return cs;
        }

        // ---- releases and spring characteristics ----

        [Fact]
        public void Beam_end_release_goes_to_its_DOF_in_Beam_End_Releases()
        {
            var doc = Host.NewDocument();
            var hinge = doc.Add<GH_AxRelease>();
            // The value list selects ERT_HINGED and is wired to input 0 of the single release, its
            // release type.
            doc.WireList(new GH_ENUM_ReleaseType_ValueList(), hinge, 0, "ERT_HINGED");
            var releases = doc.Add<GH_AxReleases>();
            // The single release goes to input 4, which the asserts show to be the yy degree of
            // freedom; the other six inputs stay unwired.
            hinge.Wire(0, releases, 4);
            doc.Solve();

            Assert.Equal(EReleaseType.ERT_HINGED, hinge.Value<Structs.AxRelease>().release.t);
            var rs = releases.Value<Structs.AxReleases>();
            Assert.Equal(EReleaseType.ERT_HINGED, rs.yy.release.t);
            // Every unwired degree of freedom must keep the release type of
            // Structs.AxRelease.Default, so a release wired to one DOF does not spread to the
            // others.
            Assert.All(new[] { rs.x, rs.y, rs.z, rs.xx, rs.zz, rs.ew }, r => Assert.Equal(Structs.AxRelease.Default.release.t, r.release.t));
            // The releases component must raise no problem when only one of its inputs is wired.
            Assert.Empty(releases.Problems());
        }

        /// <summary>The rotational linear spring characteristic K1 (K = 5000) and a semi-rigid release on it.</summary>
        internal static (GH_AxisSpringCharacteristics_LIN spring, GH_AxRelease release) SemiRigid(GH_Document doc)
        {
            // Input 0 is the name K1, by which the release later refers to the spring in
            // r.func.name.
            var spring = doc.Add<GH_AxisSpringCharacteristics_LIN>();
            spring.Set(0, "K1");
            // The DOF type is rotational. K goes to input 2 as 5000, and the damping type list at
            // input 5 is wired with no item named.
            doc.WireList(new GH_ENUM_SpringParDOFType_ValueList(), spring, 1, "SpringDOFRotDeg");
            spring.Set(2, 5000.0);
            doc.WireList(new GH_ENUM_SpringParDampingType_ValueList(), spring, 5);
            var release = doc.Add<GH_AxRelease>();
            // The release type is semi-rigid, so this release needs a spring function on input 1.
            doc.WireList(new GH_ENUM_ReleaseType_ValueList(), release, 0, "ERT_SEMIRIGID");
            // The spring's output feeds input 1 of the release. Without it, a semi-rigid release
            // puts out nothing and errors, as the refusal test below shows.
            spring.Wire(0, release, 1);
            return (spring, release);
        }

        [Fact]
        public void Linear_spring_characteristic_makes_a_semi_rigid_release()
        {
            var doc = Host.NewDocument();
            var (spring, release) = SemiRigid(doc);
            doc.Solve();

            var sc = spring.Value<Structs.AxSpringCharacteristics>();
            // The tuple checks name, DOF type and K in one assert: K1, eSpringDOFRotDeg and 5000.
            Assert.Equal(("K1", ESpringParDOFType.eSpringDOFRotDeg, 5000.0), (sc.name, sc.springDOFType.t, sc.k));
            Assert.Equal(5000.0, sc.kVib);   // Kvib follows K when nothing is wired to it
            var r = release.Value<Structs.AxRelease>();
            Assert.Equal(EReleaseType.ERT_SEMIRIGID, r.release.t);
            // The release carries the spring through func, identified by the spring's name K1.
            Assert.Equal("K1", r.func.name);
        }

        [Fact]
        public void Release_needs_a_valid_type_and_a_function_only_when_semi_rigid()
        {
            var doc = Host.NewDocument();
            // Semi-rigid with nothing wired to its function input.
            var semi = doc.Add<GH_AxRelease>();
            doc.WireList(new GH_ENUM_ReleaseType_ValueList(), semi, 0, "ERT_SEMIRIGID");
            var other = doc.Add<GH_AxRelease>();
            // ERT_NORELEASE is not one of the three types the release accepts.
            doc.WireList(new GH_ENUM_ReleaseType_ValueList(), other, 0, "ERT_NORELEASE");
            doc.Solve();

            // A refusal leaves output 0 empty rather than putting out a partial release.
            Assert.Empty(semi.Out(0));
            Assert.Contains("Define the spring characteristic or its function index for the selected release type.", Errors(semi));
            Assert.Empty(other.Out(0));
            Assert.Contains("Invalid release type. Select Rigid, Hinged or Semi-Rigid.", Errors(other));
        }

        [Fact]
        public void Linear_spring_characteristic_refuses_all_zero_and_warping()
        {
            var doc = Host.NewDocument();
            var zero = doc.Add<GH_AxisSpringCharacteristics_LIN>();
            zero.Set(0, "Z");
            // The DOF is translational, K is 0, and Kvib and Cu stay unwired. Because Kvib follows
            // K when unwired, all three come out zero.
            doc.WireList(new GH_ENUM_SpringParDOFType_ValueList(), zero, 1, "SpringDOFTrans");
            zero.Set(2, 0.0);
            doc.WireList(new GH_ENUM_SpringParDampingType_ValueList(), zero, 5);
            var warping = doc.Add<GH_AxisSpringCharacteristics_LIN>();
            warping.Set(0, "W");
            // K is the non-zero 10, so the warping DOF type is the only reason for the refusal.
            doc.WireList(new GH_ENUM_SpringParDOFType_ValueList(), warping, 1, "SpringDOFRotWarp");
            warping.Set(2, 10.0);
            doc.WireList(new GH_ENUM_SpringParDampingType_ValueList(), warping, 5);
            doc.Solve();

            Assert.Empty(zero.Out(0));
            Assert.Contains("K, Kvib and Cu inputs are zero. Define at least one non-zero input.", Errors(zero));
            Assert.Empty(warping.Out(0));
            Assert.Contains("This component is not applicable for warping characteristics.", Errors(warping));
        }

        // ---- CLT panels ----

        [Fact]
        public void CLT_panel_from_layers_takes_an_odd_count_of_at_least_three_layers()
        {
            var doc = Host.NewDocument();
            var panel = doc.Add<GH_XLAMFromLayers>();
            panel.Set(0, "My CLT");
            // Three thicknesses, 0.04, 0.02 and 0.04, are odd in count and at least three, so the
            // panel passes and keeps them in the given order.
            panel.Set(1, 0.04, 0.02, 0.04);
            var even = doc.Add<GH_XLAMFromLayers>();
            even.Set(0, "Even");
            // Four layers are enough in number but even.
            even.Set(1, 0.04, 0.02, 0.02, 0.04);
            var two = doc.Add<GH_XLAMFromLayers>();
            two.Set(0, "Two");
            // Two layers are fewer than three. The count is also even; the test only requires the
            // count message among the errors.
            two.Set(1, 0.04, 0.04);
            doc.Solve();

            var p = panel.Value<Structs.AxXLAMPanel>();
            Assert.Equal("My CLT", p.name);
            Assert.Equal(new[] { 0.04, 0.02, 0.04 }, p.layerThicknesses);
            Assert.Empty(even.Out(0));
            Assert.Contains("Number of layers must be an odd number.", Errors(even));
            Assert.Empty(two.Out(0));
            Assert.Contains("At least 3 layer thickness value is required.", Errors(two));
        }

        [Fact]
        public void CLT_panel_from_text_finds_the_panel_and_checks_its_manufacturer()
        {
            // Registers AxisVM before the document is made, so the panel catalog can be read.
            Host.RegisterAxisVM();
            var doc = Host.NewDocument();
            var first = doc.Add<GH_XLAMFromText>();
            // The manufacturer input 0 is left empty, so the panel is found by name alone and
            // comes back with manufacturer KLH.
            first.Set(1, "5(100)sTT");
            var given = doc.Add<GH_XLAMFromText>();
            // The manufacturer is given with a bar between its two words; the panel reads it back
            // with a space in its place.
            given.Set(0, "X-Lam|Dolomiti");
            given.Set(1, "3(60)sTT");
            var wrong = doc.Add<GH_XLAMFromText>();
            // A manufacturer that does not match 3(60)sTT causes a refusal rather than a lookup
            // under another maker.
            wrong.Set(0, "Nobody");
            wrong.Set(1, "3(60)sTT");
            var unknown = doc.Add<GH_XLAMFromText>();
            // STT differs from the catalog name 3(60)sTT only by the case of one letter, and the
            // lookup does not find it.
            unknown.Set(1, "3(60)STT");
            // Solve is given a condition that holds once the two lookups that succeed have each
            // put one panel on output 0. The two refused ones put out none.
            doc.Solve(() => first.Out(0).Count + given.Out(0).Count == 2);

            var p = first.Value<Structs.AxXLAMPanel>();
            Assert.Equal(("KLH", "5(100)sTT"), (p.manufacturer, p.name));
            p = given.Value<Structs.AxXLAMPanel>();
            Assert.Equal(("X-Lam Dolomiti", "3(60)sTT"), (p.manufacturer, p.name));
            Assert.Empty(wrong.Out(0));
            Assert.Contains("The manufacturer does not match the CLT panel name.", Errors(wrong));
            Assert.Empty(unknown.Out(0));
            Assert.Contains("CLT panel name is not found in the catalog.", Errors(unknown));
        }

        [Fact]
        public void CLT_panel_chosen_and_saved_comes_back_when_the_document_is_opened()
        {
            Host.RegisterAxisVM();
            // Manufacturer and PanelName hold the choice saved with the component. Write stores
            // them in a GH_Chunk named panel, as saving a document would.
            var saved = new GH_XLAMPanel { Manufacturer = "X-Lam|Dolomiti", PanelName = "3(60)sTT" };
            var chunk = new GH_IO.Serialization.GH_Chunk("panel");
            saved.Write(chunk);

            var doc = Host.NewDocument();
            var panel = doc.Add<GH_XLAMPanel>();
            // Read restores the choice onto a fresh component in a new document. Solve then waits
            // until it puts out one panel from the catalog.
            panel.Read(chunk);
            doc.Solve(() => panel.Out(0).Count == 1);

            var p = panel.Value<Structs.AxXLAMPanel>();
            Assert.Equal(("X-Lam Dolomiti", "3(60)sTT"), (p.manufacturer, p.name));
            // The component's Message shows the panel name without the manufacturer.
            Assert.Equal("3(60)sTT", panel.Message);
        }

        // ---- cross-sections ----

        [Fact]
        public void Parametric_cross_section_takes_the_dimensions_of_its_shape()
        {
            var doc = Host.NewDocument();
            var cs = ISection(doc, "I 300", 0.3, 0.15, 0.008, 0.012);
            doc.Solve();

            // Only the first five inputs are compared, so inputs after the shape's dimensions are
            // not part of this check.
            Assert.Equal(new[] { "Name", "h", "b", "tw", "tf" }, cs.Params.Input.Take(5).Select(p => p.Name));
            var section = cs.Value<Structs.CrossSection>();
            Assert.Equal("I 300", section.csName);
            Assert.Equal(ECrossSectionShapeEx.cssI, section.crs_param.Shape);
            // The dimensions land in CSParameterList in input order and are read back through
            // DoubleValue.
            Assert.Equal(new[] { 0.3, 0.15, 0.008, 0.012 }, section.crs_param.CSParameterList.Take(4).Select(p => p.DoubleValue));
        }

        [Fact]
        public void Composite_parametric_cross_section_takes_materials_for_its_parts()
        {
            var doc = Host.NewDocument();
            var cs = Placed<GH_CS_Parametric>(doc);
            // The shape menu items are named after ECrossSectionShapeEx values. Clicking
            // COMPOSITE_PIPE changes the inputs at once, with no solve needed.
            cs.Menu.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Single(i => i.Name == nameof(ECrossSectionShapeEx.COMPOSITE_PIPE)).PerformClick();

            // Only inputs of type MaterialParameter are compared. This shape has exactly three:
            // outer, fill and section material, in that order.
            Assert.Equal(new[] { "OuterMaterial", "FillMaterial", "CSMaterial" }, cs.Params.Input.OfType<MaterialParameter>().Select(p => p.Name));
        }

        [Fact]
        public void Deconstruct_cross_section_gives_back_the_dimensions_under_their_names()
        {
            var doc = Host.NewDocument();
            var cs = ISection(doc, "I 300", 0.3, 0.15, 0.008, 0.012);
            var parts = doc.Add<GH_AxDeconstructCS>();
            // Output 0 of the section goes to input 0 of the deconstruct component.
            cs.Wire(0, parts, 0);
            doc.Solve();

            Assert.Equal(new[] { "h", "b", "tw", "tf" }, parts.Params.Output.Select(p => p.Name));
            // Each of the four renamed outputs holds one number, so 0.3, 0.15, 0.008 and 0.012
            // come back at outputs 0 to 3.
            Assert.Equal(new[] { 0.3, 0.15, 0.008, 0.012 }, Enumerable.Range(0, 4).Select(i => parts.Values<double>(i).Single()));
            Assert.Equal("I-Shape", parts.Message);
        }

        /// <summary>The section input with a null item beside a section, as a list with a gap gives it.</summary>
        static GH_AxDeconstructCS DeconstructWithAGap(GH_Document doc)
        {
            var cs = ISection(doc, "I 300", 0.3, 0.15, 0.008, 0.012);
            // Solved first, so cs.Out can hand over the finished section.
            doc.Solve();
            var sections = new Grasshopper.Kernel.Data.GH_Structure<CrossSection>();
            // A null and then the section share path {0}, giving a gap at index 0 and the section
            // at index 1.
            sections.Append(null, new Grasshopper.Kernel.Data.GH_Path(0));
            sections.Append(cs.Out<CrossSection>(0), new Grasshopper.Kernel.Data.GH_Path(0));
            var parts = doc.Add<GH_AxDeconstructCS>();
            ((CrossSectionParameter)parts.Params.Input[0]).SetPersistentData(sections);
            return parts;
        }

        /// <summary>A null item beside a section is passed over by the shape check and stays a null in each output.</summary>
        [Fact]
        public void Deconstruct_cross_section_keeps_a_null_item_as_a_gap_in_its_outputs()
        {
            var doc = Host.NewDocument();
            var parts = DeconstructWithAGap(doc);
            doc.Solve();

            // The null item causes no error.
            Assert.Empty(Errors(parts));
            // Output 0 counts two items, the gap and h, yet Values<double> yields only 0.3. The
            // null counts in VolatileDataCount but carries no number.
            Assert.Equal(2, parts.Params.Output[0].VolatileDataCount);
            Assert.Equal(new[] { 0.3 }, parts.Values<double>(0));
        }

        /// <summary>Match outputs takes the first section that is not null, as the solution does.</summary>
        [Fact]
        public void Deconstruct_cross_section_matches_its_outputs_to_the_section_after_a_null_item()
        {
            var doc = Host.NewDocument();
            var parts = DeconstructWithAGap(doc);
            doc.Solve();
            // A fresh drop-down receives the component's extra menu items, so Match outputs can be
            // clicked without a canvas.
            var menu = new System.Windows.Forms.ToolStripDropDownMenu();
            parts.AppendAdditionalMenuItems(menu);
            menu.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Single(i => i.Text == "Match outputs").PerformClick();

            Assert.Equal(new[] { "h", "b", "tw", "tf", "Process", "R" }, parts.Params.Output.Select(p => p.Name));
            Assert.Empty(parts.Problems());
        }

        [Fact]
        public void Parametric_cross_sections_sent_to_AxisVM_are_previewed_with_their_outlines()
        {
            // Sender returns a document with a sender component. Each section below gets its own
            // beam, so both are sent.
            var (doc, sender) = SendTests.Sender();
            var iSection = ISection(doc, "I 300", 0.3, 0.15, 0.008, 0.012);
            var rectangle = Placed<GH_CS_Parametric>(doc);
            // ECSS_Rect switches the second section to a rectangle. Its name, 0.2 at input 1 and
            // 0.4 at input 2 follow on the next line.
            rectangle.Menu.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Single(i => i.Name == "ECSS_Rect").PerformClick();
            rectangle.Set(0, "R 200"); rectangle.Set(1, 0.2); rectangle.Set(2, 0.4); rectangle.ExpireSolution(false);
            // The beams lie along X, 6 long, at Y = 0 and Y = 3, so they do not overlap.
            foreach (var (section, y) in new[] { (iSection, 0.0), (rectangle, 3.0) })
            {
                var line = doc.Add<GH_AxLine>();
                line.Set(0, new LineCurve(new Line(new Point3d(0, y, 0), new Point3d(6, y, 0))));
                line.Set(1, new Material("Eurocode", "S 235"));
                section.Wire(0, line, 2);
                doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_BEAM");
                // Each beam goes to input 2 of the sender.
                line.Wire(0, sender, 2);
            }
            doc.Send(sender);

            // Each clipping box is the section's b x h outline with 0.02 to spare on every side.
            foreach (var (section, width, height) in new[] { (iSection, 0.19, 0.34), (rectangle, 0.24, 0.44) })
            {
                Assert.True(section.IsPreviewCapable);
                var box = section.ClippingBox;
                Assert.Equal((width, height), (System.Math.Round(box.Diagonal.X, 9), System.Math.Round(box.Diagonal.Y, 9)));
            }
        }

        [Fact]
        public void Thick_polygon_cross_section_holds_its_contours_and_cannot_be_deconstructed()
        {
            var doc = Host.NewDocument();
            var polygon = doc.Add<GH_CRS_D>();
            polygon.Set(0, "Plate");
            // A 0.2 by 0.1 rectangle, closed by repeating its first point, for five points in all.
            polygon.Set(1, new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(0.2, 0, 0), new Point3d(0.2, 0.1, 0), new Point3d(0, 0.1, 0), new Point3d(0, 0, 0) }));
            // The process type at input 2 is read back as prType.
            doc.WireList(new GH_ENUM_CrossSectionProcess_ValueList(), polygon, 2, "ECSP_Welded");
            var open = doc.Add<GH_CRS_D>();
            open.Set(0, "Open");
            // Three points with no closing point. The component warns, and the test checks only
            // that warning.
            open.Set(1, new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(0.2, 0, 0), new Point3d(0.2, 0.1, 0) }));
            var parts = doc.Add<GH_AxDeconstructCS>();
            // The drawn section feeds the deconstruct component, which cannot take its dimensions
            // apart.
            polygon.Wire(0, parts, 0);
            doc.Solve();

            var drawn = polygon.Value<Structs.AxCrossSectionDrawn>();
            Assert.Equal("Plate", drawn.name);
            // Count is of points, so the closing repeat makes five points for four edges.
            Assert.Equal(5, drawn.polylines.Single().Count);
            Assert.Equal(ECrossSectionProcess.ECSP_Welded, drawn.prType.t);
            Assert.Contains("Polyline must be closed.", open.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
            Assert.Contains("This component does not work for cross-sections created with the 'AXISVM Cross-Section - Thick Polygon' component.", parts.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
            // Besides the warning, no dimension comes out of a drawn section.
            Assert.Empty(parts.Out(0));
            // Nor can its outputs be matched to it: the menu item leaves them as they are.
            var menu = new System.Windows.Forms.ToolStripDropDownMenu();
            parts.AppendAdditionalMenuItems(menu);
            menu.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Single(i => i.Text == "Match outputs").PerformClick();
            Assert.Equal(4, parts.Params.Output.Count);
        }

        [Fact]
        public void Thick_polygon_cross_section_sent_again_with_a_hole_added_or_taken_away_keeps_its_contours_in_AxisVM()
        {
            // Beside a catalog section (the beam of SentBeam), as a user sends both.
            var (doc, sender, _) = DesignTests.SentBeam();
            // The outer contour is 0.2 by 0.1. The hole runs from 0.05 to 0.15 in X and from 0.03
            // to 0.07 in Y, wholly inside it, and its points run in the opposite turning
            // direction.
            var outer = new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(0.2, 0, 0), new Point3d(0.2, 0.1, 0), new Point3d(0, 0.1, 0), new Point3d(0, 0, 0) });
            var hole = new PolylineCurve(new[] { new Point3d(0.05, 0.03, 0), new Point3d(0.05, 0.07, 0), new Point3d(0.15, 0.07, 0), new Point3d(0.15, 0.03, 0), new Point3d(0.05, 0.03, 0) });
            var polygon = doc.Add<GH_CRS_D>();
            polygon.Set(0, "Plate");
            polygon.Set(1, outer);
            var line = doc.Add<GH_AxLine>();
            line.Set(0, new LineCurve(new Line(new Point3d(0, 3, 0), new Point3d(6, 3, 0))));
            // The only GH_mat_Text in the document comes from SentBeam, and its material feeds
            // this beam too.
            doc.Objects.OfType<GH_mat_Text>().Single().Wire(0, line, 1);
            polygon.Wire(0, line, 2);
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_BEAM");
            // Waits for the line to put out its beam before it is wired to the sender, so the
            // first send holds both beams.
            doc.Solve(() => line.Out(0).Count > 0);
            line.Wire(0, sender, 2);
            // The first send carries the plate with the outer contour only.
            var model = doc.Send(sender);

            // The plate is sent again with the hole added, then again with it taken away. After
            // each send, the section held in AxisVM must have as many polygons as contours given:
            // two, then one.
            foreach (var contours in new[] { new[] { outer, hole }, new[] { outer } })
            {
                // Setting an array puts both curves on input 1 as a list.
                polygon.Set(1, contours);
                polygon.ExpireSolution(false);
                doc.Send(sender);
                // The section is found by its name, Plate, in the model returned by the first
                // send, which later sends update.
                var plate = model.CrossSections[model.CrossSections.IndexOf("Plate")];
                // On failure, the message describes the model and lists the sender's errors from
                // its output 0.
                Assert.True(plate.ShapePolygonList.Count == contours.Length, Host.Describe(model) + " | errors: " + string.Join("; ", sender.Out(0)));
            }
        }

        [Fact]
        public void Cross_section_from_text_refuses_a_name_not_in_the_catalog_and_a_table_that_does_not_fit()
        {
            // Its found section is tested in ComponentTests; here the lookups that fail.
            Host.RegisterAxisVM();
            var doc = Host.NewDocument();
            var unknown = doc.Add<GH_sec_Text>();
            // Input 2 is the section name. I 999 is given with no table and no shape.
            unknown.Set(2, "I 999");
            var wrongTable = doc.Add<GH_sec_Text>();
            // Input 1 is the table name.
            wrongTable.Set(1, "NoSuchTable");
            wrongTable.Set(2, "I 120");
            var shortShape = doc.Add<GH_sec_Text>();
            shortShape.Set(0, "I"); shortShape.Set(2, "I 120");
            var wrongShape = doc.Add<GH_sec_Text>();
            wrongShape.Set(0, "U"); wrongShape.Set(2, "I 120");
            // The catalog may first answer "AXISVM Catalog is loading...", so Solve continues
            // until none of the four components shows that error.
            doc.Solve(() => new[] { unknown, wrongTable, shortShape, wrongShape }.SelectMany(Errors).All(e => e != "AXISVM Catalog is loading..."));

            Assert.Empty(unknown.Out(0));
            Assert.Contains("Cross-section is not found in the catalog.", Errors(unknown));
            Assert.Contains("Table name and/or CS shape does not fit to other inputs.", Errors(wrongTable));
            // A shape that fits the name raises no error at all.
            Assert.Empty(Errors(shortShape));
            Assert.Contains("Table name and/or CS shape does not fit to other inputs.", Errors(wrongShape));
        }

        /// <summary>Material Custom, timber: the type set on the unwired Type input stays in the material when the component solves again, here after a new name.</summary>
        [Fact]
        public void Material_Custom_keeps_the_timber_type_set_on_its_input_when_it_solves_again()
        {
            var doc = Host.NewDocument();
            var mat = doc.Add<GH_Mat_Custom>();
            mat.Attributes.PerformLayout();
            // Clicking Timber sets the material type. The item is found by its text among all
            // ToolStripItems of the menu.
            mat.Menu.Items.OfType<System.Windows.Forms.ToolStripItem>().Single(i => i.Text == "Timber").PerformClick();
            mat.Set(0, "GL 24h custom");
            // The design code input 1 gets ndcEuroCode.
            doc.WireList(new GH_ENUM_NationalDesignCode_ValueList(), mat, 1, "ndcEuroCode");
            // Inputs from fixInputCount onward belong to the chosen material type. Each Number
            // input gets 1.0, and every other input, the Type input among them, gets ttTimberLong.
            for (int i = mat.fixInputCount; i < mat.Params.Input.Count; i++)
                if (mat.Params.Input[i].TypeName == "Number") mat.Set(i, 1.0);
                else mat.Set(i, new ENUM_TimberType(ETimberType.ttTimberLong));
            mat.ExpireSolution(false);
            doc.Solve();
            // The material is solved once, then renamed and solved again. The second solution must
            // not reset the Type input, which nothing is wired to.
            mat.Set(0, "GL 24h");
            mat.ExpireSolution(false);
            doc.Solve();

            var m = mat.Value<Structs.Material>();
            Assert.Equal(("GL 24h", EMaterialType.mtTimber), (m.name, m.matProps.MatType));
            // Exactly one entry of MatParameterList has type ETimberType, and it must still hold
            // ttTimberLong.
            Assert.Equal(ETimberType.ttTimberLong, m.matProps.MatParameterList.Single(p => p.Type == typeof(ETimberType)).TimberType);
        }

        // ---- diaphragm, edge hinge, gap ----

        static GH_AxLine Edge(GH_Document doc)
        {
            var line = doc.Add<GH_AxLine>();
            // Spans (0,0,0) to (4,0,0), the same as the Square's first edge, so it lies on a
            // domain's contour.
            line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(4, 0, 0))));
            // A simple line rather than a beam, so no material or section is wired.
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_SIMPLELINE");
            return line;
        }

        [Fact]
        public void Diaphragm_holds_its_lines_and_takes_only_a_plate_working_plane()
        {
            var doc = Host.NewDocument();
            var line = Edge(doc);
            var diaphragm = doc.Add<GH_Diaphragm>();
            line.Wire(0, diaphragm, 0);
            doc.WireList(new GH_ENUM_DegreeOfFreedom_ValueList(), diaphragm, 1, "DOF_PLATEXZ");
            var wrong = doc.Add<GH_Diaphragm>();
            line.Wire(0, wrong, 0);
            // EDOF_ALL is not a plate plane. The same line feeds both diaphragms, so the plane is
            // the only difference between them.
            doc.WireList(new GH_ENUM_DegreeOfFreedom_ValueList(), wrong, 1, "EDOF_ALL");
            doc.Solve();

            var d = diaphragm.Value<Structs.AxDiaphragm>();
            Assert.Equal(EDegreeOfFreedom.DOF_PLATEXZ, d.degreeOfFreedom.t);
            // Assert.Same shows the diaphragm keeps the very AxisLine the line component put out,
            // not a copy.
            Assert.Same(line.Value<Structs.AxisLine>(), d.lines);
            Assert.Empty(wrong.Out(0));
            Assert.Contains("Invalid working plane is selected. Choose PlateXY, PlateXZ or PlateYZ.", Errors(wrong));
        }

        [Fact]
        public void Rigid_element_diaphragm_cloned_stays_a_rigid_element_with_its_AxisVM_id()
        {
            var doc = Host.NewDocument();
            var line = Edge(doc);
            // The V5p0 line component takes a Line, not a curve, at input 0.
            var oldLine = doc.Add<GH_AxLine_OBSOLETE_V5p0>();
            oldLine.Set(0, new Line(new Point3d(0, 0, 0), new Point3d(4, 0, 0)));
            doc.Solve();

            // axis_id 3 is set by hand, as AxisVM would give it after a send.
            var rigid = new Structs.AxDiaphragm(line.Value<Structs.AxisLine>()) { axis_id = 3 };
            var copy = rigid.Clone();
            // Clone must keep both the kind, sitRigidBody, and the id.
            Assert.Equal((GHAxSelectItemType.sitRigidBody, 3), (copy.SelectItemType, copy.axis_id));
            // The copy must also compare equal to the original.
            Assert.Equal(rigid, copy);
            var old = new Structs.AxDiaphragm_OBSOLETE_V5p0(oldLine.Value<Structs.AxisLine_OBSOLETE_V5p0>()) { axis_id = 3 };
            var oldCopy = old.Clone();
            // The V5p0 diaphragm marks a rigid body with isRigidBody rather than a select item
            // type.
            Assert.Equal((true, 3), (oldCopy.isRigidBody, oldCopy.axis_id));
            Assert.Equal(old, oldCopy);
        }

        [Fact]
        public void Edge_hinge_joins_a_line_and_a_domain_with_its_stiffnesses()
        {
            var doc = Host.NewDocument();
            var line = Edge(doc);
            // The Square shell, whose first edge coincides with the line.
            var domain = Domain(doc);
            var stiffness = doc.Add<GH_XYZXXYYZZ>();
            // Input 0 is x at 1e7 and input 3 is xx at 250; all other stiffnesses stay unset.
            stiffness.Set(0, 1e7); stiffness.Set(3, 250.0);
            var hinge = doc.Add<GH_EC>();
            line.Wire(0, hinge, 0);
            domain.Wire(0, hinge, 1);
            stiffness.Wire(0, hinge, 2);
            doc.Solve();

            var eh = hinge.Value<Structs.AxEdgeConnection>();
            Assert.Same(line.Value<Structs.AxisLine>(), eh.line);
            // Like the diaphragm, the hinge holds the line's and the domain's own objects.
            Assert.Same(domain.Value<Structs.AxisDomain>(), eh.domain);
            Assert.Equal((1e7, 250.0), (eh.stiffnesses.x, eh.stiffnesses.xx));
        }

        [Fact]
        public void Gap_is_a_gap_line_with_its_stiffnesses_and_opening()
        {
            var doc = Host.NewDocument();
            var gap = doc.Add<GH_Gap>();
            // A vertical gap, 0.5 long, rising from the origin.
            gap.Set(0, new Line(new Point3d(0, 0, 0), new Point3d(0, 0, 0.5)));
            doc.WireList(new GH_ENUM_MemberLocXOrientation_ValueList(), gap, 1, "MLXO_START_TO_END");
            doc.WireList(new GH_ENUM_GapType_ValueList(), gap, 2, "EGT_GapOnly");
            // Input 5 is the initial opening, 0.002. Inputs 3 and 4 are left alone.
            gap.Set(5, 0.002);
            doc.Solve();

            var l = gap.Value<Structs.AxisLine>();
            Assert.Equal(ELineType.LT_GAP, l.lineType.t);
            // The end point shows the line kept as given, running from the origin upward.
            Assert.Equal(new Point3d(0, 0, 0.5), l.line.Single().PointAtEnd);
            // With inputs 3 and 4 unset, the active and inactive stiffnesses come out as 1e8 and
            // 1.0.
            Assert.Equal((1e8, 1.0, 0.002), (l.activeStiffness, l.inactiveStiffness, l.initialOpening));
        }

        [Fact]
        public void Hollow_core_domain_and_gap_V5p0_put_out_their_item()
        {
            var doc = Host.NewDocument();
            var domain = doc.Add<GH_AxDomainHollowCore_OBSOLETE_V5p0>();
            // The V5p0 inputs take the surface type as text and a V5p0 material with code
            // ndcEuroCode.
            domain.Set(0, new PolylineCurve(Square)); domain.Set(1, "ST_PLATE"); domain.Set(3, new Material_OBSOLETE_V5p0("ndcEuroCode", "C25/30"));
            // Inputs 8 and 11 come back as d_DIST 0.3 and b_width 0.2; input 12 gets 0.15.
            domain.Set(8, 0.3); domain.Set(11, 0.2); domain.Set(12, 0.15);
            var gap = doc.Add<GH_Gap_OBSOLETE_V5p0>();
            gap.Set(0, new Line(new Point3d(0, 0, 0), new Point3d(0, 0, 0.5)));
            doc.Solve();

            Assert.Equal((0.3, 0.2), (domain.Value<Structs.AxisDomain_OBSOLETE_V5p0>().d_DIST, domain.Value<Structs.AxisDomain_OBSOLETE_V5p0>().b_width));
            // Given only its line, the V5p0 gap still makes an LT_GAP line.
            Assert.Equal(ELineType.LT_GAP, gap.Value<Structs.AxisLine_OBSOLETE_V5p0>().lineType.t);
            Assert.Empty(domain.Problems().Concat(gap.Problems()));
        }

        /// <summary>A V5p0 hollow-core domain that holds model ids, internalised in its parameter, keeps its kind and its ids.</summary>
        [Fact]
        public void Internalised_V5p0_domain_keeps_its_kind_and_model_ids()
        {
            var doc = Host.NewDocument();
            var domain = doc.Add<GH_AxDomainHollowCore_OBSOLETE_V5p0>();
            domain.Set(0, new PolylineCurve(Square)); domain.Set(1, "ST_PLATE"); domain.Set(3, new Material_OBSOLETE_V5p0("ndcEuroCode", "C25/30"));
            domain.Set(8, 0.3); domain.Set(11, 0.2); domain.Set(12, 0.15);
            doc.Solve();
            // The object the component put out is changed in place: ids 1 to 4 for points, 5 to 8
            // for lines, 9 for the mesh surface and 10 for the domain.
            var sent = domain.Out<AxisDomain_OBSOLETE_V5p0>(0);
            sent.Value.axisid_point.AddRange(new[] { 1, 2, 3, 4 }); sent.Value.axisid_line.AddRange(new[] { 5, 6, 7, 8 });
            sent.Value.axisid_meshSurface.Add(9); sent.Value.axisid_domain.Add(10);
            // A bare parameter with nothing wired, which holds the domain only as persistent data.
            var kept = doc.Add<AxisDomainParameter_OBSOLETE_V5p0>();
            kept.SetPersistentData(sent);   // Internalise data
            doc.Solve();

            var d = kept.VolatileData.AllData(true).OfType<AxisDomain_OBSOLETE_V5p0>().Single().Value;
            Assert.Equal(Structs.DomainType.HOLLOW, d.TYPE);
            // The ids must come back in their own lists and order, so the concatenation reads 1 to
            // 10.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, d.axisid_point.Concat(d.axisid_line).Concat(d.axisid_meshSurface).Concat(d.axisid_domain));
        }

        // ---- domains ----

        static GH_AxDomain Domain(GH_Document doc)
        {
            var domain = doc.Add<GH_AxDomain>();
            domain.Set(0, new PolylineCurve(Square));
            // ST_SHELL at input 1, thickness 0.2 at input 2 and a fresh Concrete at input 3. The
            // domain comes back unsolved, so tests can change inputs before solving.
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), domain, 1, "ST_SHELL");
            domain.Set(2, 0.2);
            domain.Set(3, Concrete);
            return domain;
        }

        [Fact]
        public void Domain_takes_its_contour_thickness_material_and_holes()
        {
            var doc = Host.NewDocument();
            var domain = Domain(doc);
            // A circle of radius 0.5 centred at (2, 1.5), the middle of the 4 by 3 contour, so the
            // hole lies fully inside it.
            domain.Set(5, new Circle(new Point3d(2, 1.5, 0), 0.5).ToNurbsCurve());
            var asMesh = doc.Add(new AxisMeshParameter());
            // With the domain's output as its source, the mesh parameter casts the domain into an
            // AxisMesh on the solve.
            asMesh.AddSource(domain.Params.Output[0]);
            doc.Solve();

            var d = domain.Value<Structs.AxisDomain>();
            Assert.Equal(Structs.DomainType.SIMPLE, d.TYPE);
            Assert.Equal(4, d.polyline.Count);   // the contour's four edges
            Assert.Equal(ESurfaceType.ST_SHELL, d.surfaceType.t);
            Assert.Equal(0.2, d.thickness.thicknesses.x);
            Assert.Equal("C25/30", d.material.name);
            Assert.Single(d.holes);
            Assert.Empty(domain.Problems());
            // Wired into a mesh input, the domain casts to a mesh of its one quad.
            var m = ((AxisMesh)asMesh.VolatileData.AllData(true).Single()).Value;
            // The contour is one quad: four vertices and one face. The mesh keeps the domain's 0.2
            // thickness.
            Assert.Equal((4, 1, 0.2), (m.mesh.Vertices.Count, m.mesh.Faces.Count, m.thickness));
        }

        [Fact]
        public void Domain_refuses_an_open_contour_and_a_hole_outside_it()
        {
            var doc = Host.NewDocument();
            var open = Domain(doc);
            // Four points without the closing repeat, so the contour ends at (0,3,0) rather than
            // at its start.
            open.Set(0, new PolylineCurve(Square.Take(4)));
            var outside = Domain(doc);
            // Centred at (10,10), far outside the 4 by 3 contour.
            outside.Set(5, new Circle(new Point3d(10, 10, 0), 0.5).ToNurbsCurve());
            doc.Solve();

            // The open contour raises only a warning, yet no domain comes out.
            Assert.Empty(open.Out(0));
            Assert.Contains("Polyline: input is missing / not closed.", open.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
            // The outside hole is dropped with a warning, while the domain itself is still put
            // out.
            Assert.Empty(outside.Value<Structs.AxisDomain>().holes);
            Assert.Contains(outside.RuntimeMessages(GH_RuntimeMessageLevel.Warning), m => m.StartsWith("Hole is out of domain contour"));
        }

        [Fact]
        public void Domain_is_sent_to_AxisVM_with_its_edges_surface_attributes_and_material()
        {
            // The material is looked up in the catalog first: a domain whose material comes on a
            // later solution is sent again (see the report).
            Host.RegisterAxisVM();
            var doc = Host.NewDocument();
            var material = doc.Add<GH_mat_Text>();
            material.Set(1, "C25/30");
            // The material is looked up by name at input 1. Solve waits until it puts out one
            // material, so the domain sees it on its first solution.
            doc.Solve(() => material.Out(0).Count == 1);
            var domain = Domain(doc);
            // Takes the helper's Concrete off input 3, so the catalog material wired next is the
            // one used.
            domain.Set(3);
            material.Wire(0, domain, 3);
            var settings = doc.Add<GH_AxisSettings>();
            // Settings input 0 is set true. Settings feed sender input 0, and the domain feeds
            // sender input 6.
            settings.Set(0, true);
            var sender = doc.Add<GrassHopperToAxisVMComponent>();
            settings.Wire(0, sender, 0);
            domain.Wire(0, sender, 6);

            var model = doc.Send(sender);

            Assert.Equal(1, model.Domains.Count);
            // Four lines, one for each contour edge of the Square.
            Assert.Equal(4, model.Lines.Count);
            // Host.Held lists what the model holds. Args[1] of the single domain is its surface
            // attributes.
            var attr = (RSurfaceAttr)Host.Held(model.Domains).Single().Args[1];
            Assert.Equal((ESurfaceType.ST_SHELL, 0.2), (attr.SurfaceType, attr.Thickness));
            // MaterialId counts from 1 and the Held list from 0, hence the minus one: id 1 reads
            // item 0.
            Assert.Equal("C25/30", Host.Held(model.Materials)[attr.MaterialId - 1].Name);
            // Its constant thickness and zero eccentricity send no variable thickness or eccentricity.
            Assert.DoesNotContain(((AxisVM.Standin.StandinObject)model.Domains).StdValues.Keys, k => k.StartsWith("#VariableThickness") || k.StartsWith("#Excentricity"));
        }

        [Fact]
        public void Variable_thickness_needs_its_reference_points_and_feeds_a_domain()
        {
            var (doc, sender) = SendTests.Sender();
            var thicknesses = doc.Add<GH_XYZ>();
            // X, Y and Z of one vector give three thicknesses: 0.2, 0.3 and 0.4.
            thicknesses.Set(0, 0.2); thicknesses.Set(1, 0.3); thicknesses.Set(2, 0.4);
            // Local helper: the type goes to input 0, P1 (0,0,0) and P2 (4,0,0) to inputs 1 and 2,
            // and the thicknesses to input 4. Input 3, the third point, is left to the caller.
            GH_DomainThickness Thickness(string type)
            {
                var thickness = doc.Add<GH_DomainThickness>();
                doc.WireList(new GH_ENUM_DomainVariableThicknessType_ValueList(), thickness, 0, type);
                thickness.Set(1, new Point3d(0, 0, 0));
                thickness.Set(2, new Point3d(4, 0, 0));
                thicknesses.Wire(0, thickness, 4);
                return thickness;
            }
            var oneWay = Thickness("DVTT_OneWay");
            var domain = Domain(doc);
            // Takes the helper's constant 0.2 off input 2, so the one-way thickness wired next is
            // the domain's thickness.
            domain.Set(2);
            oneWay.Wire(0, domain, 2);
            // Two-way with no third point, so it is refused.
            var missing = Thickness("DVTT_TwoWay");
            var twoWay = Thickness("DVTT_TwoWay");
            // The third point (0,3,0) goes to input 3 of the two-way thickness.
            twoWay.Set(3, new Point3d(0, 3, 0));
            var sent = Domain(doc);
            sent.Set(2);
            twoWay.Wire(0, sent, 2);
            // Only this domain is sent; the one-way domain is checked without a send.
            sent.Wire(0, sender, 6);
            var model = doc.Send(sender);

            var t = oneWay.Value<Structs.AxDomainThickness>();
            // A one-way thickness uses the first two values, 0.2 and 0.3.
            Assert.Equal((EDomainVariableThicknessType.DVTT_OneWay, 0.2, 0.3), (t.type.t, t.thicknesses.x, t.thicknesses.y));
            Assert.Equal((new Point3d(0, 0, 0), new Point3d(4, 0, 0)), (t.P1, t.P2));
            // The domain holds the thickness object itself.
            Assert.Same(t, domain.Value<Structs.AxisDomain>().thickness);
            Assert.Empty(missing.Out(0));
            Assert.Contains("Point 3 input is required for this thickness type.", Errors(missing));
            // A two-way thickness reaches AxisVM with its third point and thickness.
            var v = (RDomainVariableThickness)((object[])((AxisVM.Standin.StandinObject)model.Domains).StdValues["#VariableThickness|1"])[0];
            // Worked example: t3 is the Z value 0.4, and P3.y is 3 from the point (0,3,0).
            Assert.Equal((EDomainVariableThicknessType.DVTT_TwoWay, 0.4, 3.0), (v.VariableThicknessType, v.t3, v.P3.y));
        }

        [Fact]
        public void Domain_eccentricity_needs_its_points_for_a_varying_type_and_a_group_for_same_domains()
        {
            var doc = Host.NewDocument();
            var values = doc.Add<GH_XYZ>();
            // X = 0.05 and Y = -0.05; Z is left unset.
            values.Set(0, 0.05); values.Set(1, -0.05);
            var ecc = doc.Add<GH_DomainEccentricity>();
            // Unidirectional type, with two points at inputs 1 and 2 and the values at input 4.
            doc.WireList(new GH_ENUM_DomainExcentricityType_ValueList(), ecc, 0, "DET_Unidirectional");
            ecc.Set(1, new Point3d(0, 0, 0));
            ecc.Set(2, new Point3d(0, 3, 0));
            values.Wire(0, ecc, 4);
            // Same type and values, but only point 1 is given.
            var noPoint = doc.Add<GH_DomainEccentricity>();
            doc.WireList(new GH_ENUM_DomainExcentricityType_ValueList(), noPoint, 0, "DET_Unidirectional");
            noPoint.Set(1, new Point3d(0, 0, 0));
            values.Wire(0, noPoint, 4);
            // Same-domains type with no group id. Nothing else is set.
            var noGroup = doc.Add<GH_DomainEccentricity>();
            doc.WireList(new GH_ENUM_DomainExcentricityType_ValueList(), noGroup, 0, "DET_SameDomains");
            var constant = doc.Add<GH_DomainEccentricity>();
            // Constant type with only the values wired.
            doc.WireList(new GH_ENUM_DomainExcentricityType_ValueList(), constant, 0, "DEXC_CONSTANT");
            values.Wire(0, constant, 4);
            doc.Solve();

            var e = ecc.Value<Structs.AxDomainEccentricity>();
            Assert.Equal((EDomainExcentricityType.DET_Unidirectional, 0.05, -0.05), (e.type.t, e.eccentricities.x, e.eccentricities.y));
            Assert.Equal(new Point3d(0, 3, 0), e.P2);
            Assert.Empty(noPoint.Out(0));
            Assert.Contains("Point 2 input is required for this ecc. type.", noPoint.Problems());
            Assert.Empty(noGroup.Out(0));
            // These two messages are looked for in Problems() rather than Errors.
            Assert.Contains("GroupID is required for this ecc. type.", noGroup.Problems());
            // A constant eccentricity shows its one value, a unidirectional one its two.
            Assert.Equal(("Ecc. type: DEXC_CONSTANT, Ecc.: 0.05", "Ecc. type: DET_Unidirectional, Ecc.: 0.05, -0.05"),
                (constant.Value<Structs.AxDomainEccentricity>().ToString().Split('\n')[0], e.ToString().Split('\n')[0]));
        }

        [Fact]
        public void CLT_domain_holds_its_panel_and_timber_settings()
        {
            var (doc, sender) = SendTests.Sender();
            var panel = doc.Add<GH_XLAMFromLayers>();
            panel.Set(0, "My CLT");
            // The same three layers as in the layered panel test.
            panel.Set(1, 0.04, 0.02, 0.04);
            var domain = doc.Add<GH_AxDomainXLAM>();
            domain.Set(0, new PolylineCurve(Square));
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), domain, 1, "ST_SHELL");
            var timber = doc.Add<GH_mat_Text>();
            // Timber looked up by name in the catalog and wired to input 2, the domain material.
            timber.Set(1, "GL24h");
            timber.Wire(0, domain, 2);
            // The panel goes to input 5. The top layer direction at input 6 is wired with no item
            // named, service class 2 goes to input 7, and input 9 is set true.
            panel.Wire(0, domain, 5);
            doc.WireList(new GH_ENUM_XLAMTopLayerDirection_ValueList(), domain, 6);
            doc.WireList(new GH_ENUM_XLAMServiceClass_ValueList(), domain, 7, "EXLAMServiceClass_Class2");
            domain.Set(9, true);
            var catalogPanel = doc.Add<GH_XLAMFromText>();
            catalogPanel.Set(1, "5(100)sTT");
            var catalogDomain = doc.Add<GH_AxDomainXLAM>();
            // The same 4 by 3 contour lifted 3 in Z, so the two domains lie apart.
            catalogDomain.Set(0, new PolylineCurve(new Polyline(Square.Select(p => p + new Vector3d(0, 0, 3)))));
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), catalogDomain, 1, "ST_SHELL");
            timber.Wire(0, catalogDomain, 2);
            catalogPanel.Wire(0, catalogDomain, 5);
            // Solve waits until the domain on the catalog panel puts out a domain.
            doc.Solve(() => catalogDomain.Out(0).Count == 1);

            var d = domain.Value<Structs.AxisDomain>();
            Assert.Equal(Structs.DomainType.XLAM, d.TYPE);
            Assert.Equal("My CLT", d.xlamPanel.name);
            Assert.Equal(EXLAMServiceClass.EXLAMServiceClass_Class2, d.serviceClass.t);
            // k_def 0.8, k_sys true and k_fin false result, though only the service class and
            // input 9 are given among these settings.
            Assert.Equal((0.8, true, false), (d.k_def, d.k_sys, d.k_fin));
            Assert.Equal("GL24h", d.material.name);
            // A timber material passes, and the panel's CLT settings reach AxisVM.
            Assert.DoesNotContain("Timber material is required.", Errors(domain));

            domain.Wire(0, sender, 6);
            // Both domains go to sender input 6, the layered one first.
            catalogDomain.Wire(0, sender, 6);
            var model = doc.Send(sender);

            // Both panels are held in AxisVM, by their names, and each domain is a CLT domain of its panel.
            Assert.Empty(sender.Out(0));
            var panels = Host.Held(model.XLAMpanels);
            // The catalog panel is held under manufacturer and name joined by a space: KLH
            // 5(100)sTT.
            Assert.Equal(new[] { "My CLT", "KLH 5(100)sTT" }, panels.Select(i => i.Name));
            // Args[1] of the first held panel is its array of layer thicknesses.
            Assert.Equal(new[] { 0.04, 0.02, 0.04 }, (System.Array)panels[0].Args[1]);
            // Worked example: panels are numbered from 1 in the order held, so My CLT is index 1
            // and the catalog panel index 2.
            foreach (var (sent, index) in new[] { (domain, 1), (catalogDomain, 2) })
            {
                int id = sent.Value<Structs.AxisDomain>().axisid_domain.Single();
                var clt = new RXLAMParams();
                // GetXLAMParameters_V161 fills clt by ref for the given domain id.
                model.Domains.GetXLAMParameters_V161(id, ref clt);
                Assert.Equal((ELongBoolean.lbTrue, index), (model.Domains.get_IsXLAM(id), clt.XLAMindex));
            }
        }

        [Fact]
        public void Composite_rib_domain_holds_its_ribs()
        {
            var doc = Host.NewDocument();
            var rib = ISection(doc, "Rib", 0.3, 0.15, 0.008, 0.012);
            var domain = doc.Add<GH_AxDomainCompositeRib>();
            domain.Set(0, new PolylineCurve(Square));
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), domain, 1, "ST_SHELL");
            // Thickness 0.12 at input 2, and Concrete at input 3.
            domain.Set(2, 0.12);
            domain.Set(3, Concrete);
            // Ribs run in Y. Input 8 gets 1.5, read back as d_DIST, and input 9 gets S 235, read
            // back as the rib material.
            doc.WireList(new GH_ENUM_XYDirection_ValueList(), domain, 7, "XY_Y");
            domain.Set(8, 1.5);
            domain.Set(9, new Material("Eurocode", "S 235"));
            rib.Wire(0, domain, 10);
            // The rib eccentricity type at input 11 is wired with no item named. Input 13 is set
            // true and read back as actualRibs.
            doc.WireList(new GH_ENUM_DomainCompRibEccType_ValueList(), domain, 11);
            domain.Set(13, true);
            doc.Solve();

            var d = domain.Value<Structs.AxisDomain>();
            Assert.Equal(Structs.DomainType.COMPOSITE, d.TYPE);
            Assert.Equal((EXYDirection.XY_Y, 1.5, true), (d.dir.t, d.d_DIST, d.actualRibs));
            Assert.Equal(("S 235", "Rib"), (d.ribMaterial.name, d.ribCRS.csName));
            // The slab keeps the Concrete from input 3, apart from the ribs' S 235.
            Assert.Equal("C25/30", d.material.name);
        }

        [Fact]
        public void Custom_stiffness_domain_holds_its_matrices_and_asks_for_those_its_element_type_needs()
        {
            var doc = Host.NewDocument();
            // A has 1e6 at [0,0], D has 2e3 at [1,1], and S is 2 by 2 with 5e5 at [0,0]; all other
            // entries are zero.
            var a = new Matrix(3, 3); a[0, 0] = 1e6;
            var d3 = new Matrix(3, 3); d3[1, 1] = 2e3;
            var s = new Matrix(2, 2); s[0, 0] = 5e5;
            var plate = doc.Add<GH_AxDomainStiff>();
            plate.Set(0, new PolylineCurve(Square));
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), plate, 1, "ST_PLATE");
            plate.Set(3, Concrete);
            // A goes to input 6, D to 8 and S to 9 on both domains. Neither gets a B matrix or a
            // thickness.
            plate.Set(6, a); plate.Set(8, d3); plate.Set(9, s);
            var shell = doc.Add<GH_AxDomainStiff>();
            shell.Set(0, new PolylineCurve(Square));
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), shell, 1, "ST_SHELL");
            shell.Set(3, Concrete);
            shell.Set(6, a); shell.Set(8, d3); shell.Set(9, s);
            doc.Solve();

            var d = plate.Value<Structs.AxisDomain>();
            Assert.Equal(Structs.DomainType.CUSTOM, d.TYPE);
            Assert.Equal((1e6, 2e3, 5e5), (d.A[0, 0], d.D[1, 1], d.S[0, 0]));
            Assert.Empty(shell.Out(0));
            // The whole error list is compared, so a missing B is the shell's only error.
            Assert.Equal(new[] { "Matrix B input is required for this surface element type." }, Errors(shell));
        }

        /// <summary>A rectangular hole with its height but no width gives no hollow-core domain, on the current component and on the V5p0 one.</summary>
        [Fact]
        public void Hollow_core_domain_with_rectangular_holes_needs_their_width()
        {
            var doc = Host.NewDocument();
            var domain = doc.Add<GH_AxDomainHollowCore>();
            domain.Set(0, new PolylineCurve(Square));
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), domain, 1, "ST_PLATE");
            domain.Set(3, Concrete);
            // Holes use input 8, 0.3, with a rectangular type at input 9.
            domain.Set(8, 0.3);
            doc.WireList(new GH_ENUM_HollowHoleType_ValueList(), domain, 9, "EHHTRectangle");
            // Input 12 gets 0.15, but input 11, which gave b_width in the V5p0 test above, stays
            // empty.
            domain.Set(12, 0.15);
            var old = doc.Add<GH_AxDomainHollowCore_OBSOLETE_V5p0>();
            // The V5p0 component gets the same inputs in its own forms.
            old.Set(0, new PolylineCurve(Square)); old.Set(1, "ST_PLATE"); old.Set(3, new Material_OBSOLETE_V5p0("ndcEuroCode", "C25/30"));
            old.Set(8, 0.3);
            doc.WireList(new GH_ENUM_HollowHoleType_ValueList(), old, 9, "EHHTRectangle");
            old.Set(12, 0.15);
            doc.Solve();

            Assert.Empty(domain.Out(0));
            Assert.Empty(old.Out(0));
            // Components of two different types are checked, through IGH_Component, for the same
            // message.
            Assert.All(new[] { domain, (IGH_Component)old }, c => Assert.Contains("b_width input is required for rectangular hole type.", Errors(c)));
        }

        [Fact]
        public void Hollow_core_domain_holds_its_holes_needs_the_diameter_of_circular_ones_and_refuses_a_membrane()
        {
            var doc = Host.NewDocument();
            var domain = doc.Add<GH_AxDomainHollowCore>();
            domain.Set(0, new PolylineCurve(Square));
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), domain, 1, "ST_PLATE");
            // Thickness 0.32 and hole spacing input 0.3; circular holes with diameter 0.2 at input
            // 10.
            domain.Set(2, 0.32);
            domain.Set(3, Concrete);
            doc.WireList(new GH_ENUM_XYDirection_ValueList(), domain, 7, "XYD_X");
            domain.Set(8, 0.3);
            doc.WireList(new GH_ENUM_HollowHoleType_ValueList(), domain, 9, "EHHTCircle");
            domain.Set(10, 0.2);
            // The same setup without input 10, so no diameter is given.
            var noDiameter = doc.Add<GH_AxDomainHollowCore>();
            noDiameter.Set(0, new PolylineCurve(Square));
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), noDiameter, 1, "ST_PLATE");
            noDiameter.Set(3, Concrete);
            noDiameter.Set(8, 0.3);
            doc.WireList(new GH_ENUM_HollowHoleType_ValueList(), noDiameter, 9, "EHHTCircle");
            var membrane = doc.Add<GH_AxDomainHollowCore>();
            membrane.Set(0, new PolylineCurve(Square));
            // ST_MembraneStress. This domain also lacks a diameter, but only the surface type
            // message is required.
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), membrane, 1, "ST_MembraneStress");
            membrane.Set(3, Concrete);
            membrane.Set(8, 0.3);
            doc.WireList(new GH_ENUM_HollowHoleType_ValueList(), membrane, 9, "EHHTCircle");
            doc.Solve();

            var d = domain.Value<Structs.AxisDomain>();
            Assert.Equal(Structs.DomainType.HOLLOW, d.TYPE);
            // Input 2 comes back as the thickness, input 8 as d_DIST, and input 10 as Fi_diameter.
            Assert.Equal((0.32, 0.3, EHollowHoleType.EHHTCircle, 0.2), (d.thickness.thicknesses.x, d.d_DIST, d.holeType.t, d.Fi_diameter));
            Assert.Empty(noDiameter.Out(0));
            Assert.Contains("Fi_diameter input is required for circular hole type.", Errors(noDiameter));
            Assert.Contains("Surface element type is invalid for this domain type.", Errors(membrane));
        }

        [Fact]
        public void Ribbed_domain_holds_its_ribs_in_both_directions_takes_a_plate_and_refuses_a_membrane()
        {
            var (doc, sender) = SendTests.Sender();
            var domain = doc.Add<GH_AxDomainRibbed>();
            domain.Set(0, new PolylineCurve(Square));
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), domain, 1, "ST_SHELL");
            domain.Set(2, 0.1);
            var concrete = doc.Add<GH_mat_Text>();
            concrete.Set(1, "C25/30");
            concrete.Wire(0, domain, 3);
            domain.Set(4, 0.05);
            // Inputs 7, 8 and 9 come back as xh, xw and xd. A custom eccentricity type goes to
            // input 10.
            domain.Set(7, 0.4); domain.Set(8, 0.2); domain.Set(9, 1.2);
            doc.WireList(new GH_ENUM_AutoEccentricityType_ValueList(), domain, 10, "AET_Custom");
            // Inputs 12, 13 and 14 come back as yh, yw and yd, with a custom eccentricity type at
            // input 15.
            domain.Set(12, 0.5); domain.Set(13, 0.25); domain.Set(14, 1.5);
            doc.WireList(new GH_ENUM_AutoEccentricityType_ValueList(), domain, 15, "AET_Custom");
            // Input 17 is set true; once sent, AxisVM reports actual ribs for this domain.
            domain.Set(17, true);
            var membrane = doc.Add<GH_AxDomainRibbed>();
            membrane.Set(0, new PolylineCurve(Square));
            // A membrane element type, which a ribbed domain refuses.
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), membrane, 1, "ST_MembraneStrain");
            membrane.Set(3, Concrete);
            var plate = doc.Add<GH_AxDomainRibbed>();
            plate.Set(0, new PolylineCurve(Square));
            // A plate with no ribs given must not get the surface type message.
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), plate, 1, "ST_PLATE");
            plate.Set(3, Concrete);
            // Solve waits for the ribbed domain, whose concrete comes from the catalog.
            doc.Solve(() => domain.Out(0).Count == 1);

            var d = domain.Value<Structs.AxisDomain>();
            Assert.Equal(Structs.DomainType.RIBBED, d.TYPE);
            Assert.Equal((0.4, 0.2, 1.2), (d.xh, d.xw, d.xd));
            Assert.Equal((0.5, 0.25, 1.5), (d.yh, d.yw, d.yd));
            Assert.Contains("Surface element type is invalid for this domain type.", membrane.Problems());
            Assert.DoesNotContain("Surface element type is invalid for this domain type.", plate.Problems());

            // A plain domain goes first, so the ribbed domain is not the model's first domain.
            var first = doc.Add<GH_AxDomain>();
            first.Set(0, new PolylineCurve(Square));
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), first, 1, "ST_SHELL");
            first.Set(2, 0.2);
            // The plain domain takes the same catalog concrete.
            concrete.Wire(0, first, 3);
            first.Wire(0, sender, 6);
            // The plain domain is wired to input 6 first, then the ribbed one.
            domain.Wire(0, sender, 6);
            var model = doc.Send(sender);

            // Sent as a ribbed, eccentric domain with actual ribs.
            Assert.Empty(sender.Out(0));
            // The id AxisVM gave the ribbed domain in the send.
            int id = domain.Value<Structs.AxisDomain>().axisid_domain.Single();
            // Starts false, so only the call can make it true.
            var actual = ELongBoolean.lbFalse;
            model.Domains.GetRibbedDomainActual(id, ref actual);
            // The domain must be ribbed, eccentric and have actual ribs.
            Assert.Equal((ELongBoolean.lbTrue, ELongBoolean.lbTrue, ELongBoolean.lbTrue), (model.Domains.get_IsRibbed(id), model.Domains.get_IsExcentic(id), actual));
        }

        [Fact]
        public void Trapezoid_domain_holds_its_deck_and_materials_and_refuses_a_membrane()
        {
            var (doc, sender) = SendTests.Sender();
            var domain = doc.Add<GH_AxDomainTrapezoid>();
            domain.Set(0, new PolylineCurve(Square));
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), domain, 1, "ST_SHELL");
            // Input 2, Concrete, becomes infillMaterial, and input 3, S 355, becomes
            // plateMaterial.
            domain.Set(2, Concrete);
            domain.Set(3, new Material("Eurocode", "S 355"));
            doc.WireList(new GH_ENUM_XYDirection_ValueList(), domain, 7, "XYD_X");
            // Input 8 gets 0.16, read back as trap_h; no other deck value is set.
            domain.Set(8, 0.16);
            var membrane = doc.Add<GH_AxDomainTrapezoid>();
            membrane.Set(0, new PolylineCurve(Square));
            // A membrane element type, with no materials given.
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), membrane, 1, "ST_MembraneStress");
            doc.Solve();

            var d = domain.Value<Structs.AxisDomain>();
            Assert.Equal(Structs.DomainType.TRAPEZOID, d.TYPE);
            Assert.Equal(("C25/30", "S 355"), (d.infillMaterial.name, d.plateMaterial.name));
            // trap_t 0.04, trap_v 0.005 and trap_d 0.2 come out although no input gave them.
            Assert.Equal((0.16, 0.04, 0.005, 0.2), (d.trap_h, d.trap_t, d.trap_v, d.trap_d));
            Assert.Empty(membrane.Out(0));
            Assert.Contains("Surface element type is invalid for this domain type.", Errors(membrane));
            // Sent, its surface takes the default material.
            domain.Wire(0, sender, 6);
            var model = doc.Send(sender);
            var attr = (RSurfaceAttr)Host.Held(model.Domains).Single().Args[1];
            // The held surface material is S 235, neither the infill C25/30 nor the plate S 355.
            // The id minus one is used as before.
            Assert.Equal("S 235", Host.Held(model.Materials)[attr.MaterialId - 1].Name);
        }
    }
}
