/*
 * Wraps a record of six doubles as Grasshopper goo and supplies a hidden persistent parameter for
 * it. Apart from copying and building from six values, its only accepted cast source is a single
 * number, which is spread over all six components. Casting to other types uses the base goo
 * behaviour.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    //! \brief A Goo for <see cref="XYZXXYYZZ"/>
    public class XYZXXYYZZ : GH_Goo<Structs.XYZXXYYZZ>
    {
        public XYZXXYYZZ(XYZXXYYZZ axLineSource)
        {
            // Copies by building a new record from the source's six components. A null source or a
            // null Value throws.
            Value = new Structs.XYZXXYYZZ(axLineSource.Value.x,
                axLineSource.Value.y,
                axLineSource.Value.z,
                axLineSource.Value.xx,
                axLineSource.Value.yy,
                axLineSource.Value.zz);
        }
        public XYZXXYYZZ(double x,
                         double y,
                         double z,
                         double xx,
                         double yy,
                         double zz)
        {
            // Arguments keep the record's order: x, y, z, xx, yy, zz.
            Value = new Structs.XYZXXYYZZ(x, y, z, xx, yy, zz);
        }

        public XYZXXYYZZ() => Value = Structs.XYZXXYYZZ.Default;
        public override IGH_Goo Duplicate() => new XYZXXYYZZ(this);
        public override bool IsValid => true;
        public override string TypeName => "AxXYZ.XXYYZZ";
        public override string TypeDescription => "Six numbers (doubles) stored as a struct. Used for stiffness, nonlinearity or resistance definitions and more.";
        public override string ToString() => Value?.ToString();

        public override bool CastFrom(object source)
        {
            // Null cannot be converted, so Value stays as it was.
            if (source == null)
                return false;
            // The one accepted source is anything GH_Convert can turn into a double: 2.5 becomes
            // (2.5, 2.5, 2.5, 2.5, 2.5, 2.5).
            if (GH_Convert.ToDouble(source, out double d, GH_Conversion.Both)) {
                Value = new Structs.XYZXXYYZZ(d, d, d, d, d, d);
                return true;
            }
            else
                return false;
        }
    }


    public class XYZXXYYZZParameter : GH_PersistentParam<XYZXXYYZZ>
    {
        public XYZXXYYZZParameter()
            : base("AXISVM XYZ.XXYYZZ", "AxXYZ.XXYYZZ", "AXISVM XYZ.XXYYZZ Parameter", "AXISVM", " Params") { }
        /// <summary>
        /// Kept off the toolbar by hidden exposure.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxXYZXXYYZZ;
        public override System.Guid ComponentGuid => new System.Guid("f2e67466-edb8-4ae8-8e04-dcd22ee09038");
        /// <summary>
        /// The prompt only supplies a default value and reports success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref XYZXXYYZZ value) { value = new XYZXXYYZZ(); return GH_GetterResult.success; }
        protected override GH_GetterResult Prompt_Plural(ref List<XYZXXYYZZ> values) { values = new List<XYZXXYYZZ>(); return GH_GetterResult.success; }
    }
}
