/*
 * Wraps a thermal-load record from Structs so Grasshopper can carry it through wires and draw it
 * in the Rhino viewport, and supplies the matching persistent parameter. The goo class holds the
 * record in Value and hands equality, text and preview geometry over to it. The parameter stores
 * such goo items and previews them through Grasshopper's built-in helpers. Both classes draw wires
 * only; their mesh drawing methods are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.GUI;
using Grasshopper.GUI.Gradient;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    #region 'AxThermalLoad' class: type derives from 'GH_Goo<T>'
    public class AxThermalLoad : GH_Goo<Structs.AxThermalLoad>, IGH_PreviewData
    {
        #region 'AxThermalLoad' constructors

        /// <summary>
        /// Duplicate relies on this copy constructor; it stores the result of the record's Clone,
        /// cast back to the record type, rather than the source's Value reference.
        /// </summary>
        public AxThermalLoad(AxThermalLoad cop)
        {
            Value = (Structs.AxThermalLoad)cop.Value.Clone();
        }

        public AxThermalLoad(Structs.AxisLine line, Structs.AxisMesh mesh, Structs.AxisDomain doma, double Tref, double T0, double Ttop, double Tbot, Structs.ENUM_Axis dir)
        {
            Value = new Structs.AxThermalLoad(line, mesh, doma, Tref, T0, Ttop, Tbot, dir, -1);
        }

        public AxThermalLoad()
        {
            // Grasshopper needs a parameterless constructor to create empty goo; it starts from
            // the record type's Default.
            Value = Structs.AxThermalLoad.Default;
        }

        #endregion

        #region properties + methods (including 'Value', 'IsValid', 'Duplicate()', 'ToString()')

        public override IGH_Goo Duplicate() => new AxThermalLoad(this);
        /// <summary>
        /// Every instance reports itself valid, whatever its record holds.
        /// </summary>
        public override bool IsValid => true;
        public override string TypeName => "AxThermalLoad";
        public override string TypeDescription => "AXISVM Thermal Load";

        public override string ToString() => Value.ToString();
        public override bool Equals(object obj)
        {
            // An exact runtime-type match is required, so a derived type never compares equal to
            // this one; past that check, the record's own Equals decides.
            if(obj == null || GetType().Equals(obj.GetType()) == false)
            {
                return false;
            }
            AxThermalLoad other = (AxThermalLoad)obj;
            return Value.Equals(other.Value);
        }
        public override int GetHashCode()
        {
            // The hash code is taken straight from the record's id field.
            return Value.id;
        }
        #endregion
        #region previewing methods
        public BoundingBox ClippingBox
        {
            get
            {
                // A null record yields an empty box, so the preview has no extent to fit.
                if (this.Value == null)
                {
                    return BoundingBox.Empty;
                }
                return this.Value.ClippingBox;
            }
        }
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (this.Value == null)
            {
                return;
            }
            this.Value.DrawViewportWires(args);
        }
        /// <summary>
        /// Draws nothing, so shaded preview shows no content for this type.
        /// </summary>
        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
        }
        #endregion
    }
    #endregion

    #region 'AxThermalLoadParameter' class: parameter derives from 'GH_PersistentParam<T>'
    public class AxThermalLoadParameter : GH_PersistentParam<AxThermalLoad>, IGH_PreviewObject
    {
        /// <summary>
        /// Backs Hidden; false means the parameter's data is previewed by default.
        /// </summary>
        private bool m_hidden = false;
        public AxThermalLoadParameter() : base("AXISVM Thermal Load", "AxTL", "AXISVM Thermal Load Parameter", "AXISVM", " Params") { }
        /// <summary>
        /// Places the parameter in the secondary toolbar group, with the obscure flag added.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxThermal;
        /// <summary>
        /// Saved definitions use this fixed identifier to find the parameter; changing it stops
        /// existing files from loading it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("0402c6af-b32b-48be-8cbc-41689e44e0d1");
        protected override GH_GetterResult Prompt_Singular(ref AxThermalLoad value)
        {
            // Set One from the context menu yields a default load without asking the user for
            // input.
            value = new GrassHopperToAxisVM.AxThermalLoad();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxThermalLoad> values)
        {
            // Set Multiple yields an empty list without prompting.
            values = new List<AxThermalLoad>();
            return GH_GetterResult.success;
        }
        #region previewing methods
        public BoundingBox ClippingBox
        {
            get
            {
                // Grasshopper's preview helper unions the clipping boxes of the stored items.
                return this.Preview_ComputeClippingBox();
            }
        }

        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            this.Preview_DrawWires(args);
        }

        public bool Hidden
        {
            get
            {
                return this.m_hidden;
            }
            set
            {
                this.m_hidden = value;
            }
        }

        public bool IsPreviewCapable
        {
            get
            {
                return true;
            }
        }
        #endregion
    }
    #endregion
}
