using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace GrassHopperToAxisVM 
{
	/// <summary>
	/// Wraps the legacy mesh struct, which bundles the mesh with its thickness, material,
	/// cross-section and line type.
	/// </summary>
	public class AxisMesh_OBSOLETE_V5p0 : GH_Goo<Structs.AxisMesh_OBSOLETE_V5p0> //This class holds the Struct, and give it Grasshopper properties
	{
		public AxisMesh_OBSOLETE_V5p0(Mesh mesh, double thickness = 0, Structs.Material_OBSOLETE_V5p0 material = null,
			Structs.CrossSection_OBSOLETE_V5p0 crs = null, Structs.ENUM_LineType lineType = null)
		{
			// Passes -1 as the last struct argument for every mesh built from raw inputs.
			Value = new Structs.AxisMesh_OBSOLETE_V5p0(mesh, thickness, material, crs, lineType, -1);
		}
		/// <summary>
		/// Builds a fresh Value with the source's id and copies the source field by field into it. Mesh,
		/// material and cross-section are assigned as they are, not cloned.
		/// </summary>
		public AxisMesh_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0 axShellSource)
		{ 
			Value = new Structs.AxisMesh_OBSOLETE_V5p0(null, 0, null, null, null, axShellSource.Value.id);
			Value.mesh = axShellSource.Value.mesh;
			Value.thickness = axShellSource.Value.thickness;
			Value.material = axShellSource.Value.material;
			Value.crs = axShellSource.Value.crs;
			Value.lineType = axShellSource.Value.lineType;
		}
		public AxisMesh_OBSOLETE_V5p0()
		{
			Value = Structs.AxisMesh_OBSOLETE_V5p0.Default;
		}

		public override IGH_Goo Duplicate() => new AxisMesh_OBSOLETE_V5p0(this);
		public override bool IsValid => true;    // We do not validate input data
		public override string TypeName => "AxMesh_V5p0";  // Type name as displayed in Grasshopper
		public override string TypeDescription => "AXISVM Mesh";  // Type description as displayed in Grasshopper
		public override string ToString() => Value.ToString(); // What shows up in the Param viewer.
		/// <summary>
		/// Scripting components receive the inner struct rather than this goo wrapper.
		/// </summary>
		public override object ScriptVariable() => Value;
		public override bool Equals(object obj)
		{
			if (obj == null || (!GetType().Equals(obj.GetType())))
				return false;
			var b = (AxisMesh_OBSOLETE_V5p0)obj;
			return Value.Equals(b.Value);
		}
		/// <summary>
		/// The hash uses the struct's id. Two values that are equal must carry the same id, or
		/// hashing will disagree with Equals.
		/// </summary>
		public override int GetHashCode() => Value.id;
		public override bool CastFrom(Object source)
		{
			// Both targets are created up front so each GH_Convert call has a ref to fill in.
			GH_Mesh cs = new GH_Mesh(); GH_Curve c = new GH_Curve();
			if (source == null)
				return false;
			else if (GH_Convert.ToGHMesh(source, GH_Conversion.Both, ref cs))
			{
				// A plain mesh comes in with zero thickness and no material. Those are left to be
				// filled in later.
				Value = new Structs.AxisMesh_OBSOLETE_V5p0(cs.Value, 0, null);
				return true;
			}
			else if (GH_Convert.ToGHCurve(source, GH_Conversion.Both, ref c))
			{
				// Only curves that are polylines are accepted. Arcs and free-form curves make the
				// cast fail.
				if (!(c.Value.TryGetPolyline(out var pline)))
					return false;
				// The polyline is turned into a domain first, and that domain is then cast to a
				// mesh. If either step fails, the whole cast fails and Value is left unchanged.
				AxisDomain_OBSOLETE_V5p0 ad = new AxisDomain_OBSOLETE_V5p0();
				if (!ad.CastFrom(pline))
					return false;
				AxisMesh_OBSOLETE_V5p0 s = new AxisMesh_OBSOLETE_V5p0();
				if (!ad.CastTo(ref s))
					return false;
				Value = s.Value;
				return true;
			}
			else
				return false; // I couldn't find any way to convert the input, it's not a GH_Mesh
		}
	}

	public class AxisMeshParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxisMesh_OBSOLETE_V5p0> // This class defines how the Goo appears as a GH_Param and how it is updated when something changes
																				  // The Grasshopper developers recommend that we derive from GH_PersistentParam<T> when creating new parameter types. 
																				  // This base class handles most boilerplate code associated with Parameters that contain user data.
	{
		public AxisMeshParameter_OBSOLETE_V5p0() : base("AXISVM Mesh_V5p0", "AxM_V5p0", "AXISVM Mesh Parameter", "AXISVM", " Params")
		{ }
		public override GH_Exposure Exposure => GH_Exposure.hidden;
		protected override Bitmap Icon => Properties.Resource1.ip_AxMesh;
		/// <summary>
		/// Must stay fixed so saved definitions can find this parameter again.
		/// </summary>
		public override Guid ComponentGuid => new Guid("bf2331be-1b24-4a73-a8c2-50c6687ab5f1");
		protected override GH_GetterResult Prompt_Singular(ref AxisMesh_OBSOLETE_V5p0 value)
		{
			value = new AxisMesh_OBSOLETE_V5p0();
			return GH_GetterResult.success;
		}
		protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<AxisMesh_OBSOLETE_V5p0> values)
		{
			values = new System.Collections.Generic.List<AxisMesh_OBSOLETE_V5p0>();
			return GH_GetterResult.success;
		}
	}
}
