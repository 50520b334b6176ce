/*
 * Wraps an AxisVM cross-section process enum, held in a struct, as Grasshopper data so it can pass
 * between components. Every constructor chains to the parameterless one. That constructor sets the
 * default value and fills a class-wide name-to-enum dictionary the first time it finds it empty.
 * CastFrom tries an integer conversion first and then a name lookup in that dictionary. Duplicate,
 * Equals and GetHashCode all work through the wrapped struct.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_CrossSectionProcess : GH_Goo<Structs.ENUM_CrossSectionProcess>
    {
        // For the individual parser
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();
        /// <summary>
        /// The dictionary is shared by every instance. Only this class can replace it, and it does
        /// so only from the parameterless constructor.
        /// </summary>
        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get { return _dictionaryForCasting; }
            private set { _dictionaryForCasting = value; }
        }

        public ENUM_CrossSectionProcess()
        {
            Value = Structs.ENUM_CrossSectionProcess.Default;

            // The dictionary is filled lazily on the first construction. If the fill returns an
            // empty dictionary, this check runs again on every later construction.
            if (ENUM_CrossSectionProcess.DictionaryForCasting.Count == 0)
                ENUM_CrossSectionProcess.DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ECrossSectionProcess));
        }

        /// <summary>
        /// this() runs first, so its default is overwritten here. z must not be null, because
        /// z.Value is read.
        /// </summary>
        public ENUM_CrossSectionProcess(ENUM_CrossSectionProcess z) : this()
        {
            Value = z.Value.Clone();
        }

        public ENUM_CrossSectionProcess(AxisVM.ECrossSectionProcess t) : this()
        {
            Value = new Structs.ENUM_CrossSectionProcess(t);
        }

        public ENUM_CrossSectionProcess(int t) : this()
        {
            Value = new Structs.ENUM_CrossSectionProcess(t);
        }

        /// <summary>
        /// Builds the copy through the copy constructor, so it also gets the dictionary check and
        /// the cloned value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_CrossSectionProcess(this);
        public override bool IsValid => true;
        public override string TypeName => "AxCSProc";
        public override string TypeDescription => "Cross-section manufacturing process (rolled / welded / cold-formed / other)";

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so an instance of a derived class never equals
            // this one, even when the values match.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            ENUM_CrossSectionProcess other = (ENUM_CrossSectionProcess)obj;
            return Value.Equals(other.Value);
        }

        /// <summary>
        /// Hashes only the wrapped value, which agrees with Equals comparing only that value.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            // Integers are tried first. With GH_Conversion.Both, a numeric string such as "2" is
            // taken here and never reaches the name lookup. The number is passed to the struct
            // without any range check in this method.
            if (GH_Convert.ToInt32(source, out int ival, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_CrossSectionProcess(ival);
                return true;
            }

            if (GH_Convert.ToString(source, out string ev, GH_Conversion.Both))
            {
                // The text is uppercased before the lookup, so "rolled" and "ROLLED" resolve to
                // the same entry, if such an entry exists.
                if (DictionaryForCasting.ContainsKey(ev.ToUpper()))
                {
                    Value = new Structs.ENUM_CrossSectionProcess((ECrossSectionProcess)DictionaryForCasting[ev.ToUpper()]);
                    return true;
                }
            }

            // Null, unknown names and unconvertible inputs return false and leave Value unchanged.
            return false;
        }

        public override string ToString() => Value.ToString();
    }
}
