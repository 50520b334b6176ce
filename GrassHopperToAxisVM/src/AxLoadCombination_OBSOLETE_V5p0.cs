using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper wrapper around the load-combination struct.
    /// </summary>
    public class AxLoadCombination_OBSOLETE_V5p0 : GH_Goo<Structs.AxLoadCombination_OBSOLETE_V5p0>
    {
        /// <summary>
        /// This assigns a new struct to Value and then writes the source's fields into it. The factors
        /// and load-case lists are copied with ToList, so later edits to the copy's lists do not
        /// reach the source.
        /// </summary>
        public AxLoadCombination_OBSOLETE_V5p0(AxLoadCombination_OBSOLETE_V5p0 e)
        {
            Value = new Structs.AxLoadCombination_OBSOLETE_V5p0(e.Value.nameID, e.Value.lct.Clone(), e.Value.factors.ToList(), e.Value.loadcases.ToList(), e.Value.id);
            Value.nameID = e.Value.nameID;
            Value.lct = e.Value.lct;
            Value.factors = e.Value.factors.ToList();
            Value.loadcases = e.Value.loadcases.ToList();
        }

        public AxLoadCombination_OBSOLETE_V5p0(string name, Structs.ENUM_CombinationType lct, List<double> factors, List<Structs.AxLoadCase_OBSOLETE_V5p0> loadcases, int id = -1)
        {
            // The lists are copied, so the caller can reuse its own lists afterwards.
            Value = new Structs.AxLoadCombination_OBSOLETE_V5p0(name, lct.Clone(), factors.ToList(), loadcases.ToList(), id);
        }


        public AxLoadCombination_OBSOLETE_V5p0() => Value = Structs.AxLoadCombination_OBSOLETE_V5p0.Default;
        public override IGH_Goo Duplicate() => new AxLoadCombination_OBSOLETE_V5p0(this);

        public override bool IsValid => true;

        public override string TypeName => "AxLoadCombination_V5p0";

        public override string TypeDescription => "AXISVM LoadCombination";
        public override string ToString() => Value.ToString();


        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxLoadCombination_OBSOLETE_V5p0 orp = (AxLoadCombination_OBSOLETE_V5p0)obj;
                return Value.Equals(orp.Value);
            }
        }

        /// <summary>
        /// The hash is the struct's hash, so combinations that compare equal share it.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }



    }
}
