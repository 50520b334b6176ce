/*
 * Wraps the AxisVM member local x orientation as Grasshopper data, so components can pass it on,
 * duplicate it, compare it and convert to it. Each instance starts at the struct's Default value,
 * and the copy, enum and integer constructors then replace it. CastFrom here accepts integer input
 * only, and input of any other kind is rejected.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using AxisVM;
using Structs = GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_MemberLocXOrientation : GH_Goo<Structs.ENUM_MemberLocXOrientation>
    {
        private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();

        public static Dictionary<string, System.Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }


        /// <summary>
        /// The copy, enum and integer constructors all chain here, so each starts from Default
        /// before its own assignment.
        /// </summary>
        public ENUM_MemberLocXOrientation()
        { this.Value = Structs.ENUM_MemberLocXOrientation.Default; }
        /// <summary>
        /// Duplicate uses this constructor, which swaps the default for a Clone of the source's
        /// value.
        /// </summary>
        public ENUM_MemberLocXOrientation(ENUM_MemberLocXOrientation z) : this()
        { Value = z.Value.Clone();  }
        public ENUM_MemberLocXOrientation(AxisVM.EMemberLocXOrientation t) : this()
        { Value = new Structs.ENUM_MemberLocXOrientation(t); }
        public ENUM_MemberLocXOrientation(int t) : this()
        { Value = new Structs.ENUM_MemberLocXOrientation(t); }

        public override IGH_Goo Duplicate() => new ENUM_MemberLocXOrientation(this);

        public override bool IsValid => true;
        public override string TypeName => "AxMemberLocalXDir";
        public override string TypeDescription => "Local x direction with respect to the node with the lower index.";
        /// <summary>
        /// Returns true only for an object of the exact same runtime type whose wrapped value is
        /// equal; null or a derived type gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_MemberLocXOrientation m = (ENUM_MemberLocXOrientation)obj;
                return Value.Equals(m.Value);
            }
        }
        /// <summary>
        /// Hashes the wrapped value so that hashing agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }


        /// <summary>
        /// Only sources that Grasshopper can convert to an integer succeed; null and any other
        /// input return false and keep the current Value.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) return false;
            int i;
            // The converted integer goes to the struct constructor without a range check here.
            if (GH_Convert.ToInt32(source, out i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_MemberLocXOrientation(i);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Display text comes from the wrapped value's ToString.
        /// </summary>
        public override string ToString() => this.Value.ToString();
    }
}
