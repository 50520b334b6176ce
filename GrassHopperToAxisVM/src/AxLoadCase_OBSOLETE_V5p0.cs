/*
 * Wraps the load-case struct as Grasshopper goo; the struct groups lists of nodal, line, surface,
 * domain, thermal, panel and other loads under a name. Two constructors build it from those lists,
 * one with and one without a load group, and both pass -1 as the last argument. Duplicate goes
 * through the copy constructor, which clones Default and then copies fifteen fields across.
 * Equality and hashing both defer to the wrapped struct.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxLoadCase_OBSOLETE_V5p0 : GH_Goo<Structs.AxLoadCase_OBSOLETE_V5p0>
    {
        public AxLoadCase_OBSOLETE_V5p0(AxLoadCase_OBSOLETE_V5p0 e)
        {
            // Cloning gives this wrapper its own object, so the field writes below change only it
            // and not the value Default hands out. Any field not copied below keeps the value it
            // had in the clone.
            Value = Structs.AxLoadCase_OBSOLETE_V5p0.Default.Clone();
            Value.lcName = e.Value.lcName;
            Value.NL = e.Value.NL;
            Value.DLL = e.Value.DLL;
            Value.SW = e.Value.SW;
            Value.DSL = e.Value.DSL;
            Value.DDL = e.Value.DDL;
            Value.DAL = e.Value.DAL;
            Value.DCL = e.Value.DCL;
            Value.axLG = e.Value.axLG;
            Value.TL = e.Value.TL;
            Value.LP = e.Value.LP;
            Value.PCL = e.Value.PCL;
            Value.PAL = e.Value.PAL;
            Value.PPLL = e.Value.PPLL;
            Value.DPLL = e.Value.DPLL;
        }

        public AxLoadCase_OBSOLETE_V5p0(List<Structs.AxNodalLoad_OBSOLETE_V5p0> NL, List<Structs.AxDistributedLineLoad_OBSOLETE_V5p0> DLL, List<Structs.AxSelfWeight_OBSOLETE_V5p0> SW, List<Structs.AxDistributedSurfaceLoad_OBSOLETE_V5p0> DSL, List<Structs.AxDistributedDomainLoad_OBSOLETE_V5p0> DDL, List<Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0> DAL, List<Structs.AxDomainConcentratedLoad_OBSOLETE_V5p0> DCL, List<Structs.AxThermalLoad_OBSOLETE_V5p0> TL, List<Structs.AxLoadPanel_OBSOLETE_V5p0> LP, List<Structs.AxPanelConncentratedLoad_OBSOLETE_V5p0> PCL, List<Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0> PAL, List<Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> PPLL, List<Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> DPLL, string nameID)
        {
            // The name goes in as nameID and -1 goes in as the final argument; no load group is
            // passed in this overload.
            Value = new Structs.AxLoadCase_OBSOLETE_V5p0(NL, DLL, SW, DSL, DDL, DAL, DCL, TL, LP, PCL, PAL, PPLL, DPLL, nameID, -1);
        }

        public AxLoadCase_OBSOLETE_V5p0(List<Structs.AxNodalLoad_OBSOLETE_V5p0> NL, List<Structs.AxDistributedLineLoad_OBSOLETE_V5p0> DLL, List<Structs.AxSelfWeight_OBSOLETE_V5p0> SW, List<Structs.AxDistributedSurfaceLoad_OBSOLETE_V5p0> DSL, List<Structs.AxDistributedDomainLoad_OBSOLETE_V5p0> DDL, List<Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0> DAL, List<Structs.AxDomainConcentratedLoad_OBSOLETE_V5p0> DCL, List<Structs.AxThermalLoad_OBSOLETE_V5p0> TL, List<Structs.AxLoadPanel_OBSOLETE_V5p0> LP, List<Structs.AxPanelConncentratedLoad_OBSOLETE_V5p0> PCL, List<Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0> PAL, List<Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> PPLL, List<Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> DPLL, Structs.AxLoadGroup axGL, string nameID)
        {

            // Same as the overload above, except that it also records the load group axGL. The
            // name is placed before the group in the argument order.
            Value = new Structs.AxLoadCase_OBSOLETE_V5p0(NL, DLL, SW, DSL, DDL, DAL, DCL, TL, LP, PCL, PAL, PPLL, DPLL, nameID, axGL, -1);
        }

        /// <summary>
        /// Uses the struct's Default directly; unlike the copy constructor, this does not clone it.
        /// </summary>
        public AxLoadCase_OBSOLETE_V5p0() => Value = Structs.AxLoadCase_OBSOLETE_V5p0.Default;
        public override IGH_Goo Duplicate() => new AxLoadCase_OBSOLETE_V5p0(this);

        public override bool IsValid => true;

        public override string TypeName => "AxLoadCase_V5p0";

        public override string TypeDescription => "AXISVM LoadCase";
        public override string ToString() => Value.ToString();


        public override bool Equals(object obj)
        {
            // Only the exact same runtime type can compare equal; after that, the wrapped structs
            // decide.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxLoadCase_OBSOLETE_V5p0 orp = (AxLoadCase_OBSOLETE_V5p0)obj;
                return Value.Equals(orp.Value);
            }
        }

        /// <summary>
        /// The hash is the struct's hash, so cases that compare equal share it.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }



    }
}
