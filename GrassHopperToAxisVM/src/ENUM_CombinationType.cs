/*
 * Wraps a Structs.ENUM_CombinationType as Grasshopper goo so it can travel along wires and be cast
 * from other data. Every constructor chains through the parameterless one, which sets the default
 * and, while the class-wide name table is empty, fills it from AxisVM.ECombinationType. CastFrom
 * tries an integer id first, then an upper-cased name lookup in that table. Duplicate, Equals,
 * GetHashCode and ToString all defer to the wrapped Value.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters.Hints;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_CombinationType : GH_Goo<Structs.ENUM_CombinationType>
    {
        #region CLASSCONSTRUCTORS

        #region EmptyConstructors
        /// <summary>
        /// One table for the whole class, shared by every instance and empty until the first
        /// construction fills it.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();

        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }
        public ENUM_CombinationType() : base()
        {
            this.Value = Structs.ENUM_CombinationType.Default;
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.ECombinationType));
        }
        #endregion
        //Copy Constructors
        public ENUM_CombinationType(ENUM_CombinationType z) : this()
        {
            // Runs after this(), so the default set there is replaced by the clone of the source's
            // Value.
            this.Value = z.Value.Clone();
        }
        //Other Constructors
        public ENUM_CombinationType(AxisVM.ECombinationType t) :this()
        {
            this.Value = new Structs.ENUM_CombinationType(t);
        }

        public ENUM_CombinationType(int t) : this()
        {
            this.Value = new Structs.ENUM_CombinationType(t);
        }

        #endregion
        //Interfaces
        public override IGH_Goo Duplicate()
        {
            return new ENUM_CombinationType(this);
        }
        public override bool IsValid { get { return true; } }

        public override string TypeName
        {
            get { return "AxLoadCombinationType"; }
        }

        public override string TypeDescription
        {
            get { return "Load combination type."; }
        }
        //Equals and GetHashCode
        public override bool Equals(object obj)
        {
            // Demands the exact runtime type, so a derived instance never equals this one even
            // with the same Value.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_CombinationType z = (ENUM_CombinationType)obj;
                return this.Value.Equals(z.Value);
            }
        }
        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }
        public override bool CastFrom(object source)
        {
            if (source == null) return false;
            // The integer branch comes first, so any source GH_Convert can turn into an int is
            // read as an id, never as a name.
            if (GH_Convert.ToInt32(source, out int id, GH_Conversion.Both))
            {   
                this.Value = new Structs.ENUM_CombinationType(id);
                return true;
            }
            else if (GH_Convert.ToString(source, out string str, GH_Conversion.Both))
            {
                // Both the check and the fetch upper-case the input, so "abc" and "ABC" reach one
                // key; an unknown name falls through to false and Value keeps what it had.
                if (DictionaryForCasting.ContainsKey(str.ToUpper()))
                {
                    this.Value = new Structs.ENUM_CombinationType((AxisVM.ECombinationType)DictionaryForCasting[str.ToUpper()]);
                    return true;
                }
            }
            return false;
        }
        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
