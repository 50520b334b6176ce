/*
 * Extends the surface-support type with a text summary, a preview bounding box and viewport wire
 * drawing, each built from its optional mesh and domain parts. Also declares the DomainType
 * enumeration and the IAXISVMItem contract used by items that report a select-item type, build a
 * Grasshopper parameter list and are set up from AxisAppData.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rhino.Geometry;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxisSurfaceSupport
        {
            public override string ToString()
            {
                var sb = new StringBuilder();

                // Nonlinear supports add a nonlinearity and a resistance value to each axis line.
                // Linear ones list only the three stiffnesses and the shear stiffness, one per
                // line.
                if(isNonlinear)
                    sb.Append($"Kx: {stiffness.x}; NL: {nonlinearity.x}; Fx={resistance.x}\nKy: {stiffness.y}; NL: {nonlinearity.y}; Fy={resistance.y}\nKz: {stiffness.z}; NL: {nonlinearity.z}; Fz={resistance.z}\nShearStiffness: {shearStiffness}\n");
                else
                    sb.Append($"Kx: {stiffness.x}\nKy: {stiffness.y}\nKz: {stiffness.z}\nShearStiffness: {shearStiffness}\n");

                // A mesh wrapper whose inner mesh is null adds no mesh section. Mesh thickness is
                // written with an " m" unit, while domain thickness below has none.
                if(mesh is not null && mesh.mesh != null)
                    sb.Append("Mesh:\n Material: ").Append(mesh.material).Append(", Thickness: ").Append(mesh.thickness).Append(" m\n");

                // A domain with an empty polyline is left out of the text as well.
                if(domain is not null && domain.polyline.Count>0)
                    sb.Append("Domain:\n Material: ").Append(domain.material).Append(", ").Append(domain.thickness).Append("\n");

                return sb.ToString();
            }
            public BoundingBox ClippingBox
            {
                get 
                {
                    var bBox = new BoundingBox();
                    if (this.mesh is not null) bBox.Union(mesh.ClippingBox);
                    if (this.domain is not null) bBox.Union(domain.ClippingBox);
                    return bBox;
                }
            }
            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (this.mesh is not null) mesh.DrawViewportWires(args);
                if (this.domain is not null) domain.DrawViewportWires(args);
                
            }
        }
        /// <summary>
        /// Explicit numbers fix each member's integer value, so casts to and from int do not depend
        /// on declaration order.
        /// </summary>
        public enum DomainType
        {
            SIMPLE = 0,
            RIBBED = 1,
            COMPOSITE = 2,
            CUSTOM = 3,
            HOLLOW = 4,
            TRAPEZOID = 5,
            XLAM = 6
        }
        public interface IAXISVMItem
        {
            GHAxSelectItemType SelectItemType { get; }
            List<IGH_Param> GetIGHParamList(bool param = false);
            bool SetupAxItem(AxisAppData appData);
        }
    }
}
