/*
 * Wraps a Structs.ENUM_LinkForcePosition value as Grasshopper goo so that a link force position
 * can travel between components and be cast from input. Unlike the other enum wrappers, its name
 * dictionary is built from GHAxLinkForcePosition, and it is filled once by the parameterless
 * constructor, which every other constructor calls first. Equality requires the same runtime type
 * and an equal wrapped value. CastFrom accepts integers first and then names looked up in upper
 * case.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_LinkForcePosition : GH_Goo<Structs.ENUM_LinkForcePosition>
    {
        #region static properties
        /// <summary>
        /// Static and shared; maps names to GHAxLinkForcePosition members for casting from text.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting { get => _dictionaryForCasting; private set => _dictionaryForCasting = value; }
        #endregion

        public ENUM_LinkForcePosition()
        {
            Value = Structs.ENUM_LinkForcePosition.Default;
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(GHAxLinkForcePosition));
        }
        public ENUM_LinkForcePosition(ENUM_LinkForcePosition z) : this()
        {
            // Calls this() first, so the dictionary is filled, then clones the source value.
            Value = z.Value.Clone();
        }
        public ENUM_LinkForcePosition(GHAxLinkForcePosition t) : this()
        {
            Value = new Structs.ENUM_LinkForcePosition(t);
        }
        public ENUM_LinkForcePosition(int t) : this()
        {
            Value = new Structs.ENUM_LinkForcePosition(t);
        }
        public override IGH_Goo Duplicate() => new ENUM_LinkForcePosition(this);

        public override bool IsValid => true;
        public override string TypeName => "AxLinkForcePosition";
        public override string TypeDescription => "Link force positions (start / mid / end node).";

        public override bool Equals(object obj)
        {
            // Demands the exact runtime type before it compares values, so subclasses never
            // compare equal.
            if (obj == null || !GetType().Equals(obj.GetType())) { return false; }
            else
            {
                var y = (ENUM_LinkForcePosition)obj;
                return Value.Equals(y.Value);
            }
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Null returns false. Integer input always succeeds here, whatever its range; text
        /// succeeds only when its upper-cased form is a dictionary key.
        /// </summary>
        public override bool CastFrom(object source)
        {

            if (source == null) { return false; }

            if (GH_Convert.ToInt32(source, out int i, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_LinkForcePosition(i);
                return true;
            }

            if (GH_Convert.ToString(source, out string s, GH_Conversion.Both))
            {
                // Keys must be stored in upper case for this lookup to match.
                if (DictionaryForCasting.ContainsKey(s.ToUpper()))
                {
                    Value = new Structs.ENUM_LinkForcePosition((GHAxLinkForcePosition)DictionaryForCasting[s.ToUpper()]);
                    return true;
                }
            }

            return false;
        }


        public override string ToString() => Value.ToString();


        #region fields
        static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        #endregion
    }
}
