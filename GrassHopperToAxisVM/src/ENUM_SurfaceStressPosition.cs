/*
 * Wraps an ESurfaceStressPosition surface-layer choice from the AxisVM library as Grasshopper data
 * over Structs.ENUM_SurfaceStressPosition, and exposes it as a hidden parameter. Each constructor
 * chains to the parameterless one. That constructor sets the default and, while the static
 * dictionary is empty, fills it from ESurfaceStressPosition. CastFrom accepts integers passed
 * straight to the struct, or text resolved through that dictionary. The parameter seeds its
 * persistent data with a default goo.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
public class ENUM_SurfaceStressPosition : GH_Goo<Structs.ENUM_SurfaceStressPosition>
{
public ENUM_SurfaceStressPosition()
                        {
                                Value = Structs.ENUM_SurfaceStressPosition.Default;
                                // The dictionary is shared and filled on the first construction.
                                // CastFrom's text branch depends on that fill having happened.
                                if (DictionaryForCasting.Count==0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ESurfaceStressPosition));
                        }
public ENUM_SurfaceStressPosition(ENUM_SurfaceStressPosition z) :
this()
                        { Value = z.Value.Clone(); }

/// <summary>
/// this() sets the default first, and the given enum value then replaces it.
/// </summary>
public ENUM_SurfaceStressPosition(ESurfaceStressPosition t) : this()
{
Value = new Structs.ENUM_SurfaceStressPosition(t);
}

public ENUM_SurfaceStressPosition(int t) :
this()
{
Value = new Structs.ENUM_SurfaceStressPosition(t);
}

private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();
        public static Dictionary< string, System.Enum> DictionaryForCasting
                        {
                                get => _dictionaryForCasting;
                                private set => _dictionaryForCasting = value;
                        }        public override IGH_Goo Duplicate() => new ENUM_SurfaceStressPosition(this);

public override bool IsValid { get => true; }

public override string TypeName { get => "AxSurfaceStressPosition"; }

public override string TypeDescription { get => "Surface layer identifiers. Top and bottom is defined by local z direction."; }

/// <summary>
/// Compares by exact runtime type and then by Value, consistent with GetHashCode.
/// </summary>
public override bool Equals(object obj)
{
if (obj == null || GetType().Equals(obj.GetType()) == false)
{
return false;
}
else
{
var v = (ENUM_SurfaceStressPosition) obj;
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
// A source convertible to int is stored by number, for example 0 becomes new
// Structs.ENUM_SurfaceStressPosition(0). Only a failed integer conversion leads to the text
// branch.
if (GH_Convert.ToInt32(source, out a, GH_Conversion.Both))
{
Value = new Structs.ENUM_SurfaceStressPosition(a);
return true;
}
else if (GH_Convert.ToString(source, out v, GH_Conversion.Both))
{
// Lookup is by upper-cased text, so "abc" is searched as "ABC". With no match, the method returns
// false and leaves Value unchanged.
if (DictionaryForCasting.ContainsKey(v.ToUpper()))
{
Value = new Structs.ENUM_SurfaceStressPosition((ESurfaceStressPosition)DictionaryForCasting[v.ToUpper()]);
return true;
}
}
}
return false;
}

public override string ToString() => Value.ToString();
}
public class ENUM_SurfaceStressPositionParameter : GH_PersistentParam<ENUM_SurfaceStressPosition>
{
#region Nodes
/// <summary>
/// Persistent data starts as a default goo, so the parameter has a value before any input.
/// </summary>
public ENUM_SurfaceStressPositionParameter() : base("AXISVM Surface Stress Position", "AxSSP",
"Surface layer identifiers. Top and bottom is defined by local z direction.", "AXISVM", "Params")
{ SetPersistentData(new ENUM_SurfaceStressPosition()); }
public override GH_Exposure Exposure { get => GH_Exposure.hidden; }
public override System.Guid ComponentGuid { get => new System.Guid("b2167ca0-af0b-41c1-b76e-12f227d14c0e"); }

protected override GH_GetterResult Prompt_Singular(ref ENUM_SurfaceStressPosition value)
{
value = new ENUM_SurfaceStressPosition();
return GH_GetterResult.success;
}

/// <summary>
/// Succeeds with an empty list and never prompts the user.
/// </summary>
protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SurfaceStressPosition> values)
{
values = new List<ENUM_SurfaceStressPosition>();
return GH_GetterResult.success;
}

#endregion
}
}
