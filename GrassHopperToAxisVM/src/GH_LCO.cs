/*
 * Builds one AxLoadCombination from a name, a combination type, a list of load cases and a list of
 * factors. SolveInstance reads the four inputs by index and unwraps each load case wrapper into
 * its struct value, keeping the input order. It then passes everything to the AxLoadCombination
 * constructor, with -1 as the last argument. No check is made here that the factor list and the
 * load case list have the same length.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Grasshopper.Kernel;
using Rhino.Geometry;

using GrassHopperToAxisVM;
using static GrassHopperToAxisVM.Structs;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_LCO : GH_Component
    {

      
        /// <summary>
        /// Registers 'AXISVM Load Combination' with nickname AxLCO in the same AXISVM '2. Loads'
        /// panel as the load case component.
        /// </summary>
        public GH_LCO()
          : base("AXISVM Load Combination", "AxLCO",
              "Component to define Load Combinations",
              "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name of load combination", GH_ParamAccess.item);
            pManager.AddParameter(new ENUM_CombinationTypeParameter(), "LoadCombType", "LCT", "Load Combination Type", GH_ParamAccess.item);
            pManager.AddParameter(new AxLoadCaseParameter(), "AxLoadCases", "LC", "List of load cases connected to this LCO.", GH_ParamAccess.list);
            pManager.AddNumberParameter("Factors", "F", "Factors for load cases (as list). The order of the factors must correspond the order of load cases in the load case list. " +
                "A zero factor means that the respective load case does not participate in the load combination.", GH_ParamAccess.list);
        }


        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // As in GH_LC, passes 1, which here is the index of the LoadCombType input, together
            // with a combination type value list, before adding the base menu items.
            Converter.AddItem(1, new GH_ENUM_CombinationType_ValueList(), menu, "Load combination types", "load combination types");
            base.AppendAdditionalMenuItems(menu);
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLoadCombinationParameter(), "AXISVM Load Combination", "AxLCO", "AXISVM Load Combination", GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string name = null;
            ENUM_CombinationType combType = new ENUM_CombinationType();
        
            List<double> factors = new List<double>();
            List<AxLoadCase> AxLoadCases = new List<AxLoadCase>();
            List<Structs.AxLoadCase> structLoadAxisList = new List<Structs.AxLoadCase>();

            DA.GetData(0, ref name);
            DA.GetData(1, ref combType);
            DA.GetDataList(2, AxLoadCases);
            DA.GetDataList(3, factors);


            // Keeps the incoming order, which is what lets the Factors input line up with the load
            // cases by position.
            foreach (AxLoadCase edge in AxLoadCases)           
                structLoadAxisList.Add(edge.Value);


            AxLoadCombination lco = new AxLoadCombination(name, combType.Value, factors, structLoadAxisList, -1);
            DA.SetData(0, lco);
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resource1.ic_AxLoadComb; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper uses this fixed GUID to identify the component in saved definitions.
            get { return new Guid("ac6ebc2e-be69-4206-b33b-831a0cb61c5d"); }
        }
    }
}
