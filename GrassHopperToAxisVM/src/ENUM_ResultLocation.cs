/*
 * Carries a result-location setting as Grasshopper data around Structs.ENUM_ResultLocation and
 * publishes it as a hidden parameter. All constructors pass through the parameterless one, which
 * assigns the default and fills a static dictionary shared by all instances from
 * GHAxResultLocation when that dictionary is empty. CastFrom converts input in two steps: first as
 * an integer handed to the struct, then as upper-cased text looked up in that dictionary. Equality
 * and hashing both delegate to Value, so they agree.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
public class ENUM_ResultLocation : GH_Goo<Structs.ENUM_ResultLocation>
{
public ENUM_ResultLocation()
                        {
                                Value = Structs.ENUM_ResultLocation.Default;
                                // The dictionary is filled the first time an instance is
                                // constructed. CastFrom reads only what that fill produced, and
                                // CastFrom is an instance method, so an object already exists by
                                // the time it runs.
                                if (DictionaryForCasting.Count==0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(GHAxResultLocation));
                        }
public ENUM_ResultLocation(ENUM_ResultLocation z) :
this()
                        { Value = z.Value.Clone(); }

public ENUM_ResultLocation(GHAxResultLocation t) : this()
{
Value = new Structs.ENUM_ResultLocation(t);
}

public ENUM_ResultLocation(int t) :
this()
{
Value = new Structs.ENUM_ResultLocation(t);
}

private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();
        public static Dictionary< string, System.Enum> DictionaryForCasting
                        {
                                get => _dictionaryForCasting;
                                private set => _dictionaryForCasting = value;
                        }        public override IGH_Goo Duplicate() => new ENUM_ResultLocation(this);

/// <summary>
/// Reports true for any Value, so no range or membership check happens at this level.
/// </summary>
public override bool IsValid { get => true; }

public override string TypeName { get => "AxResultLocation"; }

public override string TypeDescription { get => "Type of location to display the results at."; }

public override bool Equals(object obj)
{
if (obj == null || GetType().Equals(obj.GetType()) == false)
{
return false;
}
else
{
var v = (ENUM_ResultLocation) obj;
return Value.Equals(v.Value);
}
}
public override int GetHashCode()
{
return Value.GetHashCode();
}

/// <summary>
/// Returns false for null, for a source convertible to neither int nor string, and for text without
/// a dictionary match. In each of these cases Value is left as it was.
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
Value = new Structs.ENUM_ResultLocation(a);
return true;
}
else if (GH_Convert.ToString(source, out v, GH_Conversion.Both))
{
// Matching is on the upper-cased input: "abc" must exist as the key "ABC".
if (DictionaryForCasting.ContainsKey(v.ToUpper()))
{
Value = new Structs.ENUM_ResultLocation((GHAxResultLocation)DictionaryForCasting[v.ToUpper()]);
return true;
}
}
}
return false;
}

public override string ToString() => Value.ToString();
}
public class ENUM_ResultLocationParameter : GH_PersistentParam<ENUM_ResultLocation>
{
#region Nodes
/// <summary>
/// The constructor seeds the persistent data with a fresh default goo.
/// </summary>
public ENUM_ResultLocationParameter() : base("AXISVM Result Location", "AxRL",
"Type of location to display the results at.", "AXISVM", "Params")
{ SetPersistentData(new ENUM_ResultLocation()); }
public override GH_Exposure Exposure { get => GH_Exposure.hidden; }
protected override System.Drawing.Bitmap Icon { get => Properties.Resource1.ii_ResultLocation; }

/// <summary>
/// A new Guid object is built on each read, but the literal is fixed, so the parameter's identity
/// stays the same across reads.
/// </summary>
public override System.Guid ComponentGuid { get => new System.Guid("6aebe237-7ca2-44fa-a339-4f92f9652aca"); }

protected override GH_GetterResult Prompt_Singular(ref ENUM_ResultLocation value)
{
value = new ENUM_ResultLocation();
return GH_GetterResult.success;
}

protected override GH_GetterResult Prompt_Plural(ref List<ENUM_ResultLocation> values)
{
values = new List<ENUM_ResultLocation>();
return GH_GetterResult.success;
}

#endregion
}
}
