/*
 * Holds the result type to be imported, as Grasshopper data over Structs.ENUM_ResultTypeGet, and
 * exposes it as a hidden parameter. Construction always passes through the parameterless
 * constructor. It sets the default value and fills a static dictionary from GHAxResultTypesGet the
 * first time that dictionary is empty. CastFrom uses the dictionary for text and hands integers
 * directly to the struct. Duplicate yields a new goo carrying the struct's Clone result.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
public class ENUM_ResultTypeGet : GH_Goo<Structs.ENUM_ResultTypeGet>
{
public ENUM_ResultTypeGet()
                        {
                                Value = Structs.ENUM_ResultTypeGet.Default;
                                // Later instances see a non-empty dictionary and reuse it, and
                                // CastFrom relies on the same dictionary.
                                if (DictionaryForCasting.Count==0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(GHAxResultTypesGet));
                        }
public ENUM_ResultTypeGet(ENUM_ResultTypeGet z) :
this()
                        { Value = z.Value.Clone(); }

public ENUM_ResultTypeGet(GHAxResultTypesGet t) : this()
{
Value = new Structs.ENUM_ResultTypeGet(t);
}

public ENUM_ResultTypeGet(int t) :
this()
{
Value = new Structs.ENUM_ResultTypeGet(t);
}

private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();
        public static Dictionary< string, System.Enum> DictionaryForCasting
                        {
                                get => _dictionaryForCasting;
                                private set => _dictionaryForCasting = value;
                        }        public override IGH_Goo Duplicate() => new ENUM_ResultTypeGet(this);

/// <summary>
/// Always true, whatever Value holds.
/// </summary>
public override bool IsValid { get => true; }

public override string TypeName { get => "AxResultTypeGet"; }

public override string TypeDescription { get => "Result type to be imported from AXISVM."; }

public override bool Equals(object obj)
{
if (obj == null || GetType().Equals(obj.GetType()) == false)
{
return false;
}
else
{
var v = (ENUM_ResultTypeGet) obj;
return Value.Equals(v.Value);
}
}
public override int GetHashCode()
{
return Value.GetHashCode();
}

/// <summary>
/// A null source is rejected at once. Otherwise conversion goes integer first, then text.
/// </summary>
public override bool CastFrom(object source)
{
if (source == null)
return false;
else
{
int a;
string v;
if (GH_Convert.ToInt32(source, out a, GH_Conversion.Both))
{
Value = new Structs.ENUM_ResultTypeGet(a);
return true;
}
else if (GH_Convert.ToString(source, out v, GH_Conversion.Both))
{
// The lookup uses the upper-cased input, so "abc" needs the key "ABC". If no key matches, Value is
// kept and the method returns false.
if (DictionaryForCasting.ContainsKey(v.ToUpper()))
{
Value = new Structs.ENUM_ResultTypeGet((GHAxResultTypesGet)DictionaryForCasting[v.ToUpper()]);
return true;
}
}
}
return false;
}

public override string ToString() => Value.ToString();
}
public class ENUM_ResultTypeGet_Parameter : GH_PersistentParam<ENUM_ResultTypeGet>
{
#region Nodes
/// <summary>
/// The constructor puts a default goo into persistent data, so the parameter has a value from the
/// start.
/// </summary>
public ENUM_ResultTypeGet_Parameter() : base("AXISVM Result Type - Get", "AxRTG",
"Result type to be imported from AXISVM.", "AXISVM", "Params")
{ SetPersistentData(new ENUM_ResultTypeGet()); }
public override GH_Exposure Exposure { get => GH_Exposure.hidden; }
protected override System.Drawing.Bitmap Icon { get => Properties.Resource1.ii_ResultInterface; }

/// <summary>
/// The Guid literal is fixed even though a new Guid is built on every read.
/// </summary>
public override System.Guid ComponentGuid { get => new System.Guid("a23e5546-b843-4f83-9f1a-b3b7ccf19ba7"); }

protected override GH_GetterResult Prompt_Singular(ref ENUM_ResultTypeGet value)
{
value = new ENUM_ResultTypeGet();
return GH_GetterResult.success;
}

protected override GH_GetterResult Prompt_Plural(ref List<ENUM_ResultTypeGet> values)
{
values = new List<ENUM_ResultTypeGet>();
return GH_GetterResult.success;
}

#endregion
}
}
