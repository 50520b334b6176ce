/*
 * Wraps a domain or panel area load so it can travel through a Grasshopper definition, be
 * compared, shown in the viewport and kept in a persistent parameter. The main constructor takes
 * three reference points, each paired with an intensity, along with distribution and axis choices
 * and outline curves, and passes them to the record. The copy constructor clones an existing
 * record instead. Preview requests go from the parameter, through base-class helpers and each goo,
 * to the record, and a null record is skipped.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Rhino;
using System;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    //! \brief A Goo for <see cref="AxDomainPanelAreaLoad"/>
    public class AxDomainPanelAreaLoad : GH_Goo<Structs.AxDomainPanelAreaLoad>, IGH_PreviewData
    {
        /// <summary>
        /// Duplicate relies on this: the source's record is cloned and cast back, so a null source
        /// or a null Value throws.
        /// </summary>
        public AxDomainPanelAreaLoad(AxDomainPanelAreaLoad cop)
        {
            Value = (Structs.AxDomainPanelAreaLoad)cop.Value.Clone();
        }

        /// <summary>
        /// Points p1, p2 and p3 pair with intensities int1, int2 and int3 in that order. typ, ltyp
        /// and dir select the distribution type, the load distribution type and the axis, and
        /// polygon carries the outline curves. windowLoad and the trailing -1 complete the record's
        /// arguments.
        /// </summary>
        public AxDomainPanelAreaLoad(Structs.AxisMesh mesh,
                               Structs.AxisDomain doma,
                               Structs.AxLoadPanel loadPanel,
                               Point3d p1,
                               Point3d p2,
                               Point3d p3,
                               double int1,
                               double int2,
                               double int3,
                               Structs.ENUM_DistributionType typ,
                               Structs.ENUM_LoadDistributionType ltyp,
                               Structs.ENUM_Axis dir,
                               List<Curve> polygon,
                               bool windowLoad)
        {
            Value = new Structs.AxDomainPanelAreaLoad(mesh, doma, loadPanel, p1, p2, p3, int1, int2, int3, typ, ltyp, dir, polygon, windowLoad, -1);
        }
        //! Default constructor
        public AxDomainPanelAreaLoad() => Value = Structs.AxDomainPanelAreaLoad.Default;
        //! Duplicates this goo.
        public override IGH_Goo Duplicate() => new AxDomainPanelAreaLoad(this);
        //! Always valid for this goo instance.
        public override bool IsValid => true;
        //! Returns "AxAreaLoad".
        public override string TypeName => "AxAreaLoad";
        //! Returns simple text description.
        public override string TypeDescription => "AXISVM Domain/Panel Area Load";
        //! Calls the wrapped <see cref="AxDomainPanelAreaLoad"/>s ToString().
        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // Compares runtime types exactly, so even a derived type is never equal; null also
            // returns false.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxDomainPanelAreaLoad p = (AxDomainPanelAreaLoad)obj;
                // This call goes to this goo's record, so it throws if Value is null.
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
                // Returns BoundingBox.Empty for a null record, so it has no effect when the
                // parameter combines boxes.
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
            // An empty branch, so a null record draws nothing.
            if (Value == null) { }
            else
                Value.DrawViewportWires(args);
        }

        //! Does nothing currently.
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }


    public class AxDomainPanelAreaLoadParameter : GH_PersistentParam<AxDomainPanelAreaLoad>, IGH_PreviewObject
    {
        //! \brief Constructs an AxDomainPanelAreaLoad parameter.
        public AxDomainPanelAreaLoadParameter()
            : base("AXISVM Domain/Panel Area Load", "AxDPAL", "AXISVM Domain/Panel Area Load Parameter", "AXISVM", " Params") { }
        /// <summary>
        /// Secondary section, marked obscure.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary
                                                | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxLoadArea;
        //! GUID for this param
        public override System.Guid ComponentGuid => new System.Guid("c6e5b78d-c7b7-461d-a744-9743f40f6635");

        //! Try to prompt user for single or multiple <see cref="AxDomainPanelAreaLoad"/>.
        protected override GH_GetterResult Prompt_Singular(ref AxDomainPanelAreaLoad value) { value = new AxDomainPanelAreaLoad(); return GH_GetterResult.success; }
        /// <summary>
        /// Set Multiple starts an empty list and Set One a default load; neither opens a picker,
        /// and both report success.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxDomainPanelAreaLoad> values) { values = new List<AxDomainPanelAreaLoad>(); return GH_GetterResult.success; }

        public BoundingBox ClippingBox
        {
            get
            {
                // The base class builds this box from every stored goo's ClippingBox.
                return Preview_ComputeClippingBox();
            }
        }

        //! Does nothing
        public void DrawViewportMeshes(IGH_PreviewArgs args) { }
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // Draws the wires of each stored goo through the base helper.
            Preview_DrawWires(args);
        }
        /// <summary>
        /// Field behind Hidden; false keeps the preview visible.
        /// </summary>
        bool m_hidden = false;
        //! Hide or Unhide viewport wires
        public bool Hidden { get { return m_hidden; } set { m_hidden = value; } }
        //! Always true
        public bool IsPreviewCapable { get { return true; } }
    }
}
