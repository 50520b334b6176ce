/*
 * Represents the type of model item to select as Grasshopper data over
 * Structs.ENUM_SelectItemType, published as a hidden parameter. The parameterless constructor is
 * the common entry point for every instance. It sets the default and fills a static name-to-enum
 * dictionary from GHAxSelectItemType while that dictionary is empty. CastFrom converts numbers
 * directly and resolves text through the dictionary. The parameter class holds a default goo as
 * its persistent data from construction.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
public class ENUM_SelectItemType : GH_Goo<Structs.ENUM_SelectItemType>
{
public ENUM_SelectItemType()
                        {
                                Value = Structs.ENUM_SelectItemType.Default;
                                // The fill happens only when the shared dictionary is empty, so
                                // the first construction fills it for all later ones.
                                if (DictionaryForCasting.Count==0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(GHAxSelectItemType));
                        }
public ENUM_SelectItemType(ENUM_SelectItemType z) :
this()
                        { Value = z.Value.Clone(); }

public ENUM_SelectItemType(GHAxSelectItemType t) : this()
{
Value = new Structs.ENUM_SelectItemType(t);
}

public ENUM_SelectItemType(int t) :
this()
{
Value = new Structs.ENUM_SelectItemType(t);
}

/// <summary>
/// Static, so every ENUM_SelectItemType shares one map of names to enum values. The setter is
/// private, so only the constructor replaces it.
/// </summary>
private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();
        public static Dictionary< string, System.Enum> DictionaryForCasting
                        {
                                get => _dictionaryForCasting;
                                private set => _dictionaryForCasting = value;
                        }        public override IGH_Goo Duplicate() => new ENUM_SelectItemType(this);

public override bool IsValid { get => true; }

public override string TypeName { get => "AxSelectItemType"; }

public override string TypeDescription { get => "Type of the model item to select in AXISVM."; }

/// <summary>
/// A different runtime type, including a subclass, gives false. Otherwise the two Values are
/// compared.
/// </summary>
public override bool Equals(object obj)
{
if (obj == null || GetType().Equals(obj.GetType()) == false)
{
return false;
}
else
{
var v = (ENUM_SelectItemType) obj;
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
// Integer input is taken first. For example, 4 becomes new Structs.ENUM_SelectItemType(4).
if (GH_Convert.ToInt32(source, out a, GH_Conversion.Both))
{
Value = new Structs.ENUM_SelectItemType(a);
return true;
}
else if (GH_Convert.ToString(source, out v, GH_Conversion.Both))
{
// Keys are matched against the upper-cased text. An unknown name returns false and keeps Value.
if (DictionaryForCasting.ContainsKey(v.ToUpper()))
{
Value = new Structs.ENUM_SelectItemType((GHAxSelectItemType)DictionaryForCasting[v.ToUpper()]);
return true;
}
}
}
return false;
}

public override string ToString() => Value.ToString();
}
public class ENUM_SelectItemTypeParameter : GH_PersistentParam<ENUM_SelectItemType>
{
#region Nodes
public ENUM_SelectItemTypeParameter() : base("AXISVM Select Item Type", "AxSIT",
"Type of the model item to select in AXISVM.", "AXISVM", "Params")
{ SetPersistentData(new ENUM_SelectItemType()); }
/// <summary>
/// Hidden exposure keeps this parameter out of the Grasshopper toolbar.
/// </summary>
public override GH_Exposure Exposure { get => GH_Exposure.hidden; }
protected override System.Drawing.Bitmap Icon { get => Properties.Resource1.ii_SelectItemType; }

public override System.Guid ComponentGuid { get => new System.Guid("a6732fa0-091a-4955-a5f6-46c698547a2d"); }

/// <summary>
/// Produces a default value and reports success without a prompt.
/// </summary>
protected override GH_GetterResult Prompt_Singular(ref ENUM_SelectItemType value)
{
value = new ENUM_SelectItemType();
return GH_GetterResult.success;
}

protected override GH_GetterResult Prompt_Plural(ref List<ENUM_SelectItemType> values)
{
values = new List<ENUM_SelectItemType>();
return GH_GetterResult.success;
}

#endregion
}
}
