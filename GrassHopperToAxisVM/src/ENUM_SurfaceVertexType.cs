/*
 * Carries an ESurfaceVertexType location choice from the AxisVM library as Grasshopper data over
 * Structs.ENUM_SurfaceVertexType, exposed as a hidden parameter. All constructors run the
 * parameterless one first. It assigns the default and fills the static dictionary from
 * ESurfaceVertexType while that dictionary is empty. CastFrom turns integers into struct values
 * directly and maps text through that dictionary. Duplicate goes through the copy constructor,
 * which stores the struct's Clone result.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
public class ENUM_SurfaceVertexType : GH_Goo<Structs.ENUM_SurfaceVertexType>
{
public ENUM_SurfaceVertexType()
                        {
                                Value = Structs.ENUM_SurfaceVertexType.Default;
                                // The first instance constructed fills the shared dictionary, and
                                // later ones find it populated and skip the fill.
                                if (DictionaryForCasting.Count==0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(ESurfaceVertexType));
                        }
public ENUM_SurfaceVertexType(ENUM_SurfaceVertexType z) :
this()
                        { Value = z.Value.Clone(); }

public ENUM_SurfaceVertexType(ESurfaceVertexType t) : this()
{
Value = new Structs.ENUM_SurfaceVertexType(t);
}

public ENUM_SurfaceVertexType(int t) :
this()
{
Value = new Structs.ENUM_SurfaceVertexType(t);
}

/// <summary>
/// Holds the name-to-enum map for every instance. Only the private setter, used by the constructor,
/// replaces it.
/// </summary>
private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();
        public static Dictionary< string, System.Enum> DictionaryForCasting
                        {
                                get => _dictionaryForCasting;
                                private set => _dictionaryForCasting = value;
                        }        public override IGH_Goo Duplicate() => new ENUM_SurfaceVertexType(this);

public override bool IsValid { get => true; }

public override string TypeName { get => "AxSurfaceVertexType"; }

public override string TypeDescription { get => "Surface result location identifiers (contour point, edge midpoint, center point)."; }

/// <summary>
/// Instances of another type, including derived types, never compare equal. Matching types compare
/// Value.
/// </summary>
public override bool Equals(object obj)
{
if (obj == null || GetType().Equals(obj.GetType()) == false)
{
return false;
}
else
{
var v = (ENUM_SurfaceVertexType) obj;
return Value.Equals(v.Value);
}
}
public override int GetHashCode()
{
return Value.GetHashCode();
}

/// <summary>
/// Null is rejected. An int-convertible source is stored by number, and anything else goes to the
/// text path.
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
Value = new Structs.ENUM_SurfaceVertexType(a);
return true;
}
else if (GH_Convert.ToString(source, out v, GH_Conversion.Both))
{
// The test key is the upper-cased text: "abc" must appear as "ABC". A miss ends at return false
// with Value kept.
if (DictionaryForCasting.ContainsKey(v.ToUpper()))
{
Value = new Structs.ENUM_SurfaceVertexType((ESurfaceVertexType)DictionaryForCasting[v.ToUpper()]);
return true;
}
}
}
return false;
}

public override string ToString() => Value.ToString();
}
public class ENUM_SurfaceVertexTypeParameter : GH_PersistentParam<ENUM_SurfaceVertexType>
{
#region Nodes
/// <summary>
/// A default goo is set as persistent data, so the parameter holds a value from creation.
/// </summary>
public ENUM_SurfaceVertexTypeParameter() : base("AXISVM Surface Vertex Type", "AxSVT",
"Surface result location identifiers (contour point, edge midpoint, center point).", "AXISVM", "Params")
{ SetPersistentData(new ENUM_SurfaceVertexType()); }
public override GH_Exposure Exposure { get => GH_Exposure.hidden; }
public override System.Guid ComponentGuid { get => new System.Guid("93f122c4-d4a3-41c9-ad1e-e3cb3943dfd1"); }

/// <summary>
/// Returns a default value with success instead of prompting.
/// </summary>
protected override GH_GetterResult Prompt_Singular(ref ENUM_SurfaceVertexType value)
{
value = new ENUM_SurfaceVertexType();
return GH_GetterResult.success;
}

protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SurfaceVertexType> values)
{
values = new List<ENUM_SurfaceVertexType>();
return GH_GetterResult.success;
}

#endregion
}
}
