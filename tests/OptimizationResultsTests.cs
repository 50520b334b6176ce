// Optimization results: the result of one optimization group, made from the records AxisVM gives and
// the settings of the plug-in's own settings components, split into its fields by its component.
using System.Linq;
using AxisVM;
using Grasshopper.Kernel;
using Xunit;

namespace GrassHopperToAxisVM.Tests
{
    public class OptimizationResultsTests
    {
        /// <summary>Group name, Par?, optimization utilization, allowed utilization, utilization, mass and deltaM as put out.</summary>
        static (string, bool, double, double, double, double, double) Fields(GH_AxisOptResults r)
            => (r.Value<string>(0), r.Value<bool>(1), r.Value<double>(2), r.Value<double>(3), r.Value<double>(4), r.Value<double>(5), r.Value<double>(6));

        [Fact]
        public void Optimization_results_split_into_the_record_values_the_allowed_utilization_of_the_settings_and_the_chosen_section()
        {
            Host.RegisterAxisVM();
            var doc = Host.NewDocument();
            var general = doc.Add<GH_AxisGeneralOptimizationSettings>();
            doc.WireList(new GH_ENUM_CSOptimizationObjective_ValueList(), general, 0);
            general.Set(1, 0.85);
            var parametric = doc.Add<GH_AxisOptSettings_Parametric>();
            parametric.Set(0, "Beams");
            parametric.Set(1, new AxDesignMember());
            general.Wire(0, parametric, 2);
            var candidate = doc.Add<GH_sec_Text>();
            candidate.Set(2, "I 120");
            var shapes = doc.Add<GH_AxisOptSettings_PredefinedShapes>();
            shapes.Set(0, "Shapes");
            shapes.Set(1, new AxDesignMember());
            general.Wire(0, shapes, 2);
            candidate.Wire(0, shapes, 3);
            shapes.Set(4, 0.1); shapes.Set(5, 0.4); shapes.Set(6, 0.05); shapes.Set(7, 0.2);
            doc.Solve(() => parametric.Out(0).Count + shapes.Out(0).Count == 2);

            var par = doc.Add<GH_AxisOptResults>();
            par.Set(0, new AxCSOptResults(parametric.Value<Structs.AxOptTypeSpecificSettings>(), null,
                new RCSOptimizationResultsParametric { OptimizationEfficiency = 0.8, Efficiency = 0.78, M = 21.5, DeltaM = -4, h = 0.3, b = 0.15 }));
            var ps = doc.Add<GH_AxisOptResults>();
            ps.Set(0, new AxCSOptResults(shapes.Value<Structs.AxOptTypeSpecificSettings>(), null,
                new RCSOptimizationResultsPredefinedShapes { OptimizationEfficiency = 0.7, Efficiency = 0.66, M = 10.4, DeltaM = -2, GroupCrossSection = 1 }));
            // The default result the input's own "Set" gives holds no settings: no output at all.
            var empty = doc.Add<GH_AxisOptResults>();
            empty.Set(0, new AxCSOptResults());
            doc.Solve();

            Assert.Equal(("Beams", true, 0.8, 0.85, 0.78, 21.5, -4.0), Fields(par));
            Assert.Equal(("Shapes", false, 0.7, 0.85, 0.66, 10.4, -2.0), Fields(ps));
            Assert.Equal("I 120", ps.Value<Structs.CrossSection>(7).csName);
            Assert.All(Enumerable.Range(0, 8), i => Assert.Empty(empty.Out(i)));
            Assert.Empty(empty.RuntimeMessages(GH_RuntimeMessageLevel.Error));
        }
    }
}
