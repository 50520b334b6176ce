// What cuts across the components: the start, saving (GH_IO), value lists, upgrades, the
// type library check, the canvas and the preview.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxisVM;
using GH_IO.Serialization;
using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Xunit;

namespace GrassHopperToAxisVM.Tests
{
    public class CrossCuttingTests
    {
        /// <summary>
        /// The mask ORs together every GH_Exposure value above zero. An exposure made only of known
        /// flags gives 0 after &amp; ~mask, while any other bit gives a nonzero result and is
        /// flagged.
        /// </summary>
        static readonly int KnownExposures = Enum.GetValues(typeof(GH_Exposure)).Cast<int>().Where(e => e > 0).Aggregate(0, (a, b) => a | b);

        /// <summary>
        /// The test creates every type in Host.ObjectTypes and collects every fault rather than
        /// stopping at the first, so one failure message lists them all.
        /// </summary>
        [Fact]
        public void Start_registers_the_tab_and_every_object_creates_with_name_icon_and_exposure()
        {
            var types = Host.ObjectTypes.ToList();
            Assert.NotNull(Instances.ComponentServer.GetCategoryIcon("AXISVM"));
            Assert.Equal('A', Instances.ComponentServer.GetCategorySymbolName("AXISVM"));

            var faults = new List<string>();
            var guids = new Dictionary<Guid, string>();
            foreach (var type in types)
            {
                IGH_DocumentObject obj;
                // Activator wraps an exception thrown by a constructor in an outer exception, so
                // the inner message is reported when there is one.
                try { obj = (IGH_DocumentObject)Activator.CreateInstance(type); }
                catch (Exception ex) { faults.Add($"{type.Name}: {(ex.InnerException ?? ex).Message}"); continue; }
                if (string.IsNullOrWhiteSpace(obj.Name)) faults.Add($"{type.Name}: no name");
                if (obj.Icon_24x24 == null) faults.Add($"{type.Name}: no icon");
                // Hidden objects are exempt from the exposure check and from the old-version
                // check.
                bool shown = obj.Exposure != GH_Exposure.hidden;
                if (shown && ((int)obj.Exposure & ~KnownExposures) != 0) faults.Add($"{type.Name}: exposure {(int)obj.Exposure}");
                // A name ending in _V<digits>p<digits>, such as GH_AxPoint_OBSOLETE_V5p0, marks an
                // older version, which must be hidden.
                if (shown && System.Text.RegularExpressions.Regex.IsMatch(type.Name, @"_V\d+p\d+$")) faults.Add($"{type.Name}: an older version shows on the tab");
                // Guids are checked across all objects, hidden or not. The fault names the first
                // type seen with that guid.
                if (guids.TryGetValue(obj.ComponentGuid, out var other)) faults.Add($"{type.Name}: same ComponentGuid as {other}");
                else guids[obj.ComponentGuid] = type.Name;
            }
            // Requiring more than 500 objects keeps a scan that finds few types from passing with
            // no faults.
            Assert.True(guids.Count > 500, $"only {guids.Count} objects created");
            Assert.True(faults.Count == 0, string.Join("\n", faults));
        }

        [Fact]
        public void Value_lists_and_pickers_offer_one_item_per_choice()
        {
            Assert.Equal(new[] { "ELSmoothLegend, ELT_MANUAL", "Bottom, Top, Middle" }, new GH_ValueList[] { new GH_ENUM_ColorLegendType_ValueList(), new GH_ENUM_SurfaceStressPosition_ValueList() }.Select(l => string.Join(", ", l.ListItems.Select(i => i.Name))));
            string Items(GH_ValueList list) => string.Join(", ", list.ListItems.Select(i => i.Name));
            Assert.Equal("Undefined, LPET_FREEEDGE, LPET_PARAPET, LPET_CANOPYREF, LPET_AIRFOIL, LPET_AIRCONE", Items(new GH_ENUM_LoadPanelEdgeType_ValueList()));
            var surfaces = new GH_ENUM_SurfaceType_ValueList();
            Assert.Equal("ST_Unknown, ST_MembraneStress, ST_MembraneStrain, ST_PLATE, ST_SHELL", Items(surfaces));
            // The surface type list must start with ST_SHELL already selected.
            Assert.Equal("ST_SHELL", surfaces.ListItems.Single(i => i.Selected).Name);
            Assert.Equal("ContourPoint, ContourLineMidPoint, CenterPoint", Items(new GH_ENUM_SurfaceVertexType_ValueList()));
            Assert.Equal("EccentricityType_AlignmentPoint, EccentricityType_Group, EccentricityType_Rib, EccentricityType_CustomOffset, EccentricityType_Ref", Items(new GH_ENUM_LEccType_ValueList()));
            Assert.Equal("S_MCR_ByUserAllow, S_MCR_User, S_MCR_AutoLS, S_MCR_UniformBM, S_MCR_Hildidch, EMCR_AutomaticOneTwoTwentyNine", Items(new GH_ENUM_SteelMcrMethod_ValueList()));
            Assert.Equal("LST_NORMAL, LST_PASTERNAK_BEAM, LST_PASTERNAK_RIB, LST_EDGE_GLOB, LST_REFERENCE", Items(new GH_ENUM_LineSupportType_ValueList()));
            Assert.Equal("LT_TRUSS, LT_BEAM, LT_RIB, LT_CABLE, LT_SPRING, LT_GAP, LT_RIGIDLINK, LT_SIMPLELINE, LT_NN_LINK, LT_LL_LINK", Items(new GH_ENUM_LineType_ValueList()));
            Assert.Equal(new[] { "ESBLM_GeometricLength, SBLM_ABSOLUTELENGTH, S_BLM_Auto", "ESteelSLSEM_Conservative, S_SL_QUADRATIC_WITH_FINAL_SERVICE_SITUATION, ESSEM_AxisZredux",
                "LDesignMember, LCustom, LDynamic", "ESLS_Automatic, S_LS_AutoFromDiagram", "EDA_ALLOWABLE_STRESS, S_DA_Elastic", "RoofFrictionEffect_Disregard, RFE_USER_DEFINED" },
                new GH_ValueList[] { new GH_ENUM_SteelBucklingLengthMode_ValueList(), new GH_ENUM_SLSEMethod_ValueList(), new GH_ENUM_SLSLMethod_ValueList(),
                    new GH_ENUM_SteelLateralSupports_ValueList(), new GH_ENUM_SteelDesignApproach_ValueList(), new GH_ENUM_RoofFrictionEffect_ValueList() }.Select(Items));
            // The fresh drop-down holds only what the picker adds. Its five items match the five
            // names of the LineSupportType list checked above.
            var menu = new ToolStripDropDown();
            new GH_ENUM_LineSupportType().AppendAdditionalMenuItems(menu);
            Assert.Equal(5, menu.Items.Count);
            Assert.Equal(new[] { "AUTO_ECC_MID_MID, AET_Custom", "ECSP_NodesDefineAxes, ECSP_Rolled, ECSP_Welded, ECSP_ColdFormed, ROLLED_OR_COLD_FORMED",
                "DOF_NOT_RELEVANT, DOF_PLATEXY, DOF_PLATEXZ, DOF_PLATEYZ, EDOF_ALL", "NotSubdividedOrApproximal, T_Automatic, AxisIntersectionOrApproximal, NumberOfElement, CurveResolution",
                "ENST_General, NODALSUPPORT_BEAM_RELATIVE, NODALSUPPORT_EDGE_RELATIVE, NODALSUPPORT_SEISMIC_ISOLATOR, NODALSUPPORT_EDGE_REFERENCE, NODALSUPPORT_TRIEDER_RELATIVE",
                "SolutionControl_Default, eSCForce, SCFixedNodeDisplacement, SCIncrementalNodeDisplacement", "ESD_Screen, ESD_GLOBAL, ESD_SEISMIC_ISOLATOR, SPRING_UX",
                "MLXO_START_TO_END, MLXO_LINE, MEMBERLOC_EDGE1_POINT1" },
                new GH_ValueList[] { new GH_ENUM_AutoEccentricityType_ValueList(), new GH_ENUM_CrossSectionProcess_ValueList(), new GH_ENUM_DegreeOfFreedom_ValueList(),
                    new GH_ENUM_MemberMeshType_ValueList(), new GH_ENUM_NodalSupportType_ValueList(), new GH_ENUM_SolutionControl_ValueList(),
                    new GH_ENUM_SpringDirection_ValueList(), new GH_ENUM_MemberLocXOrientation_ValueList() }.Select(Items));
        }

        /// <summary>
        /// Each item's Expression must be the integer value of the enum, in the order
        /// Enum.GetValues returns, and its Name must end with the value's name. A chosen item and a
        /// typed name must both reach the parameter as that enum value.
        /// </summary>
        [Fact]
        public void Value_lists_list_their_enum_and_feed_it_to_an_input()
        {
            var axes = new GH_ENUM_Axis_ValueList();
            var values = Enum.GetValues(typeof(EAxis)).Cast<EAxis>().ToList();
            Assert.Equal(values.Select(v => ((int)v).ToString()), axes.ListItems.Select(i => i.Expression));
            Assert.All(axes.ListItems.Zip(values, (item, v) => (item, v)), p => Assert.EndsWith(p.item.Name, p.v.ToString()));

            var doc = Host.NewDocument();
            var input = doc.Add(new ENUM_AxisParameter());
            doc.Add(axes);
            // The last item is selected, so a first item chosen by default cannot pass by chance.
            axes.SelectItem(values.Count - 1);
            input.AddSource(axes);
            doc.Solve();
            Assert.Equal(values.Last(), ((ENUM_Axis)input.VolatileData.AllData(true).Single()).Value.t);

            // The same input takes the value's name as text too.
            var panel = doc.Add(new GH_Panel());
            // The name is lower-cased, so the input must match the text without regard to case.
            panel.SetUserText(values.First().ToString().ToLowerInvariant());
            input.RemoveAllSources();
            input.AddSource(panel);
            // ExpireSolution(false) marks the input stale after the source is swapped, so the next
            // Solve recomputes it from the panel.
            input.ExpireSolution(false);
            doc.Solve();
            Assert.Equal(values.First(), ((ENUM_Axis)input.VolatileData.AllData(true).Single()).Value.t);
        }

        /// <summary>
        /// Upgrade must take the old point component out of the document and put a GH_AxPoint in.
        /// The new component must keep the input wire from the point parameter and the output wire
        /// to the support.
        /// </summary>
        [Fact]
        public void Upgrades_replace_an_old_component_by_its_twin_with_its_wires()
        {
            var doc = Host.NewDocument();
            var points = doc.Add(new Param_Point());
            points.SetPersistentData(new Point3d(1, 0, 0));
            var old = doc.Add<GH_AxPoint_OBSOLETE_V5p0>();
            old.Params.Input[0].AddSource(points);
            var support = doc.Add<GH_NS>();
            old.Wire(0, support, 0);

            var upgraded = new AxisPoint_Upgrader_from_V5p0_to_V6p2().Upgrade(old, doc) as GH_AxPoint;

            Assert.NotNull(upgraded);
            Assert.DoesNotContain(old, doc.Objects);
            Assert.Contains(upgraded, doc.Objects);
            Assert.Same(points, upgraded.Params.Input[0].Sources.Single());
            Assert.Same(upgraded.Params.Output[0], support.Params.Input[0].Sources.Single());

            // The V7p1 load panel keeps the wire of its last input, the width.
            var width = doc.Add(new Param_Number());
            var oldPanel = doc.Add<GH_LP_OBSOLETE_V7p1>();
            oldPanel.Params.Input[8].AddSource(width);
            var panel = (IGH_Component)new LP_Upgrader_from_V7p1_to_V7p2().Upgrade(oldPanel, doc);
            Assert.Same(width, panel.Params.Input[8].Sources.Single());

            // Every upgrader whose old object is in the assembly leads to an object that the server can make.
            var broken = new List<string>();
            // Every non-abstract upgrader is created. EmitObject returning null counts as "cannot
            // make", and upgraders whose old object cannot be made are skipped. Broken upgraders
            // are collected so that one message lists them all.
            foreach (var t in Host.Plugin.GetTypes().Where(t => !t.IsAbstract && typeof(IGH_UpgradeObject).IsAssignableFrom(t)))
            {
                var up = (IGH_UpgradeObject)Activator.CreateInstance(t);
                if (Instances.ComponentServer.EmitObject(up.UpgradeFrom) != null && Instances.ComponentServer.EmitObject(up.UpgradeTo) == null)
                    broken.Add($"{t.Name}: upgrades to nothing");
            }
            Assert.True(broken.Count == 0, string.Join("\n", broken));
        }

        /// <summary>
        /// With AxisVM unregistered and the check reset, ToCloseAtAPIMismatch must return true and
        /// record no versions. Once AxisVM is registered, it must return false and record only the
        /// reference version, whose short form starts with "18.".
        /// </summary>
        [Fact]
        public void The_type_library_check_finds_the_registered_AxisVM_and_reports_it_missing_before()
        {
            AxisVMApplicationClass.Unregister();
            Host.ResetTypeLibraryCheck();
            Assert.True(CheckAPIVersion.ToCloseAtAPIMismatch());
            Assert.Empty(CheckAPIVersion.apiVersions);

            Host.RegisterAxisVM();
            Assert.False(CheckAPIVersion.ToCloseAtAPIMismatch());
            Assert.Equal(new[] { CheckAPIVersion.referenceVersionShort }, CheckAPIVersion.apiVersions);
            Assert.StartsWith("18.", CheckAPIVersion.referenceVersionShort);
        }

        [Fact]
        public void Value_lists_and_the_parametric_shape_menu_offer_one_item_per_choice()
        {
            Func<GH_ValueList, string> names = l => string.Join(",", l.ListItems.Select(i => i.Name));
            Assert.Equal("PF,LC_TYPE_VIBRATION,LC_TYPE_DYNAMIC,LC_TYPE_MANUAL_PRESTRESS,LC_TYPE_FIRE,LC_TYPE_CFD,LC_TYPE_SELF_WEIGHT,LC_TYPE_MOVING,lctSeismic,LCV_SEISMIC_MANUAL,LCV_IMPORTED,lctInfluenceLine",
                names(new GH_ENUM_LoadCaseType_ValueList()));
            Assert.Equal(11, new GH_ENUM_LoadGroupType_ValueList().ListItems.Count);
            Assert.Equal(12, new GH_ENUM_AnalysisType_ValueList().ListItems.Count);
            Assert.Equal("FLAT_ROOF,WSRT_MonoPitchRoof,WSRT_ReversePitchRoof,WSRT_DuopitchRoof,WSRT_TripitchRoof,WST_CANOPY,WSRT_UnClosedSpecialRoofs,CANOPY_MONOPITCH,CANOPY_DUOPITCH,WST_FREESTANDINGWALL",
                names(new GH_ENUM_WindStructureRoofType_ValueList()));
            Assert.Equal("RoofInternalPressure_AgainstEdge,RIP_INTERNALCOEFFICIENTS,RIP_OPENING,RIP_UNDEFINED", names(new GH_ENUM_RoofInternalPressure_ValueList()));

            // The menu is built as the component is first drawn.
            var section = Host.NewDocument().Add<GH_CS_Parametric>();
            // Calling SetUpParamCSMenu directly builds the menu without drawing the component.
            section.SetUpParamCSMenu();
            var items = section.Menu.Items.OfType<ToolStripMenuItem>().ToList();
            // There must be one menu item per ParametricCSList entry. Each item's Name must parse
            // as an ECrossSectionShapeEx that GetByShape resolves, and Enum.Parse throws on a name
            // that does not match. The Text must be a short shape name such as Rect, 2I or I,
            // never a raw ECSS_ or ICST_ name.
            Assert.Equal(ParametricCSHandler.ParametricCSList.Count, items.Count);
            Assert.All(items, i => Assert.NotNull(ParametricCSHandler.GetByShape((ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), i.Name))));
            var shapes = items.Select(i => i.Text).ToList();
            Assert.Contains("Rect", shapes); Assert.Contains("2I", shapes); Assert.Contains("I", shapes);
            Assert.DoesNotContain(shapes, s => s.StartsWith("ECSS_") || s.StartsWith("ICST_"));
        }

        /// <summary>
        /// The component is laid out and rendered on a bitmap, then the centre of its image button
        /// is clicked through the canvas. The click must be handled and must change
        /// ImageButtonText. After a new layout, the component's height must change.
        /// </summary>
        [Fact]
        public void Custom_attributes_lay_out_draw_and_answer_a_click()
        {
            var doc = Host.NewDocument();
            var section = doc.Add<GH_CS_Parametric>();
            section.Attributes.Pivot = new PointF(100, 100);
            section.Attributes.ExpireLayout();
            using (var bitmap = new Bitmap(400, 400))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                Host.Canvas.Render(graphics);
                var attributes = (Attributes_Custom)section.Attributes;
                // ImageButtonBounds is not public, so it is read by reflection.
                var button = (Rectangle)typeof(Attributes_Custom).GetProperty("ImageButtonBounds", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(attributes);
                Assert.True(attributes.Bounds.Contains(button), "the image button lies outside the component");
                var before = attributes.ImageButtonText;
                var height = attributes.Bounds.Height;

                // The centre uses division by 2f to keep halves. A button at X=10 with Width=21
                // gives x = 10 + 10.5 = 20.5.
                var center = new PointF(button.X + button.Width / 2f, button.Y + button.Height / 2f);
                var response = Host.Canvas.RespondToMouseDown(new GH_CanvasMouseEvent(Point.Round(center), center, MouseButtons.Left, 1));
                Assert.Equal(GH_ObjectResponse.Handled, response);
                Assert.NotEqual(before, attributes.ImageButtonText);
                // The layout is expired again so that the next render recomputes Bounds for the
                // new button text.
                attributes.ExpireLayout();
                Host.Canvas.Render(graphics);
                Assert.NotEqual(height, attributes.Bounds.Height);
            }
        }

        /// <summary>
        /// Rendering lays out the component with the drop-down showing Steel. A click at the
        /// drop-down's centre must be handled and must open the menu. The menu is closed afterwards
        /// so that it does not stay open.
        /// </summary>
        [Fact]
        public void Material_Custom_is_laid_out_and_painted_and_its_drop_down_answers_a_click()
        {
            var doc = Host.NewDocument();
            var mat = doc.Add<GH_Mat_Custom>();
            mat.Attributes.Pivot = new PointF(100, 100);
            using (var bitmap = new Bitmap(400, 400))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                Host.Canvas.Render(graphics);
                Assert.Equal("Steel", mat.currentAttributes.ButtonText);
                var button = (Rectangle)typeof(Mat_Attributes_Custom).GetProperty("ButtonBounds", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(mat.Attributes);
                Assert.True(mat.Attributes.Bounds.Contains(button), "the drop-down lies outside the component");
                var center = new PointF(button.X + button.Width / 2f, button.Y + button.Height / 2f);
                Assert.Equal(GH_ObjectResponse.Handled, Host.Canvas.RespondToMouseDown(new GH_CanvasMouseEvent(Point.Round(center), center, MouseButtons.Left, 1)));
                Assert.True(mat.Menu.Visible);
                mat.Menu.Close();
            }
        }

        /// <summary>
        /// The context menu item is found by its text. Clicking it must add one national design
        /// code value list and wire it to input 3. The list must sit left of that input, with its
        /// right edge below the input's left edge.
        /// </summary>
        [Fact]
        public void A_context_menu_item_puts_a_value_list_beside_the_input_and_wires_it()
        {
            var doc = Host.NewDocument();
            var settings = doc.Add<GH_AxisSettings>();
            settings.Attributes.PerformLayout();
            settings.Attributes.Selected = true;
            var menu = new ToolStripDropDownMenu();
            settings.AppendAdditionalMenuItems(menu);
            var item = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Create list of National design codes");

            item.PerformClick();

            var list = doc.Objects.OfType<GH_ENUM_NationalDesignCode_ValueList>().Single();
            Assert.Same(list, settings.Params.Input[3].Sources.Single());
            list.Attributes.PerformLayout();
            Assert.True(list.Attributes.Bounds.Right < settings.Params.Input[3].Attributes.Bounds.Left);
        }

        /// <summary>
        /// The line runs from (-1,2,0) to (5,2,3), so its length is √(36+0+9) ≈ 6.7. A box that
        /// holds both ends with a diagonal under 10 therefore fits the line closely.
        /// </summary>
        [Fact]
        public void A_preview_computes_the_clipping_box_of_what_it_draws()
        {
            var doc = Host.NewDocument();
            var line = doc.Add<GH_AxLine>();
            line.Set(0, new LineCurve(new Line(new Point3d(-1, 2, 0), new Point3d(5, 2, 3))));
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_SIMPLELINE");
            doc.Solve();
            var box = line.ClippingBox;
            Assert.True(box.IsValid, $"empty clipping box; {line.Out(0).Count} lines put out; {string.Join("; ", line.Problems())}");
            Assert.True(box.Contains(new Point3d(-1, 2, 0)) && box.Contains(new Point3d(5, 2, 3)), $"box {box.Min} - {box.Max}");
            Assert.True(box.Diagonal.Length < 10, $"box {box.Min} - {box.Max} is larger than the line");
        }

        [Fact]
        public void Internalised_points_and_curves_reopen_and_their_points_and_curves_preview()
        {
            var doc = Host.NewDocument();
            var points = doc.Add<GH_AxPoint>();
            points.Set(0, new Point3d(1, 2, 3), new Point3d(-4, 5, 6));
            var path = doc.Add<GH_ML_Dom_PathDef>();
            path.Set(3, new PolylineCurve(new[] { new Point3d(-1, 2, 0), new Point3d(3, 2, 0), new Point3d(8, 3, 0) }));
            // Each component is written to a chunk and read into a new instance of its own type.
            // The originals stay in the document, and the list keeps the copies in the same order.
            var reopened = new IGH_Component[] { points, path }.Select(saved =>
            {
                var chunk = new GH_Chunk("component");
                saved.Write(chunk);
                var opened = doc.Add((IGH_Component)Activator.CreateInstance(saved.GetType()));
                opened.Read(chunk);
                return opened;
            }).ToList();
            var panel = doc.Add<GH_LP>();
            panel.Set(3, new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(6, 0, 0), new Point3d(6, 4, 0), new Point3d(0, 4, 0), new Point3d(0, 0, 0) }));
            // A LoadPanelEdgeType value list is wired to input 7 of the panel with no item named.
            // The panel's output then feeds input 2 of the reopened path.
            doc.WireList(new GH_ENUM_LoadPanelEdgeType_ValueList(), panel, 7);
            panel.Wire(0, reopened[1], 2);
            doc.Solve();

            Assert.Equal(new[] { new Point3d(1, 2, 3), new Point3d(-4, 5, 6) }, reopened[0].Value<Structs.AxisPoint>().point);
            // The reopened path's point values must be the three vertices set before saving, in
            // the same order.
            Assert.Equal(new[] { new Point3d(-1, 2, 0), new Point3d(3, 2, 0), new Point3d(8, 3, 0) }, reopened[1].Values<Point3d>(0));
            // The path's points and the panel edges it meets (its Curves output) are in its clipping box.
            var box = reopened[1].ClippingBox;
            // The path spans x from -1 to 8 with y at most 3. The panel corner (6,4,0) has y = 4,
            // so it lies inside the box only if the box covers the panel edges as well.
            Assert.True(box.Contains(new Point3d(-1, 2, 0)) && box.Contains(new Point3d(8, 3, 0)) && box.Contains(new Point3d(6, 4, 0)), $"box {box.Min} - {box.Max}");
        }
    }
}
