/*
 * Wraps a Structs.AxisLineSupport value as Grasshopper goo so it can pass between components, and
 * defines the persistent parameter that holds and previews such values. The goo hands its string
 * form, equality, hash code, bounding box and wire drawing to the wrapped struct value. When no
 * value is set, it returns an empty box or draws nothing. The parameter class relies on
 * Grasshopper's base helpers to combine the boxes of the goo items it holds and to draw their
 * wires.
 */
using System;
using System.Collections.Generic;
using G = GrassHopperToAxisVM;
using GH = Grasshopper;
using Rhino;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class AxisLineSupport : GH.Kernel.Types.GH_Goo<Structs.AxisLineSupport>, GH.Kernel.IGH_PreviewData
    {
        /// <summary>
        /// Copy constructor that builds a new struct value from the source's ten fields; the source
        /// must have a non-null Value, since every field is read through it.
        /// </summary>
        public AxisLineSupport(AxisLineSupport e)
        {
            Value = new Structs.AxisLineSupport(e.Value.line, e.Value.type, e.Value.stiffness, e.Value.isNonlinear, e.Value.nonlinearity, e.Value.resistances, e.Value.domain1, e.Value.domain2, e.Value.reference, e.Value.shearStiffness);
        }

        public AxisLineSupport(Structs.AxisLine line, Structs.ENUM_LineSupportType type, Structs.XYZXXYYZZ stiffness, bool isNonlinear, Structs.XYZXXYYZZ nonlinearity, Structs.XYZXXYYZZ resistances, Structs.AxisDomain domain1, Structs.AxisDomain domain2, Structs.AxReference reference, double shearStiffness)
        {
            Value = new Structs.AxisLineSupport(line, type, stiffness, isNonlinear, nonlinearity, resistances, domain1, domain2, reference, shearStiffness);
        }

        /// <summary>
        /// Starts from the struct's Default value, so Value is set even before any input arrives.
        /// </summary>
        public AxisLineSupport() { Value = Structs.AxisLineSupport.Default;}
        /// <summary>
        /// Duplicate goes through the copy constructor, so the copy gets its own struct instance
        /// built from the same field values.
        /// </summary>
        public override GH.Kernel.Types.IGH_Goo Duplicate() => new AxisLineSupport(this);
        /// <summary>
        /// Every instance reports itself valid; no check is made on the wrapped value.
        /// </summary>
        public override bool IsValid
        {
            get { return true; }
        }
        public override string TypeName
        {
            get { return "AxLineSupport"; }
        }
        public override string TypeDescription
        {
            get { return "AXISVM Line Support"; }
        }
        public override string ToString()
        {
            return Value?.ToString();
        }
        /// <summary>
        /// Two goo objects are equal only when both are exactly this type and their struct values
        /// compare equal, so an instance of a derived type never equals one of this type.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            AxisLineSupport p = (AxisLineSupport)obj;
            return Value.Equals(p.Value);
        }
        /// <summary>
        /// The hash code comes from the struct value, the same object that Equals defers to.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        // IGH_PreviewData
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            // The viewport uses this box to fit the preview; an empty box when Value is null adds
            // nothing to the parameter's combined box.
            get
            {
                if (Value == null)
                {
                    return BoundingBox.Empty;
                }
                return Value.ClippingBox;
            }
        }
        public void DrawViewportWires(GH.Kernel.GH_PreviewWireArgs args)
        {
            if (Value == null)
            {
                return;
            }
            Value.DrawViewportWires(args);
        }
        public void DrawViewportMeshes(GH.Kernel.GH_PreviewMeshArgs args)
        {
        }
    }

    public class AxisLineSupportParameter : GH.Kernel.GH_PersistentParam<AxisLineSupport>, GH.Kernel.IGH_PreviewObject
    {
        public AxisLineSupportParameter()
          : base("AXISVM Line Support", "AxLS", "AXISVM Line Support Parameter", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// The item is listed in the primary section, but the obscure flag keeps it off the ribbon
        /// so it only shows in the dropdown.
        /// </summary>
        public override GH.Kernel.GH_Exposure Exposure => GH.Kernel.GH_Exposure.primary | GH.Kernel.GH_Exposure.obscure;
        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ip_AxLineSupport;
        /// <summary>
        /// Fixed identity that saved documents use to find this parameter; changing it stops
        /// existing files that contain it from loading it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("0ac8972b-cbb7-4293-9143-2eac0e44df46");
        /// <summary>
        /// There is no interactive picking: setting one value from the menu yields a default line
        /// support and reports success.
        /// </summary>
        protected override GH.Kernel.GH_GetterResult Prompt_Singular(ref AxisLineSupport value)
        {
            value = new AxisLineSupport();
            return GH.Kernel.GH_GetterResult.success;
        }
        /// <summary>
        /// Setting multiple values yields an empty list and still reports success.
        /// </summary>
        protected override GH.Kernel.GH_GetterResult Prompt_Plural(ref List<AxisLineSupport> values)
        {
            values = new List<AxisLineSupport>();
            return GH.Kernel.GH_GetterResult.success;
        }
        /// <summary>
        /// Union of the boxes of the goo items currently held, computed by the base class.
        /// </summary>
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                return base.Preview_ComputeClippingBox();
            }
        }

        public void DrawViewportMeshes(Grasshopper.Kernel.IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(GH.Kernel.IGH_PreviewArgs args)
        {
            base.Preview_DrawWires(args);
        }
        /// <summary>
        /// Backs the Hidden flag of IGH_PreviewObject; preview starts switched on.
        /// </summary>
        bool m_hidden = false;
        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; }
        }

        public bool IsPreviewCapable
        {
            get { return true; }
        }
    }
}
