/*
 * Wraps a choice of result interface as Grasshopper data and exposes it as a hidden parameter.
 * Every constructor of the goo class chains to the parameterless one. That constructor sets the
 * struct's default and, while the shared static name-to-enum dictionary is empty, fills it from
 * GHAxResultInterface. CastFrom stores integers directly in the struct and resolves text through
 * that dictionary. The parameter class seeds its persistent data with a default goo, so a new
 * parameter already holds a value.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
public class ENUM_ResultInterface : GH_Goo<Structs.ENUM_ResultInterface>
{
public ENUM_ResultInterface()
                        {
                                Value = Structs.ENUM_ResultInterface.Default;
                                // Because of the count check, later constructions skip the fill
                                // and reuse the same static dictionary that CastFrom reads. The
                                // fill runs again only if a previous fill left the dictionary
                                // empty.
                                if (DictionaryForCasting.Count==0) DictionaryForCasting = DictionariesFromEnums.FillDictionaryForCasting(typeof(GHAxResultInterface));
                        }
public ENUM_ResultInterface(ENUM_ResultInterface z) :
this()
                        { Value = z.Value.Clone(); }

public ENUM_ResultInterface(GHAxResultInterface t) : this()
{
Value = new Structs.ENUM_ResultInterface(t);
}

public ENUM_ResultInterface(int t) :
this()
{
Value = new Structs.ENUM_ResultInterface(t);
}

private static Dictionary<string, System.Enum> _dictionaryForCasting = new Dictionary<string, System.Enum>();
        public static Dictionary< string, System.Enum> DictionaryForCasting
                        {
                                get => _dictionaryForCasting;
                                private set => _dictionaryForCasting = value;
                        }        public override IGH_Goo Duplicate() => new ENUM_ResultInterface(this);

public override bool IsValid { get => true; }

public override string TypeName { get => "AxResultInterface"; }

public override string TypeDescription { get => "What type of result needs to be collected."; }

public override bool Equals(object obj)
{
// Only the exact runtime type matches, so an instance of a derived type never equals this one,
// even when both hold the same Value.
if (obj == null || GetType().Equals(obj.GetType()) == false)
{
return false;
}
else
{
var v = (ENUM_ResultInterface) obj;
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
// Numbers are tried first. Anything GH_Convert turns into an int is stored by number, and only a
// source that fails that conversion is read as text for the name lookup.
if (GH_Convert.ToInt32(source, out a, GH_Conversion.Both))
{
Value = new Structs.ENUM_ResultInterface(a);
return true;
}
else if (GH_Convert.ToString(source, out v, GH_Conversion.Both))
{
// The lookup key is the upper-cased text, so "abc" is searched as "ABC". An unmatched name leaves
// Value unchanged and ends at return false.
if (DictionaryForCasting.ContainsKey(v.ToUpper()))
{
Value = new Structs.ENUM_ResultInterface((GHAxResultInterface)DictionaryForCasting[v.ToUpper()]);
return true;
}
}
}
return false;
}

public override string ToString() => Value.ToString();
}
public class ENUM_ResultInterfaceParameter : GH_PersistentParam<ENUM_ResultInterface>
{
#region Nodes
public ENUM_ResultInterfaceParameter() : base("AXISVM Result Interface", "AxRI",
"What type of result needs to be collected.", "AXISVM", "Params")
{ SetPersistentData(new ENUM_ResultInterface()); }
public override GH_Exposure Exposure { get => GH_Exposure.hidden; }
protected override System.Drawing.Bitmap Icon { get => Properties.Resource1.ii_ResultInterface; }

public override System.Guid ComponentGuid { get => new System.Guid("b44ae927-8025-478a-a62f-e38913265f0b"); }

protected override GH_GetterResult Prompt_Singular(ref ENUM_ResultInterface value)
{
// Hands back a default value and reports success without asking the user for anything.
value = new ENUM_ResultInterface();
return GH_GetterResult.success;
}

protected override GH_GetterResult Prompt_Plural(ref List<ENUM_ResultInterface> values)
{
values = new List<ENUM_ResultInterface>();
return GH_GetterResult.success;
}

#endregion
}
}
