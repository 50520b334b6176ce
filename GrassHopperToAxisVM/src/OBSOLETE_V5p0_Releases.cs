using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM 
{
	/// <summary>
	/// Holds the seven release settings for a beam end: x, y, z, xx, yy, zz and ew.
	/// </summary>
	public class AxReleases_OBSOLETE_V5p0 : GH_Goo<Structs.AxReleases_OBSOLETE_V5p0> //This class holds the Struct, and give it Grasshopper properties
	{
		public AxReleases_OBSOLETE_V5p0(AxReleases_OBSOLETE_V5p0 cop)
		{
			// A new struct is built from the source's seven entries, so the copy does not share a
			// struct with the source.
			Value = new Structs.AxReleases_OBSOLETE_V5p0(cop.Value.x, cop.Value.y, cop.Value.z, cop.Value.xx, cop.Value.yy, cop.Value.zz, cop.Value.ew);
		}
		/// <summary>
		/// Arguments go to the struct in the order x, y, z, xx, yy, zz, ew, and that order must
		/// match the struct constructor.
		/// </summary>
		public AxReleases_OBSOLETE_V5p0(Structs.AxRelease_OBSOLETE_V5p0 x, Structs.AxRelease_OBSOLETE_V5p0 y, Structs.AxRelease_OBSOLETE_V5p0 z,
			Structs.AxRelease_OBSOLETE_V5p0 xx, Structs.AxRelease_OBSOLETE_V5p0 yy, Structs.AxRelease_OBSOLETE_V5p0 zz, Structs.AxRelease_OBSOLETE_V5p0 ew)
		{
			Value = new Structs.AxReleases_OBSOLETE_V5p0(x, y, z, xx, yy, zz, ew);
		}
		public AxReleases_OBSOLETE_V5p0()
		{
			Value = Structs.AxReleases_OBSOLETE_V5p0.Default;
		}

		public override IGH_Goo Duplicate() => new AxReleases_OBSOLETE_V5p0(this);
		public override bool IsValid => true;    // We do not validate input data
		public override string TypeName => "AxReleases_V5p0";  // Type name as displayed in Grasshopper
		public override string TypeDescription => "AXISVM Releases";  // Type description as displayed in Grasshopper
		public override string ToString() => Value.ToString(); // What shows up in the Param viewer.
		public override bool Equals(object obj)
		{
			if (obj == null || (!GetType().Equals(obj.GetType())))
				return false;
			var b = (AxReleases_OBSOLETE_V5p0)obj;
			return Value.Equals(b.Value);
		}
		/// <summary>
		/// A constant hash matches Equals, though all release sets collide in hash-based
		/// collections.
		/// </summary>
		public override int GetHashCode() => 1;
	}

	public class AxReleasesParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxReleases_OBSOLETE_V5p0> // This class defines how the Goo appears as a GH_Param and how it is updated when something changes
																				 // The Grasshopper developers recommend that we derive from GH_PersistentParam<T> when creating new parameter types. 
																				 // This base class handles most boilerplate code associated with Parameters that contain user data.
	{
		public AxReleasesParameter_OBSOLETE_V5p0() : base("AXISVM Beam End Releases_V5p0", "AxRs_V5p0", "AXISVM Beam End Releases Parameter", "AXISVM", " Params")
		{ }
		public override GH_Exposure Exposure => GH_Exposure.hidden;
		protected override Bitmap Icon => Properties.Resource1.ip_AxReleases;
		/// <summary>
		/// Saved files point to this parameter through this GUID, so it must not be edited.
		/// </summary>
		public override Guid ComponentGuid => new Guid("78c519d2-4d19-cc1c-cdc3-bd011ddf6470");
		/// <summary>
		/// Gives back default releases without prompting.
		/// </summary>
		protected override GH_GetterResult Prompt_Singular(ref AxReleases_OBSOLETE_V5p0 value)
		{
			value = new AxReleases_OBSOLETE_V5p0();
			return GH_GetterResult.success;
		}
		protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<AxReleases_OBSOLETE_V5p0> values)
		{
			values = new System.Collections.Generic.List<AxReleases_OBSOLETE_V5p0>();
			return GH_GetterResult.success;
		}
	}
}
