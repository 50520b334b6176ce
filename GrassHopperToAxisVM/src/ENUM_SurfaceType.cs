/*
 * Wraps a surface-element type struct in a Grasshopper goo so it can move between components and
 * be cast from wire data. Every constructor chains to the parameterless one, which sets the
 * default and fills the static name lookup from ESurfaceType while it is empty. CastFrom tries an
 * integer first and the name lookup second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM;

namespace GrassHopperToAxisVM
{
    public class ENUM_SurfaceType : GH_Goo<Structs.ENUM_SurfaceType>
    {
        //prefents from recomputing of dictionary every time the component is used
        private static System.Collections.Generic.Dictionary<string, System.Enum> _dictionaryForCasting =
            new System.Collections.Generic.Dictionary<string, System.Enum>();


        public static System.Collections.Generic.Dictionary<string, System.Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }

        public ENUM_SurfaceType() : base()
        {
            Value = Structs.ENUM_SurfaceType.Default;

            // Being static, the lookup is built once for this class and shared by all instances;
            // an empty result would be rebuilt on the next construction.
            if (DictionaryForCasting.Count == 0)
                DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ESurfaceType));
        }


        public ENUM_SurfaceType(ENUM_SurfaceType z) : this()
        {
            Value = z.Value.Clone();
        }


        public ENUM_SurfaceType(ESurfaceType t) : this()
        {
            Value = new Structs.ENUM_SurfaceType(t);
        }

        public ENUM_SurfaceType(int t) : this()
        {
            Value = new Structs.ENUM_SurfaceType(t);
        }


        /// <summary>
        /// The copy constructor clones Value, so the duplicate does not hold the same Value.
        /// </summary>
        public override IGH_Goo Duplicate() => new ENUM_SurfaceType(this);

        public override bool IsValid => true;

        public override string TypeName => "AxSurfaceType";

        public override string TypeDescription => "Type of surface elements: membrane / plate / shell.";



        public override bool Equals(object obj)
        {
            // Needs the same runtime type; a subclass instance is never equal.
            if (obj == null || GetType().Equals(obj.GetType()) == false)
            {
                return false;
            }

            ENUM_SurfaceType other = (ENUM_SurfaceType)obj;

            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing Value.
            return Value.GetHashCode();
        }

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            int inInt;

            // Integer conversion comes first, so "2" as text is taken as the number and skips the
            // lookup.
            if (GH_Convert.ToInt32(source, out inInt, GH_Conversion.Both))
            {
                Value = new Structs.ENUM_SurfaceType(inInt);
                return true;
            }


            string inString;

            if (GH_Convert.ToString(source, out inString, GH_Conversion.Both))
            {
                // Input is upper-cased, e.g. "abc" as "ABC".
                if (DictionaryForCasting.ContainsKey(inString.ToUpper()))
                {
                    Value = new Structs.ENUM_SurfaceType((ESurfaceType)DictionaryForCasting[inString.ToUpper()]);

                    return true;
                }
            }

            // Value is unchanged on failure.
            return false;
        }


        public override string ToString() => Value.ToString();
    }
}
