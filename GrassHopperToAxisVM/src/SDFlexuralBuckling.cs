/*
 * Wraps flexural buckling settings for steel design members as Grasshopper data and offers a
 * parameter that carries them between components. The data class holds a
 * Structs.AxSDFlexuralBuckling built from per-axis inputs, copied from another instance through
 * Clone, or taken from Default. Printing and equality are left to that struct. The parameter fills
 * itself with a default instance, or an empty list, when asked to set its own data.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    #region SDFlexuralBuckling

    /// <summary>
    /// Inside this class the bare name AxSDFlexuralBuckling means the class itself, so the wrapped
    /// struct has to be written as Structs.AxSDFlexuralBuckling.
    /// </summary>
    public class AxSDFlexuralBuckling :
        GH_Goo<Structs.AxSDFlexuralBuckling>
    {
        #region Constructors

        public AxSDFlexuralBuckling(AxSDFlexuralBuckling source)
        {
            // Duplicate goes through this constructor and takes its value from the struct's Clone;
            // a null source throws here on source.Value.
            Value = source.Value.Clone();
        }

        public AxSDFlexuralBuckling(
            Structs.ENUM_SteelBucklingLengthMode yBucklingLengthMode,
            double yBuckling,
            bool yGeomNL,
            Structs.ENUM_SteelBucklingCurves yCurve,
            Structs.ENUM_SteelBucklingLengthMode zBucklingLengthMode,
            double zBuckling,
            bool zGeomNL,
            Structs.ENUM_SteelBucklingCurves zCurve,
            bool considerN)
        {
            // The inputs come as a y group and then a z group, each with length mode, buckling
            // value, geometric nonlinearity flag and curve, followed by considerN; nothing is
            // range-checked here.
            Value = new Structs.AxSDFlexuralBuckling(
                yBucklingLengthMode,
                yBuckling,
                yGeomNL,
                yCurve,
                zBucklingLengthMode,
                zBuckling,
                zGeomNL,
                zCurve,
                considerN);
        }

        public AxSDFlexuralBuckling() => Value = Structs.AxSDFlexuralBuckling.Default;

        public override IGH_Goo Duplicate() => new AxSDFlexuralBuckling(this);

        #endregion

        #region Properties

        /// <summary>
        /// Every instance reports valid whatever its fields hold, so Grasshopper never flags this
        /// data as invalid.
        /// </summary>
        public override bool IsValid => true;

        public override string TypeName => "AxSDFlexuralBuckling";

        public override string TypeDescription => "AXISVM Flexural Buckling Settings for Steel Design Members";

        #endregion

        #region Methods

        public override string ToString() => Value.ToString();


        public override bool Equals(object obj)
        {
            // Only an object of exactly this runtime type can match, so a subclass or null gives
            // false; otherwise the wrapped struct's Equals decides.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = (AxSDFlexuralBuckling)obj;
            return Value.Equals(other.Value);
        }


        /// <summary>
        /// The y buckling value is truncated toward zero, so 2.7 and 2.2 both hash to 2, and
        /// settings that differ only in other fields share a hash.
        /// </summary>
        public override int GetHashCode() => (int)Value.yBuckling;

        #endregion
    }

    public class AxSDFlexuralBucklingParameter : GH_PersistentParam<AxSDFlexuralBuckling>
    {
        public AxSDFlexuralBucklingParameter()
          : base("AXISVM Flexural Buckling Settings - SD1", "AxSDFB",
                "AXISVM Flexural Buckling Settings for Steel Design Members",
                "AXISVM", " Params")
        {
        }
        /// <summary>
        /// Hidden exposure keeps the parameter off the component toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxSteelFlexB;

        public override Guid ComponentGuid => new Guid("e4113c7c-b17c-4068-8a10-b5d96b08b046");

        #region Methods

        /// <summary>
        /// No dialog is shown; a default-settings instance is stored at once and success is
        /// reported.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxSDFlexuralBuckling value)
        {
            value = new AxSDFlexuralBuckling();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Returns an empty list with success, so choosing set-multiple leaves the parameter with
        /// no items.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxSDFlexuralBuckling> values)
        {
            values = new List<AxSDFlexuralBuckling>();
            return GH_GetterResult.success;
        }

        #endregion
    }

    #endregion
}
