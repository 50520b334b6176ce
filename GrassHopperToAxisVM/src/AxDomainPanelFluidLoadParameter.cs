/*
 * Makes a domain/surface fluid load usable as Grasshopper data that can also be previewed in Rhino
 * viewports. The goo class wraps one Structs.AxDomainPanelFluidLoad and forwards clipping-box and
 * wire-drawing requests to it, returning early or returning an empty box when Value is null. The
 * mesh pass draws nothing. The parameter adds IGH_PreviewObject to GH_PersistentParam, so
 * Grasshopper asks it for a box and for wires. It hands those requests to the base helpers, which
 * go over the items it holds and reach the goo's preview members. Prompts return a default load or
 * an empty list.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Grasshopper.Kernel.Attributes;
using System.Windows.Forms;
using Rhino.UI;
using GrassHopperToAxisVM.Properties;

/// <summary>
/// AxDomainPanelFluidLoadParameter.cs : Conversion of Structs\AxDomainPanelFluidLoad.cs to 
/// AXISVM - Grasshopper equivalence.
/// </summary>
namespace GrassHopperToAxisVM
{
    public class AxDomainPanelFluidLoad : GH_Goo<Structs.AxDomainPanelFluidLoad>, IGH_PreviewData
    {
        public AxDomainPanelFluidLoad(AxDomainPanelFluidLoad cop)
        {
            // The cast is needed because the declared return type of Clone is not the struct type.
            Value = (Structs.AxDomainPanelFluidLoad)cop.Value.Clone();
        }
        public AxDomainPanelFluidLoad(Structs.AxisMesh mesh, Structs.AxisDomain doma, Structs.ENUM_Axis dir,
                                      double coord1, double coord2, double int1, double int2)
        {
            // The mesh, domain, axis and both coordinate and intensity pairs pass through
            // unchanged, and -1 is appended as the struct constructor's last argument.
            Value = new Structs.AxDomainPanelFluidLoad(mesh, doma, dir, coord1, coord2, int1, int2, -1);
        }

        public AxDomainPanelFluidLoad()
        {
            Value = Structs.AxDomainPanelFluidLoad.Default;
        }

        public override IGH_Goo Duplicate()
        {
            return new AxDomainPanelFluidLoad(this);
        }

        public override bool IsValid => true;

        public override string TypeName => "AxDomainFluidLoad";

        public override string TypeDescription => "AXISVM Domain/Surface Fluid Load";

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // This rejects null and any object whose runtime type differs, so the cast that
            // follows cannot fail.
            if (obj == null || !GetType().Equals(obj.GetType()))
                return false;

            AxDomainPanelFluidLoad other = (AxDomainPanelFluidLoad)obj;

            return Value.Equals(other.Value);
        }
        public override int GetHashCode()
        {
            // The hash is read from the wrapped load's id field.
            return Value.id;
        }
        public BoundingBox ClippingBox
        {
            get
            {
                // A null Value yields BoundingBox.Empty instead of dereferencing null, so an empty
                // item adds no extent to the preview.
                if (Value == null)
                    return BoundingBox.Empty;
                return Value.ClippingBox;
            }
        }

        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            // Skipping a null Value lets an empty item sit in the parameter without breaking the
            // wire pass.
            if (Value == null)
                return;

            Value.DrawViewportWires(args);
        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
            // Nothing is drawn in the shaded pass, so the load shows only as wires.
            return;
        }

    }
    public class AxDomainPanelFluidLoadParameter : GH_PersistentParam<AxDomainPanelFluidLoad>, IGH_PreviewObject
    {
        public AxDomainPanelFluidLoadParameter()
          : base("AXISVM Domain Fluid Load", "AxDFL", "AXISVM Domain/Surface Fluid Load Parameter",
              "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Resource1.ip_AxFluidLoad;


        public override Guid ComponentGuid => new Guid("10084c93-9f8b-448c-82b5-08cd05674242");

        protected override GH_GetterResult Prompt_Singular(ref AxDomainPanelFluidLoad value)
        {
            value = new AxDomainPanelFluidLoad();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxDomainPanelFluidLoad> values)
        {
            values = new List<AxDomainPanelFluidLoad>();
            return GH_GetterResult.success;
        }
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            // Preview_ComputeClippingBox combines the ClippingBox of each stored item, which for
            // this type comes from the goo getter above.
            get { return Preview_ComputeClippingBox(); }
        }
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
            return;
        }
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // Preview_DrawWires visits the stored items and calls each one's DrawViewportWires,
            // which ends in Value.DrawViewportWires.
            Preview_DrawWires(args);
        }
        /// <summary>
        /// This is the backing field for Hidden. It starts false, so a newly placed parameter has
        /// its preview on.
        /// </summary>
        private bool m_hidden = false;
        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; }
        }

        public bool IsPreviewCapable
        {
            // The parameter reports preview support unconditionally, which is what lets
            // Grasshopper call the two draw methods.
            get { return true; }
        }
    }
}
