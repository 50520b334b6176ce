// LoadFill of the V5p1 component: V5p1 calls it but holds none. Its twin V5p0 holds one for the
// same load case types (GrassHopperToAxisVMComponent_OBSOLETE_V5p0.Loads.cs), so V5p1 hands it its model.
using System.Collections.Generic;
using Grasshopper.Kernel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p1 : GH_Component
    {
        /// <summary>
        /// Sends every non-null load case in loadlist to the model through the V5p0 LoadFill; the
        /// load panels it sends go to lp_sent and its errors to errorList, as if it were this
        /// component's own.
        /// </summary>
        public List<Structs.AxLoadCase_OBSOLETE_V5p0> LoadFill(List<AxLoadCase_OBSOLETE_V5p0> loadlist)
        {
            return new GrassHopperToAxisVMComponent_OBSOLETE_V5p0().LoadFill(loadlist, axLoads, axLoadcases, axSurfaces, axDomains, axLoadPanels, lp_sent, errorList);
        }
    }

    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p0
    {
        /// <summary>LoadFill on another component's model, load panel list and error list.</summary>
        internal List<Structs.AxLoadCase_OBSOLETE_V5p0> LoadFill(List<AxLoadCase_OBSOLETE_V5p0> loadlist, AxisVMLoads loads, AxisVMLoadCases loadCases,
            AxisVMSurfaces surfaces, AxisVMDomains domains, IAxisVMLoadPanels loadPanels, List<Structs.AxLoadPanel_OBSOLETE_V5p0> lpSent, List<AXISVMError> errors)
        {
            axLoads = loads;
            axLoadcases = loadCases;
            axSurfaces = surfaces;
            axDomains = domains;
            axLoadPanels = loadPanels;
            lp_sent = lpSent;
            errorList = errors;
            return LoadFill(loadlist);
        }
    }
}
