/*
 * Wraps a load group for Grasshopper: a name, a group type, a simultaneity flag, a group
 * combination type and an id. The copy constructor carries the source's id over, while groups
 * built from a name and settings get -1 in the id position. Equality and hashing both defer to the
 * wrapped group.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Structs = GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxLoadGroup : GH_Goo<Structs.AxLoadGroup>
    {
        /// <summary>
        /// Copy constructor used by Duplicate. It builds a new group from the source's fields,
        /// including its id, and then assigns nameID, lgt, simultan and lgct again from the source.
        /// </summary>
        public AxLoadGroup(AxLoadGroup e)
        {                         
             Value = new Structs.AxLoadGroup(e.Value.nameID, e.Value.lgt, e.Value.simultan, e.Value.lgct, e.Value.id);
             Value.nameID = e.Value.nameID;           
             Value.lgt = e.Value.lgt;
             Value.simultan = e.Value.simultan;
             Value.lgct = e.Value.lgct;             
             
        }
        public AxLoadGroup(string name, Structs.ENUM_LoadGroupType lgt, bool simultan, Structs.ENUM_GroupCombinationType lgct)
        {
            // The value -1 is passed in the id position for groups created here.
            Value = new Structs.AxLoadGroup(name,lgt,simultan,lgct, -1);
        }

        public AxLoadGroup() => Value = Structs.AxLoadGroup.Default;
        public override IGH_Goo Duplicate() => new AxLoadGroup(this);

        public override bool IsValid => true;

        public override string TypeName => "AxLoadGroup";

        public override string TypeDescription => "AXISVM LoadGroup";

        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // Only instances of exactly the same type are compared by their wrapped values.
            if (obj == null || !GetType().Equals(obj.GetType())) return false;
            AxLoadGroup objL = (AxLoadGroup)obj;
            return this.Value.Equals(objL.Value);
        }

        public override int GetHashCode()
        {
            // The hash is the value's hash, so groups that compare equal share it.
            return Value.GetHashCode();
        }
    }
}
