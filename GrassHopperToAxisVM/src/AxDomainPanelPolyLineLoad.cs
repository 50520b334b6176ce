/*
 * Wraps a polyline load on a domain or panel as Grasshopper goo so it can be passed along,
 * compared, previewed and stored in a persistent parameter. The main constructor combines start
 * and end intensity vectors, start and end moments, a distribution type, a normal vector, polyline
 * curves and AxisLine objects into one record. The copy constructor clones that record. Viewport
 * wires and bounding boxes come from the record whenever Value is not null. The parameter class
 * previews all stored items through base-class helpers.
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
    //! \brief A Goo for <see cref="AxDomainPanelPolyLineLoad"/>
    public class AxDomainPanelPolyLineLoad : GH_Goo<Structs.AxDomainPanelPolyLineLoad>, IGH_PreviewData
    {
        /// <summary>
        /// Duplicates the given <paramref name="cop"/>.
        /// </summary>
        public AxDomainPanelPolyLineLoad(AxDomainPanelPolyLineLoad cop)
        {
            // The null-conditional chain means a null source, or a source whose Value is null,
            // leaves Value null here instead of throwing, because casting null succeeds.
            // ClippingBox and DrawViewportWires check for a null Value.
            Value = (Structs.AxDomainPanelPolyLineLoad)(cop?.Value?.Clone());
        }
        /// <summary>
        /// Start and end intensities are three-component vectors and the two moments are scalars.
        /// distrType, normalVector, the polyline curves and the AxisLine list are passed on to the
        /// record, followed by the trailing -1.
        /// </summary>
        public AxDomainPanelPolyLineLoad(Structs.AxisMesh mesh,
                                Structs.AxisDomain domain,
                                Structs.AxLoadPanel loadPanel,
                                Structs.XYZ startIntensity,
                                Structs.XYZ endIntensity,
                                Double startMoment,
                                Double endMoment,
                                Structs.ENUM_DistributionType distrType,
                                Vector3d normalVector,
                                List<Curve> polyline,
                                List<Structs.AxisLine> axLines)
        {
            Value = new Structs.AxDomainPanelPolyLineLoad(mesh,
                                                          domain,
                                                          loadPanel,
                                                          startIntensity,
                                                          endIntensity,
                                                          startMoment,
                                                          endMoment,
                                                          distrType,
                                                          normalVector,
                                                          polyline,
                                                          axLines,
                                                          -1);
        }
        /// <summary>
        /// Starts from the record type's Default value.
        /// </summary>
        public AxDomainPanelPolyLineLoad() => Value = Structs.AxDomainPanelPolyLineLoad.Default;
        public override IGH_Goo Duplicate() => new AxDomainPanelPolyLineLoad(this);
        public override bool IsValid => true;
        public override string TypeName => "AxPolylineLoad";
        public override string TypeDescription => "AXISVM Domain/Panel Polyline Load";
        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // Exact runtime-type match; a null or differently typed object is never equal.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxDomainPanelPolyLineLoad p = (AxDomainPanelPolyLineLoad)obj;
                // The wrapped records make the final decision.
                return Value.Equals(p.Value);
            }
        }
        /// <summary>
        /// A constant hash gives every instance the same value, so equal objects always hash alike,
        /// and hash-based lookups depend on Equals to tell items apart.
        /// </summary>
        public override int GetHashCode() { return 1; }

        public BoundingBox ClippingBox
        {
            get
            {
                // A null record reports an empty box, so it adds nothing to the parameter's
                // combined box.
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
            // Draws nothing when there is no record.
            if (Value == null) { }
            else
                Value.DrawViewportWires(args);
        }

        //! Does nothing currently.
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }


    /// <summary>
    /// Represents a domain/panel polyline load as a grasshopper parameter.
    /// </summary>
    public class AxDomainPanelPolyLineLoadParameter : GH_PersistentParam<AxDomainPanelPolyLineLoad>, IGH_PreviewObject
    {
        /// <summary>
        /// <inheritdoc cref="GH_PersistentParam{T}(string, string, string, string, string)"/>.
        /// </summary>
        public AxDomainPanelPolyLineLoadParameter()
            : base("AXISVM Domain/Panel Polyline Load", "AxDPLL", "AXISVM Domain/Panel Polyline Load Parameter", "AXISVM", " Params") { }
        /// <summary>
        /// Secondary toolbar section, flagged obscure.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary
                                                | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxDomainPolylineLoad;
        //! GUID for this param
        public override System.Guid ComponentGuid => new System.Guid("97becc72-f16c-4ed7-8373-433529466a88");

        //! Try to prompt user for single or multiple AxDomainPanelPolyLineLoad.
        protected override GH_GetterResult Prompt_Singular(ref AxDomainPanelPolyLineLoad value) { value = new AxDomainPanelPolyLineLoad(); return GH_GetterResult.success; }
        /// <summary>
        /// No interactive selection: each prompt stores a default load or an empty list and returns
        /// success.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxDomainPanelPolyLineLoad> values) { values = new List<AxDomainPanelPolyLineLoad>(); return GH_GetterResult.success; }

        public BoundingBox ClippingBox
        {
            get
            {
                // Combined clipping box of the stored goo, taken from the base class.
                return Preview_ComputeClippingBox();
            }
        }

        //! Does nothing
        public void DrawViewportMeshes(IGH_PreviewArgs args) { }
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // The base helper draws each stored goo, and each goo passes the call to its record.
            Preview_DrawWires(args);
        }
        /// <summary>
        /// Holds the Hidden flag; false means the preview is drawn.
        /// </summary>
        bool m_hidden = false;
        //! Hide or Unhide viewport wires
        public bool Hidden { get { return m_hidden; } set { m_hidden = value; } }
        //! Always true
        public bool IsPreviewCapable { get { return true; } }
    }
}
