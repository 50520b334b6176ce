/*
 * Describes a load combination: a name, a combination type, and load cases paired by index with
 * their factors. The constructor copies both lists, Equals compares name, type, factors and load
 * cases, and the hash rests on the name. Clone copies the lists and the axis ids, and ToString
 * lists each case with its factor.
 */
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        //=======================================================================================
        public class AxLoadCombination
        //=======================================================================================
        {
            /// <summary>
            /// The constructor always overwrites id, nameID and lct, so these starting values never
            /// last.
            /// </summary>
            public int id = -100;
            public string nameID = "lco1";
            public ENUM_CombinationType lct = ENUM_CombinationType.Default;
            public List<double> factors = new List<double>();
            public List<AxLoadCase> loadcases = new List<AxLoadCase>();

            /// <summary>
            /// The axis ids are not constructor parameters; they stay -111 until set and are copied
            /// by Clone.
            /// </summary>
            public int axisid = -111;
            public int axisUID = -111;

            public AxLoadCombination(string name, ENUM_CombinationType lct, List<double> factors, List<AxLoadCase> loadcases, int id = -1)
            //=======================================================================================
            {
                this.id = id;
                this.nameID = name;
                this.lct = lct;
                // ToList gives the combination its own lists, so later changes to the caller's
                // lists do not show here, though the load case objects are shared.
                this.factors = factors.ToList();
                this.loadcases = loadcases.ToList();
            }

            /// <summary>
            /// Static default load combination
            /// </summary>
            public static AxLoadCombination Default { get; }

            /// <summary>
            /// Static constructor for the default load combination
            /// </summary>
            static AxLoadCombination()
            //=======================================================================================
            {
                // Default is one shared static instance named "lc1" with no factors or load cases.
                Default = new AxLoadCombination("lc1", ENUM_CombinationType.Default, new List<double>(), new List<AxLoadCase>(), -1);
            }

            /// <summary>
            /// Overrides the Object.Equals
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override bool Equals(object obj)
            //==============================================================================================================
            {
                // Rejects null and every type other than exactly AxLoadCombination.
                if (obj is not AxLoadCombination || !this.GetType().Equals(obj.GetType()))
                    return false;

                AxLoadCombination x = (AxLoadCombination)obj;
                bool isEqual = true;
                isEqual &= nameID.Equals(x.nameID);
                isEqual &= lct.Equals(x.lct);
                // Factors and load cases are compared in order, so the same pairs in a different
                // order are unequal; id and the axis ids are not compared.
                isEqual &= factors.SequenceEqual(x.factors);
                isEqual &= loadcases.SequenceEqual(x.loadcases);
                return isEqual;
            }

            /// <summary>
            /// The hash rests on nameID alone.
            /// </summary>
            public override int GetHashCode()
            {
                // Equal combinations have equal names, so they always get equal hashes; a null
                // name hashes to 0.
                return nameID?.GetHashCode() ?? 0;
            }


            public AxLoadCombination Clone()
            {
                // The constructor's ToList gives the clone new lists, but it holds the same
                // AxLoadCase objects as the source.
                var ex = new AxLoadCombination(nameID, lct.Clone(), factors, loadcases, id);
                ex.axisid = this.axisid;
                ex.axisUID = this.axisUID;
                return ex;
            }

            public override string ToString()
            {
                StringBuilder b = new StringBuilder();
                b.Append($"{nameID}\n")
                    .Append($"Load comb. type: {lct}\n");
                // Cases are listed only when each has a factor, e.g. 3 load cases with 2 factors
                // print just the name and type.
                if (factors.Count == loadcases.Count)
                {
                    for (int i = 0; i < loadcases.Count; i++)
                    {
                        b.Append($"{loadcases[i]}   Factor: {factors[i]}\n");
                    }
                }

                return b.ToString();
            }
        }
    }
}
