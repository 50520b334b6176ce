// Stand-in for Grasshopper: goo for numbers, integers, text, booleans and colours.
using System.Drawing;
using System.Globalization;
using GH_IO.Serialization;

namespace Grasshopper.Kernel.Types
{
    public class GH_Number : GH_Goo<double>
    {
        public GH_Number() { }
        public GH_Number(double internal_data) : base(internal_data) { }
        public GH_Number(GH_Number other) : base(other) { }

        public override bool IsValid => !double.IsNaN(Value) && !double.IsInfinity(Value);
        public override string TypeName => "Number";
        public override string TypeDescription => "A double precision floating point number";
        public override IGH_Goo Duplicate() => new GH_Number(Value);
        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);

        public override bool CastFrom(object source)
        {
            if (GH_Convert.ToDouble(source, out double d, GH_Conversion.Both)) { Value = d; return true; }
            return false;
        }

        public override bool CastTo<Q>(ref Q target) => GH_Convert.CastValueTo(Value, ref target) || base.CastTo(ref target);

        public override bool Write(GH_IWriter writer) { writer.SetDouble("number", Value); return true; }
        public override bool Read(GH_IReader reader) { Value = reader.GetDouble("number"); return true; }
    }

    public class GH_Integer : GH_Goo<int>
    {
        public GH_Integer() { }
        public GH_Integer(int internal_data) : base(internal_data) { }
        public GH_Integer(GH_Integer other) : base(other) { }

        public override bool IsValid => true;
        public override string TypeName => "Integer";
        public override string TypeDescription => "A 32-bit signed integer";
        public override IGH_Goo Duplicate() => new GH_Integer(Value);
        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);

        public override bool CastFrom(object source)
        {
            if (GH_Convert.ToInt32(source, out int i, GH_Conversion.Both)) { Value = i; return true; }
            return false;
        }

        public override bool CastTo<Q>(ref Q target) => GH_Convert.CastValueTo(Value, ref target) || base.CastTo(ref target);

        public override bool Write(GH_IWriter writer) { writer.SetInt32("number", Value); return true; }
        public override bool Read(GH_IReader reader) { Value = reader.GetInt32("number"); return true; }
    }

    public class GH_String : GH_Goo<string>
    {
        public GH_String() { m_value = string.Empty; }
        public GH_String(string internal_data) : base(internal_data) { }
        public GH_String(GH_String other) : base(other) { }

        public override bool IsValid => m_value != null;
        public override string TypeName => "Text";
        public override string TypeDescription => "A textual value";
        public override IGH_Goo Duplicate() => new GH_String(Value);
        public override string ToString() => Value ?? "<null>";

        public override bool CastFrom(object source)
        {
            if (GH_Convert.ToString(source, out string s, GH_Conversion.Both)) { Value = s; return true; }
            return false;
        }

        public override bool CastTo<Q>(ref Q target) => GH_Convert.CastValueTo(Value, ref target) || base.CastTo(ref target);

        public override bool Write(GH_IWriter writer) { writer.SetString("text", Value); return true; }
        public override bool Read(GH_IReader reader) { Value = reader.GetString("text"); return true; }
    }

    public class GH_Boolean : GH_Goo<bool>
    {
        public GH_Boolean() { }
        public GH_Boolean(bool internal_data) : base(internal_data) { }
        public GH_Boolean(GH_Boolean other) : base(other) { }

        public override bool IsValid => true;
        public override string TypeName => "Boolean";
        public override string TypeDescription => "A boolean value (True or False)";
        public override IGH_Goo Duplicate() => new GH_Boolean(Value);
        public override string ToString() => Value ? "True" : "False";

        public override bool CastFrom(object source)
        {
            if (GH_Convert.ToBoolean(source, out bool b, GH_Conversion.Both)) { Value = b; return true; }
            return false;
        }

        public override bool CastTo<Q>(ref Q target) => GH_Convert.CastValueTo(Value, ref target) || base.CastTo(ref target);

        public override bool Write(GH_IWriter writer) { writer.SetBoolean("boolean", Value); return true; }
        public override bool Read(GH_IReader reader) { Value = reader.GetBoolean("boolean"); return true; }
    }

    public class GH_Colour : GH_Goo<Color>
    {
        public GH_Colour() { m_value = Color.Black; }
        public GH_Colour(Color internal_data) : base(internal_data) { }
        public GH_Colour(GH_Colour other) : base(other) { }

        public override bool IsValid => true;
        public override string TypeName => "Colour";
        public override string TypeDescription => "A colour with alpha, red, green and blue channels";
        public override IGH_Goo Duplicate() => new GH_Colour(Value);
        public override string ToString() => $"{Value.R},{Value.G},{Value.B}" + (Value.A == 255 ? "" : $",{Value.A}");

        public override bool CastFrom(object source)
        {
            if (GH_Convert.ToColor(source, out Color c, GH_Conversion.Both)) { Value = c; return true; }
            return false;
        }

        public override bool Write(GH_IWriter writer) { writer.SetInt32("argb", Value.ToArgb()); return true; }
        public override bool Read(GH_IReader reader) { Value = Color.FromArgb(reader.GetInt32("argb")); return true; }
    }
}
