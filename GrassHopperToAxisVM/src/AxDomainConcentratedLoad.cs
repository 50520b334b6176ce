/*
 * Wraps a concentrated load on a domain or surface so Grasshopper can carry, compare, preview and
 * persist it. Constructors build the record from a mesh, a domain, force and moment vectors, a
 * position, a reference and a coordinate system, or clone an existing record. The goo then hands
 * bounding-box and wire-drawing requests to that record. The parameter class stores these goo and
 * uses base-class helpers to preview all of them at once.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    //! \brief A Goo for <see cref="AxDomainConcentratedLoad"/>
    public class AxDomainConcentratedLoad : GH_Goo<Structs.AxDomainConcentratedLoad>, IGH_PreviewData
    {
        /// <summary>
        /// Makes the duplicate by cloning the source's record and casting the result back. Throws
        /// if the source or its Value is null.
        /// </summary>
        public AxDomainConcentratedLoad(AxDomainConcentratedLoad cop)
        {
            Value = (Structs.AxDomainConcentratedLoad)cop.Value.Clone();
        }
        /// <summary>
        /// Forces and moments are separate three-component vectors applied at the given position.
        /// All seven inputs go straight to the record, followed by the trailing -1.
        /// </summary>
        public AxDomainConcentratedLoad(Structs.AxisMesh mesh,
                               Structs.AxisDomain doma,
                               Structs.XYZ forces,
                               Structs.XYZ moments,
                               Point3d positions,
                               Structs.AxReference reference,
                               Structs.ENUM_System type)
        {
            Value = new Structs.AxDomainConcentratedLoad(mesh, doma, forces, moments, positions, reference, type, -1);
        }

        public AxDomainConcentratedLoad() => Value = Structs.AxDomainConcentratedLoad.Default;
        public override IGH_Goo Duplicate() => new AxDomainConcentratedLoad(this);
        public override bool IsValid => true;
        /// <summary>
        /// The type name Grasshopper shows for this goo, for example in conversion messages.
        /// </summary>
        public override string TypeName => "AxDomainSurfaceConcLoad";
        public override string TypeDescription => "AXISVM Domain/Surface Concentrated Load";
        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // Only an object of exactly this runtime type can be equal; null and other types
            // return false at once.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxDomainConcentratedLoad p = (AxDomainConcentratedLoad)obj;
                return Value.Equals(p.Value);
            }
        }
        /// <summary>
        /// The hash comes only from the record's id field and throws if Value is null.
        /// </summary>
        public override int GetHashCode() { return Value.id; }

        public BoundingBox ClippingBox
        {
            get
            {
                if (Value == null)
                {
                    // An empty box leaves the parameter's combined preview box unchanged.
                    return BoundingBox.Empty;
                }
                else
                    return Value.ClippingBox;
            }
        }
        //! See <see cref="Value"/>'s DrawViewportWires.
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            // Nothing is drawn for a missing record.
            if (Value == null) { }
            else
                Value.DrawViewportWires(args);
        }

        //! Does nothing currently.
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }


    public class AxDomainConcentratedLoadParameter : GH_PersistentParam<AxDomainConcentratedLoad>, IGH_PreviewObject
    {
        //! \brief Constructs an AxDomainConcentratedLoad parameter.
        public AxDomainConcentratedLoadParameter()
            : base("AXISVM Domain/Surface Concentrated Load", "AxDSCL", "AXISVM Domain/Surface Concentrated Load Parameter", "AXISVM", " Params") { }
        /// <summary>
        /// Secondary section of the toolbar, flagged obscure.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary
                                                | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxDomainConcLoad;
        //! GUID for this param
        public override System.Guid ComponentGuid => new System.Guid("fea4747e-68af-4f1b-b6cf-92c325713b93");

        //! Try to prompt user for single or multiple AxDomainConcentratedLoad.
        protected override GH_GetterResult Prompt_Singular(ref AxDomainConcentratedLoad value) { value = new AxDomainConcentratedLoad(); return GH_GetterResult.success; }
        /// <summary>
        /// Neither prompt asks the user for anything: each returns a default load or an empty list
        /// with success.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxDomainConcentratedLoad> values) { values = new List<AxDomainConcentratedLoad>(); return GH_GetterResult.success; }

        public BoundingBox ClippingBox
        {
            get
            {
                // Combined clipping box of every stored item, computed by the base class.
                return Preview_ComputeClippingBox();
            }
        }

        //! Does nothing
        public void DrawViewportMeshes(IGH_PreviewArgs args) { }
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // Wire drawing for all stored items is handled by the base helper and reaches each
            // record's DrawViewportWires.
            Preview_DrawWires(args);
        }
        /// <summary>
        /// Backs Hidden; it starts false, so the preview is on by default.
        /// </summary>
        bool m_hidden = false;
        //! Hide or Unhide viewport wires
        public bool Hidden { get { return m_hidden; } set { m_hidden = value; } }
        //! Always true
        public bool IsPreviewCapable { get { return true; } }
    }
}
