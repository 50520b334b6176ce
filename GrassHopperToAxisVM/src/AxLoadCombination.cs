/*
 * Wraps a load combination for Grasshopper: a name, a combination type, lists of factors and load
 * cases, and an id. The constructors pass the lists through ToList, so each wrapper holds its own
 * list instances rather than the caller's. Duplicating goes through the copy constructor, and
 * equality and hashing defer to the wrapped combination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Structs = GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxLoadCombination : GH_Goo<Structs.AxLoadCombination>
    {
        /// <summary>
        /// Copy constructor used by Duplicate. It builds the value with the source's type, lists
        /// and id, then copies nameID across and sets the lists again as fresh copies. Adding or
        /// removing entries on the duplicate's lists therefore leaves the source's lists unchanged.
        /// </summary>
        public AxLoadCombination(AxLoadCombination e)
        {                         
             Value = new Structs.AxLoadCombination(string.Empty, e.Value.lct, e.Value.factors, e.Value.loadcases, e.Value.id);
             Value.nameID = e.Value.nameID;           
             Value.lct = e.Value.lct;
             Value.factors = e.Value.factors.ToList();
             Value.loadcases = e.Value.loadcases.ToList();
             
        }
        /// <summary>
        /// The id defaults to -1 when the caller does not give one.
        /// </summary>
        public AxLoadCombination(string name, Structs.ENUM_CombinationType lct, List<double> factors,  List<Structs.AxLoadCase> loadcases, int id=-1)
        {
            Value = new Structs.AxLoadCombination(name, lct.Clone(), factors.ToList(), loadcases.ToList(), id);
        }

        public AxLoadCombination() => Value = Structs.AxLoadCombination.Default;
        public override IGH_Goo Duplicate() => new AxLoadCombination(this);

        public override bool IsValid => true;

        public override string TypeName => "AxLoadCombination";

        public override string TypeDescription => "AXISVM LoadCombination";

        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // The runtime types must match exactly before the wrapped values are compared.
            if (obj == null || !GetType().Equals(obj.GetType())) return false;
            AxLoadCombination objL = (AxLoadCombination)obj;
            return this.Value.Equals(objL.Value);
        }

        public override int GetHashCode()
        {
            // The hash is the value's hash, so combinations that compare equal share it.
            return Value.GetHashCode();
        }
    }
}
