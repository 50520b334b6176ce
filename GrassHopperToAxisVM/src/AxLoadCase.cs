// The goo type of a load case (the older one is AxLoadCase_OBSOLETE_V5p0).
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper wrapper around a load case: its name, type, optional load group and one list
    /// per kind of load (nodal, line, surface, domain, panel, snow, wind, masses, moving loads...).
    /// </summary>
    public class AxLoadCase : GH_Goo<Structs.AxLoadCase>
    {
        /// <summary>
        /// The copy gets its own lists and loads, so changing it leaves the source unchanged.
        /// </summary>
        public AxLoadCase(AxLoadCase e)
        {
            Value = e.Value?.Clone();
        }

        /// <summary>
        /// A load case without a load group; the struct receives id -1. The lists are kept as
        /// given, not copied.
        /// </summary>
        public AxLoadCase(List<Structs.AxNodalLoad> NL, List<Structs.AxLineConcentratedLoad> CLL, List<Structs.AxDistributedLineLoad> DLL, List<Structs.AxSelfWeight> SW, List<Structs.AxDistributedSurfaceLoad> DSL, List<Structs.AxDistributedDomainLoad> DDL, List<Structs.AxDomainPanelAreaLoad> DAL, List<Structs.AxDomainPanelFluidLoad> DFL, List<Structs.AxDomainConcentratedLoad> DCL, List<Structs.AxThermalLoad> TL, List<Structs.AxLoadPanel> LP, List<Structs.AxPanelConncentratedLoad> PCL, List<Structs.AxDomainPanelAreaLoad> PAL, List<Structs.AxDomainPanelPolyLineLoad> PPLL, List<Structs.AxDomainPanelPolyLineLoad> DPLL, List<Structs.AxSnowLoad> SL, List<Structs.AxWindLoad> WL, List<Structs.AxSupportDisplacement> SD, List<Structs.AxNodalMass> NM, List<Structs.AxLineFaultOrTC> LFTC, List<Structs.AxInfluenceLine> IL, List<Structs.AxMovingLoad> ML, List<Structs.AxSurfaceEdgeLoad> SEL, string name, Structs.ENUM_LoadCaseType lcType)
        {
            Value = new Structs.AxLoadCase(NL, CLL, DLL, SW, DSL, DDL, DAL, DFL, DCL, TL, LP, PCL, PAL, PPLL, DPLL, SL, WL, SD, NM, LFTC, IL, ML, SEL, name, lcType, -1);
        }

        /// <summary>
        /// Same as above, with a load group. Note that the struct takes the name and type before
        /// the group, the reverse of this signature.
        /// </summary>
        public AxLoadCase(List<Structs.AxNodalLoad> NL, List<Structs.AxLineConcentratedLoad> CLL, List<Structs.AxDistributedLineLoad> DLL, List<Structs.AxSelfWeight> SW, List<Structs.AxDistributedSurfaceLoad> DSL, List<Structs.AxDistributedDomainLoad> DDL, List<Structs.AxDomainPanelAreaLoad> DAL, List<Structs.AxDomainPanelFluidLoad> DFL, List<Structs.AxDomainConcentratedLoad> DCL, List<Structs.AxThermalLoad> TL, List<Structs.AxLoadPanel> LP, List<Structs.AxPanelConncentratedLoad> PCL, List<Structs.AxDomainPanelAreaLoad> PAL, List<Structs.AxDomainPanelPolyLineLoad> PPLL, List<Structs.AxDomainPanelPolyLineLoad> DPLL, List<Structs.AxSnowLoad> SL, List<Structs.AxWindLoad> WL, List<Structs.AxSupportDisplacement> SD, List<Structs.AxNodalMass> NM, List<Structs.AxLineFaultOrTC> LFTC, List<Structs.AxInfluenceLine> IL, List<Structs.AxMovingLoad> ML, List<Structs.AxSurfaceEdgeLoad> SEL, Structs.AxLoadGroup axLG, string name, Structs.ENUM_LoadCaseType lcType)
        {
            Value = new Structs.AxLoadCase(NL, CLL, DLL, SW, DSL, DDL, DAL, DFL, DCL, TL, LP, PCL, PAL, PPLL, DPLL, SL, WL, SD, NM, LFTC, IL, ML, SEL, name, lcType, axLG, -1);
        }

        public AxLoadCase() => Value = Structs.AxLoadCase.Default;
        public override IGH_Goo Duplicate() => new AxLoadCase(this);

        public override bool IsValid => Value != null;

        public override string TypeName => "AxLoadCase";

        public override string TypeDescription => "AXISVM LoadCase";
        public override string ToString() => Value?.ToString();

        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            AxLoadCase other = (AxLoadCase)obj;
            return Value == null ? other.Value == null : Value.Equals(other.Value);
        }

        /// <summary>
        /// The hash is the struct's hash, so cases that compare equal share it.
        /// </summary>
        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }
    }
}
