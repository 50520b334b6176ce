/*
 * Assembles one load combination from a name, a combination type, a list of load cases and a list
 * of factors, where factor i belongs to load case i. The load case wrappers are unwrapped to their
 * struct values and handed, together with the factors, to the combination struct, which becomes
 * the single output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
public class GH_LCO_OBSOLETE_V5p0: GH_Component
{
    public GH_LCO_OBSOLETE_V5p0()
        : base("AXISVM Load Combination_V5p0", "AxLCO", "Component to define Load Combinations", "AXISVM", "Loads")
    { }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
        pManager.AddTextParameter("Name", "N", "Name of load combination", GH_ParamAccess.item);
        pManager.AddParameter(new ENUM_CombinationTypeParameter(), "LoadCombType", "LCT", "Load Combination Type", GH_ParamAccess.item);

        // Load cases and factors are both list inputs, so one solve receives the whole
        // combination.
        pManager.AddParameter(new AxLoadCaseParameter_OBSOLETE_V5p0(), "LoadCases", "LC", "List of load cases connected to this LCO.", GH_ParamAccess.list);
        pManager.AddNumberParameter("Factors", "F", "Factors for load cases (as list). The order of the factors must correspond the order of load cases in the load case list." +
            " A zero factor means that the respective load case does not participate in the load combination.", GH_ParamAccess.list);
    }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 1 is the LoadCombType input registered above.
            Converter.AddItem(1, new GH_ENUM_CombinationType_ValueList(), menu, "Load combination types", "load combination types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
        pManager.AddParameter(new AxLoadCombinationParameter_OBSOLETE_V5p0(), "AXISVM Load Combination", "AxLCO", "AXISVM Load Combination", GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
        string name = null;
        ENUM_CombinationType lcotype = new ENUM_CombinationType();
        List<double> lcfactors = new List<double>();
        List<AxLoadCase_OBSOLETE_V5p0> ll = new List<AxLoadCase_OBSOLETE_V5p0>();
        List<Structs.AxLoadCase_OBSOLETE_V5p0> asl = new List<Structs.AxLoadCase_OBSOLETE_V5p0>();

        DA.GetData(0, ref name);
        DA.GetData(1, ref lcotype);
        DA.GetDataList<AxLoadCase_OBSOLETE_V5p0>(2, ll);
        DA.GetDataList(3, lcfactors);

        // Unwrapping keeps the input order, so positions in asl still line up with lcfactors. For
        // example, with cases [A, B] and factors [1.35, 1.5], A pairs with 1.35 and B pairs with
        // 1.5.
        foreach (AxLoadCase_OBSOLETE_V5p0 AxLC in ll){ asl.Add(AxLC.Value); }

        Structs.AxLoadCombination_OBSOLETE_V5p0 lco = new Structs.AxLoadCombination_OBSOLETE_V5p0(name, lcotype.Value, lcfactors, asl, -1);

        DA.SetData(0, lco);
    }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar while saved definitions still find
        /// it by this fixed GUID.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxLoadComb;
        public override Guid ComponentGuid => new Guid("e1f06993-16c3-46f9-a25a-15af3aef6a7f");
    }
    }
