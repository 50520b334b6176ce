/*
 * Wraps lateral torsional buckling settings for steel design members as Grasshopper data and
 * provides a parameter to carry them. The data class holds a Structs.AxSDLateralTorsionalBuckling
 * built from fifteen inputs, copied from another instance through Clone, or taken from Default.
 * Text and equality are delegated to that struct. When the parameter is asked to set its own data,
 * it supplies a default instance or an empty list.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    #region LateralTorsionalBuckling

    public class AxSDLateralTorsionalBuckling :
       GH_Goo<Structs.AxSDLateralTorsionalBuckling>
    {
        #region Constructors

        public AxSDLateralTorsionalBuckling(AxSDLateralTorsionalBuckling source)
        {
            // Duplicate relies on this constructor, and the value comes from the struct's Clone; a
            // null source throws on source.Value.
            Value = source.Value.Clone();
        }

        /// <summary>
        /// The fifteen arguments go to the struct in the same order without checks, and a null
        /// lateralSupports list is not rejected here.
        /// </summary>
        public AxSDLateralTorsionalBuckling(
            Structs.ENUM_SteelLTBucklingCurves curve,
            Structs.ENUM_SteelLoadPosition loadPosition,
            double customLoadPosition,
            ENUM_SteelMcrMethod
            mcrMethod, double c1,
            double c2,
            double c3,
            double k,
            double kw,
            double mcr,
            Structs.ENUM_SteelLateralSupports lateralSupportType,
            List<Structs.AxSD_LateralSupport> lateralSupports,
            bool cantilever,
            Structs.ENUM_SteelCantileverFixedEnd cantileverFixedEnd,
            bool considerWarpingStiffness)
        {
            Value = new Structs.AxSDLateralTorsionalBuckling(
                curve,
                loadPosition,
                customLoadPosition,
                mcrMethod,
                c1,
                c2,
                c3,
                k,
                kw,
                mcr,
                lateralSupportType,
                lateralSupports,
                cantilever,
                cantileverFixedEnd,
                considerWarpingStiffness);
        }

        /// <summary>
        /// The parameterless form used by the parameter's prompts starts from the struct's Default.
        /// </summary>
        public AxSDLateralTorsionalBuckling() => Value = Structs.AxSDLateralTorsionalBuckling.Default;

        public override IGH_Goo Duplicate() => new AxSDLateralTorsionalBuckling(this);

        #endregion

        #region Properties

        /// <summary>
        /// Validity is fixed at true, so no combination of fields makes Grasshopper mark the item
        /// invalid.
        /// </summary>
        public override bool IsValid => true;

        public override string TypeName => "AxSDLateralTorsionalBuckling";

        public override string TypeDescription => "AXISVM Lateral Torsional Buckling Settings for Steel Design Members";

        #endregion

        #region Methods

        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // An exact runtime type match is required before the wrapped structs are compared, and
            // null or a subclass returns false.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = (AxSDLateralTorsionalBuckling)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // The hash is only the t member of mcrMethod cast to int, so all settings with the
            // same value there collide whatever their other fields hold.
            return (int)Value.mcrMethod.t;
        }

        #endregion
    }

    /// <summary>
    /// The class name drops "Buckling", unlike the data class it stores.
    /// </summary>
    public class AxSDLateralTorsionalParameter : GH_PersistentParam<AxSDLateralTorsionalBuckling>
    {
        public AxSDLateralTorsionalParameter()
          : base("AXISVM Lateral Torsional Buckling Settings - SD1", "AxSDLTB",
                "AXISVM Lateral Torsional Buckling Settings for Steel Design Members",
                "AXISVM", " Params")
        {
        }
        /// <summary>
        /// The hidden exposure leaves this parameter out of the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxSteelLTB;

        /// <summary>
        /// Saved definitions find the parameter by this Guid, so changing it stops older files from
        /// restoring it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("26eae88f-ff35-4ccd-9d76-3c8abfb3e45b");

        /// <summary>
        /// Without showing any dialog, this stores a default instance and reports success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxSDLateralTorsionalBuckling value)
        {
            value = new AxSDLateralTorsionalBuckling();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// An empty list is returned with success, so set-multiple leaves no items.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxSDLateralTorsionalBuckling> values)
        {
            values = new List<AxSDLateralTorsionalBuckling>();
            return GH_GetterResult.success;
        }
    }

    #endregion
}
