/*
 * Lets a Structs.ENUM_DomainMeshGeometryType value travel through Grasshopper as goo and sit on
 * the canvas as a hidden parameter. The goo class keeps one static name table, built from
 * AxisVM.EMeshGeometryType by the first parameterless construction. Every other constructor chains
 * through that one, so the table is ready before CastFrom reads it. The parameter class stores a
 * default goo as persistent data and answers both prompts with a default item or an empty list
 * instead of asking the user.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters.Hints;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class ENUM_DomainMeshGeometryType : GH_Goo<Structs.ENUM_DomainMeshGeometryType>
    {
        #region CLASSCONSTRUCTORS

        #region EmptyConstructors
        /// <summary>
        /// Static, so all instances share it; CastFrom relies on a constructor having filled it
        /// first.
        /// </summary>
        private static Dictionary<string, Enum> _dictionaryForCasting = new Dictionary<string, Enum>();

        public static Dictionary<string, Enum> DictionaryForCasting
        {
            get => _dictionaryForCasting;
            private set => _dictionaryForCasting = value;
        }
        public ENUM_DomainMeshGeometryType() : base()
        {
            this.Value = Structs.ENUM_DomainMeshGeometryType.Default;
            // Guarded by the count, so the table is built once and reused; if the fill ever yields
            // an empty table, it is rebuilt on the next construction.
            if (DictionaryForCasting.Count == 0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(AxisVM.EMeshGeometryType));
        }
        #endregion
        //Copy Constructors
        public ENUM_DomainMeshGeometryType(ENUM_DomainMeshGeometryType z) : this()
        {
            // Overrides the default set by this() with the clone of the source's Value.
            this.Value = z.Value.Clone();
        }
        //Other Constructors
        public ENUM_DomainMeshGeometryType(AxisVM.EMeshGeometryType t) :this()
        {
            this.Value = new Structs.ENUM_DomainMeshGeometryType(t);
        }

        public ENUM_DomainMeshGeometryType(int t) : this()
        {
            this.Value = new Structs.ENUM_DomainMeshGeometryType(t);
        }

        #endregion
        //Interfaces
        public override IGH_Goo Duplicate()
        {
            return new ENUM_DomainMeshGeometryType(this);
        }
        public override bool IsValid { get { return true; } }

        public override string TypeName
        {
            get { return "AxDomainMeshType"; }
        }

        public override string TypeDescription
        {
            get { return "Domain mesh geometry types (triangle, quad, mixed)."; }
        }
        //Equals and GetHashCode
        public override bool Equals(object obj)
        {
            // Exact type match only, so a subclass instance returns false.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ENUM_DomainMeshGeometryType z = (ENUM_DomainMeshGeometryType)obj;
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
            // An int conversion is attempted before any name lookup, so input that converts to a
            // number is taken as an id.
            if (GH_Convert.ToInt32(source, out int id, GH_Conversion.Both))
            {   
                this.Value = new Structs.ENUM_DomainMeshGeometryType(id);
                return true;
            }
            else if (GH_Convert.ToString(source, out string str, GH_Conversion.Both))
            {
                // Lookup uses the upper-cased text; a miss returns false and leaves Value
                // unchanged.
                if (DictionaryForCasting.ContainsKey(str.ToUpper()))
                {
                    this.Value = new Structs.ENUM_DomainMeshGeometryType((AxisVM.EMeshGeometryType)DictionaryForCasting[str.ToUpper()]);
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

    public class ENUM_DomainMeshGeometryTypeParameter : GH_PersistentParam<ENUM_DomainMeshGeometryType>
    {
        public ENUM_DomainMeshGeometryTypeParameter()
        : base("AXISVM Domain Mesh Type", "AxDMT", "Domain mesh geometry types (triangle, quad, mixed).", "AXISVM", "Params")
        {
            // Persistent data gives the parameter a value to output when nothing is connected.
            SetPersistentData(new ENUM_DomainMeshGeometryType());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ii_DomainMeshType;
            }
        }
        /// <summary>
        /// Grasshopper matches saved parameters by this GUID, so changing it breaks definitions
        /// that already contain this parameter.
        /// </summary>
        public override Guid ComponentGuid => new Guid("17712ad0-e1e2-4518-85a4-b788c398a0be");
        /// <summary>
        /// Succeeds without asking the user, returning a default-valued item.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_DomainMeshGeometryType value)
        {
            value = new ENUM_DomainMeshGeometryType();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// Likewise succeeds at once, returning an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_DomainMeshGeometryType> values)
        {
            values = new List<ENUM_DomainMeshGeometryType>();
            return GH_GetterResult.success;
        }
    }
}
