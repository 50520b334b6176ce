using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Represents an axisvm distributed domain load.
    /// </summary>
    public class AxDistributedDomainLoad : GH_Goo<Structs.AxDistributedDomainLoad>, IGH_PreviewData
    {
        /// <summary>
        /// Duplicates the given <paramref name="source"/>.
        /// </summary>
        public AxDistributedDomainLoad(AxDistributedDomainLoad source)
        {
            // Clones the wrapped load so a duplicate can change without affecting the source.
            Value = (Structs.AxDistributedDomainLoad)source.Value.Clone();
        }
        public AxDistributedDomainLoad(Structs.AxisMesh mesh,
                                Structs.AxisDomain doma,
                                Structs.ENUM_System sys,
                                Structs.ENUM_SurfaceDomainDistributionType distrType,
                                Structs.ENUM_Axis direction,
                                double intensity,
                                bool windowLoad)
        {
            // The trailing -1 is passed as the id of a freshly built load.
            Value = new Structs.AxDistributedDomainLoad(mesh, doma, sys, distrType, direction, intensity, windowLoad, -1);
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AxDistributedDomainLoad() => Value = Structs.AxDistributedDomainLoad.Default;
        /// <inheritdoc/>
        public override IGH_Goo Duplicate() => new AxDistributedDomainLoad(this);
        /// <inheritdoc/>
        public override bool IsValid => true;
        /// <inheritdoc/>
        public override string TypeName => "AxDistrDomainLoad";
        /// <inheritdoc/>
        public override string TypeDescription => "AXISVM Distributed Domain Load";
        /// <summary>
        /// <c>Value.ToString()</c>
        /// </summary>
        public override string ToString() => Value.ToString();

        /// <summary>
        /// Equal only to the same goo type with equal wrapped loads.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Check for null values and compare run-time types.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxDistributedDomainLoad p = (AxDistributedDomainLoad)obj;
                return Value.Equals(p.Value);
            }
        }
        /// <summary>
        /// The hash is the wrapped load's hash, so equal loads share it; it throws if Value is null.
        /// </summary>
        public override int GetHashCode() { return Value.GetHashCode(); }

        public BoundingBox ClippingBox
        {
            get
            {
                // A null value yields an empty box so it adds nothing to the viewport bounds.
                if (Value == null)
                {
                    return BoundingBox.Empty;
                }
                else
                    return Value.ClippingBox;
            }
        }
        //! See <see cref="Value"/>'s DrawViewportWires.
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            // Draws nothing when there is no wrapped value.
            if (Value == null) { }
            else
                Value.DrawViewportWires(args);
        }

        //! Does nothing currently.
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }

    /// <summary>
    /// Represents a axisvm distributed domain load parameter.
    /// </summary>
    public class AxDistributedDomainLoadParameter : GH_PersistentParam<AxDistributedDomainLoad>, IGH_PreviewObject
    {
        //! \brief Constructs an AxDistributedDomainLoad parameter.
        public AxDistributedDomainLoadParameter()
            : base("AXISVM Distributed Domain Load", "AxDDL", "AXISVM Distributed Domain Load Parameter", "AXISVM", " Params") { }
        /// <summary>
        /// Shown in the secondary group and only in the dropdown, not on the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary
                                                | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxLoadDistDomain;
        //! GUID for this param
        public override System.Guid ComponentGuid => new System.Guid("42b08781-b854-4884-ba74-eaecbd8eda10");

        //! Try to prompt user for single or multiple AxDistributedDomainLoad.
        protected override GH_GetterResult Prompt_Singular(ref AxDistributedDomainLoad value) { value = new AxDistributedDomainLoad(); return GH_GetterResult.success; }
        /// <summary>
        /// No interactive prompt; an empty list counts as success.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxDistributedDomainLoad> values) { values = new List<AxDistributedDomainLoad>(); return GH_GetterResult.success; }

        public BoundingBox ClippingBox
        {
            get
            {
                // The box covers the preview boxes of all stored goos.
                return Preview_ComputeClippingBox();
            }
        }

        //! Does nothing
        public void DrawViewportMeshes(IGH_PreviewArgs args) { }
        /// <summary>
        /// Delegates drawing of every stored goo to the base class preview routine.
        /// </summary>
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            Preview_DrawWires(args);
        }
        bool m_hidden = false;
        //! Hide or Unhide viewport wires
        public bool Hidden { get { return m_hidden; } set { m_hidden = value; } }
        //! Always true
        public bool IsPreviewCapable { get { return true; } }
    }
}
