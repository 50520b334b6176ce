/*
 * Makes a result-kind selection usable as Grasshopper data, backed by Structs.ENUM_ResultKind, and
 * offers it through a hidden parameter. The parameterless constructor runs first for every
 * instance: it sets the default value and fills the static dictionary from GHAxResultKind while
 * that dictionary is empty. CastFrom uses the dictionary for text input and passes integers to the
 * struct's int constructor. Duplicate copies through the copy constructor, which replaces the
 * default with the struct's Clone result.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
public class ENUM_ResultKind : GH_Goo<Structs.ENUM_ResultKind>
{
public ENUM_ResultKind()
                        {
                                Value = Structs.ENUM_ResultKind.Default;
                                // The dictionary is static, so one fill serves every
                                // ENUM_ResultKind instance and every later CastFrom call.
                                if (DictionaryForCasting.Count==0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(GHAxResultKind));
                        }
public ENUM_ResultKind(ENUM_ResultKind z) :
this()
                        { Value = z.Value.Clone(); }

public ENUM_ResultKind(GHAxResultKind t) : this()
{
Value = new Structs.ENUM_ResultKind(t);
}

public ENUM_ResultKind(int t) :
this()
{
Value = new Structs.ENUM_ResultKind(t);
}

private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();
        public static Dictionary< string, System.Enum> DictionaryForCasting
                        {
                                get => _dictionaryForCasting;
                                private set => _dictionaryForCasting = value;
                        }        public override IGH_Goo Duplicate() => new ENUM_ResultKind(this);

public override bool IsValid { get => true; }

public override string TypeName { get => "AxResultKind"; }

public override string TypeDescription { get => "What kind of results needs to be displayed."; }

public override bool Equals(object obj)
{
// A null argument or a different runtime type gives false before any cast, so the cast below
// cannot fail.
if (obj == null || GetType().Equals(obj.GetType()) == false)
{
return false;
}
else
{
var v = (ENUM_ResultKind) obj;
return Value.Equals(v.Value);
}
}
public override int GetHashCode()
{
return Value.GetHashCode();
}

public override bool CastFrom(object source)
{
if (source == null)
return false;
else
{
int a;
string v;
// Integer conversion takes priority. For example, a source of 1 becomes new
// Structs.ENUM_ResultKind(1) and the text branch is never reached.
if (GH_Convert.ToInt32(source, out a, GH_Conversion.Both))
{
Value = new Structs.ENUM_ResultKind(a);
return true;
}
else if (GH_Convert.ToString(source, out v, GH_Conversion.Both))
{
// Text is upper-cased before lookup. A name without a matching key is rejected and the current
// Value is kept.
if (DictionaryForCasting.ContainsKey(v.ToUpper()))
{
Value = new Structs.ENUM_ResultKind((GHAxResultKind)DictionaryForCasting[v.ToUpper()]);
return true;
}
}
}
return false;
}

public override string ToString() => Value.ToString();
}
public class ENUM_ResultKindParameter : GH_PersistentParam<ENUM_ResultKind>
{
#region Nodes
/// <summary>
/// The persistent data starts as a default ENUM_ResultKind, so the parameter yields a value even
/// before anything is set or connected.
/// </summary>
public ENUM_ResultKindParameter() : base("AXISVM Result Kind", "AxRK",
"What kind of results need to be displayed.", "AXISVM", "Params")
{ SetPersistentData(new ENUM_ResultKind()); }
public override GH_Exposure Exposure { get => GH_Exposure.hidden; }
protected override System.Drawing.Bitmap Icon { get => Properties.Resource1.ii_ResultKind; }

public override System.Guid ComponentGuid { get => new System.Guid("e8c682f7-c291-4dce-845e-dc9e0979aac6"); }

protected override GH_GetterResult Prompt_Singular(ref ENUM_ResultKind value)
{
value = new ENUM_ResultKind();
return GH_GetterResult.success;
}

/// <summary>
/// Succeeds with an empty list and no user prompt.
/// </summary>
protected override GH_GetterResult Prompt_Plural(ref List<ENUM_ResultKind> values)
{
values = new List<ENUM_ResultKind>();
return GH_GetterResult.success;
}

#endregion
}
}
