using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM 
{
	/// <summary>
	/// Wraps the legacy material struct so Grasshopper can store, copy and compare it. The type is
	/// kept so older definitions that hold this data still load.
	/// </summary>
	public class Material_OBSOLETE_V5p0 : GH_Goo<Structs.Material_OBSOLETE_V5p0> //This class holds the Struct, and give it Grasshopper properties
	{
		/// <summary>
		/// With a source, the design code and name strings are copied before a new struct is built.
		/// With no source, Value stays null.
		/// </summary>
		public Material_OBSOLETE_V5p0(Material_OBSOLETE_V5p0 axLineSource = null)
		{
			if (axLineSource != null)
				Value = new Structs.Material_OBSOLETE_V5p0(string.Copy(axLineSource.Value.designCode), string.Copy(axLineSource.Value.name));
			else
				Value = null;
		}
		/// <summary>
		/// Both strings are copied with string.Copy, so they must not be null.
		/// </summary>
		public Material_OBSOLETE_V5p0(string designCode, string name)
		{
			Value = new Structs.Material_OBSOLETE_V5p0(string.Copy(designCode), string.Copy(name));
		}
		public Material_OBSOLETE_V5p0()
		{
			Value = Structs.Material_OBSOLETE_V5p0.Default;
		}

		public override IGH_Goo Duplicate() => new Material_OBSOLETE_V5p0(this);
		/// <summary>
		/// Always true, so Grasshopper never flags a material as invalid, whatever its fields hold.
		/// </summary>
		public override bool IsValid => true;    // We do not validate input data
		public override string TypeName => "AxMaterial_V5p0";  // Type name as displayed in Grasshopper
		public override string TypeDescription => "AXISVM Material";  // Type description as displayed in Grasshopper
		public override string ToString() => Value.ToString(); // What shows up in the Param viewer.
		/// <summary>
		/// Only another Material_OBSOLETE_V5p0 can be equal. A subclass or any other goo type never
		/// matches, even with the same value.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || (!GetType().Equals(obj.GetType())))
				return false;
			var material = (Material_OBSOLETE_V5p0)obj;
			return material.Value.Equals(Value);
		}
		/// <summary>
		/// A constant hash keeps equal objects on equal hashes, so it agrees with Equals. The cost
		/// is that every material shares one hash bucket.
		/// </summary>
		public override int GetHashCode() => 1;
	}

	public class MaterialParameter_OBSOLETE_V5p0 : GH_PersistentParam<Material_OBSOLETE_V5p0> // This class defines how the Goo appears as a GH_Param and how it is updated when something changes
																				  // The Grasshopper developers recommend that we derive from GH_PersistentParam<T> when creating new parameter types. 
																				  // This base class handles most boilerplate code associated with Parameters that contain user data.
	{
		public MaterialParameter_OBSOLETE_V5p0() : base("AXISVM Material_V5p0", "AxMat_V5p0", "AXISVM Material Parameter", "AXISVM", " Params")
		{ }
		/// <summary>
		/// Used to build a parameter that already holds a material as persistent data.
		/// </summary>
		public MaterialParameter_OBSOLETE_V5p0(Material_OBSOLETE_V5p0 mat) : base("AXISVM Material_V5p0", "AxMat_V5p0", "AXISVM Material Parameter", "AXISVM", " Params")
		{
			SetPersistentData(mat); // Set value in parameter.
		}
		public override GH_Exposure Exposure => GH_Exposure.hidden;
		protected override Bitmap Icon => Properties.Resource1.ip_AxMaterials;
		/// <summary>
		/// This GUID is what saved files store to find the parameter again. Changing it stops older
		/// files from reloading it.
		/// </summary>
		public override Guid ComponentGuid => new Guid("6f78614b-8d70-42e2-a558-15d110359b40");
		/// <summary>
		/// Returns a default material without asking the user for anything.
		/// </summary>
		protected override GH_GetterResult Prompt_Singular(ref Material_OBSOLETE_V5p0 value)
		{
			value = new Material_OBSOLETE_V5p0();
			return GH_GetterResult.success;
		}
		protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<Material_OBSOLETE_V5p0> values)
		{
			values = new System.Collections.Generic.List<Material_OBSOLETE_V5p0>();
			return GH_GetterResult.success;
		}
	}
}
