/*
 * Grasshopper goo wrapping the coordinate-system choice used for load components. The
 * parameterless constructor sets the default and, the first time an instance is built, fills a
 * static name-to-enum lookup from ESystem. The other constructors chain to it before replacing the
 * value. CastFrom uses that lookup for text input after trying integers. Equals and GetHashCode
 * both rely on the wrapped Value.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using GrassHopperToAxisVM;
using Grasshopper;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using AxisVM;
using static GrassHopperToAxisVM.Structs;
using Grasshopper.Kernel.Special;
using _Component = Grasshopper.Kernel.GH_Component;
using Grasshopper.Kernel.Graphs;

namespace GrassHopperToAxisVM
{
    public class ENUM_System : GH_Goo<Structs.ENUM_System>
    {
        /// <summary>
        /// Static and shared by all instances. An empty dictionary means it has not been filled
        /// yet.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting { get; private set; } = new Dictionary<string, Enum>();

        public ENUM_System()
        {
            this.Value = Structs.ENUM_System.Default;
            // The lookup is built only when still empty, so every later construction reuses it.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ESystem));
        }
    
        /// <summary>
        /// Chaining through this() fills the lookup before the cloned value overwrites the default.
        /// </summary>
        public ENUM_System(ENUM_System z) : this() { this.Value = z.Value.Clone(); }
        public ENUM_System(ESystem t) : this()
        {
            this.Value = new Structs.ENUM_System(t);
        }
        public ENUM_System(int t) : this()
        {
            this.Value = new Structs.ENUM_System(t);
        }
        public override IGH_Goo Duplicate() => new GrassHopperToAxisVM.ENUM_System(this);
        public override bool IsValid => true;
        public override string TypeName => "AxSystem";
        public override string TypeDescription => "Coordinate system of load components (global / local / reference).";
        public override bool Equals(object obj)
        {
            // An exact runtime type match is required, so derived-type instances are never equal.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }

            ENUM_System other = (ENUM_System)obj;

            return this.Value.Equals(other.Value);
        }
        public override int GetHashCode()
        {

            // Hashing the wrapped value keeps the hash consistent with Equals, which compares
            // Value.
            return Value.GetHashCode();
        }
        /// <summary>
        /// Integers are tried before names. Any value that converts to Int32 under primary or secondary rules
        /// is taken as an enum number, without a range check here.
        /// </summary>
        public override bool CastFrom(object source)
        {

            if (source == null) return false;

            int num;

            if (GH_Convert.ToInt32(source, out num, GH_Conversion.Both))
            {
                this.Value = new Structs.ENUM_System(num);
                return true;
            }

            string text;
            if (GH_Convert.ToString(source, out text, GH_Conversion.Both))
            {
                // Lookup uses the upper-cased input, so only keys stored in upper case can match.
                // An unknown name falls through to false and leaves Value unchanged.
                if (DictionaryForCasting.ContainsKey(text.ToUpper()))
                {
                    this.Value = new Structs.ENUM_System((ESystem)DictionaryForCasting[text.ToUpper()]);
                    return true;
                }
            }
            return false;
        }
        public override string ToString() => this.Value.ToString();
    }


}
