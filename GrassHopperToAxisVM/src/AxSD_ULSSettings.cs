/*
 * Wraps a Structs.AxSD_ULSSettings value, the ultimate limit state settings for steel design
 * members, as Grasshopper goo. A value comes from cloning a source's value, or from nine explicit
 * settings including the flexural, lateral torsional and web shear buckling objects, or from the
 * struct's Default. Duplicate uses the cloning constructor. Equals compares wrapped values, and
 * the hash is the cross-section class number.
 */
using static GrassHopperToAxisVM.Structs;

using System;

namespace GrassHopperToAxisVM
{
    public class AxSD_ULSSettings : Grasshopper.Kernel.Types.GH_Goo<Structs.AxSD_ULSSettings>
    {
        public AxSD_ULSSettings(AxSD_ULSSettings source)
        {
            Value = source.Value.Clone();
        }

        /// <summary>
        /// Forwards the nine settings in order to the struct constructor; crsClass is the int later
        /// used as the hash.
        /// </summary>
        public AxSD_ULSSettings(Structs.ENUM_SteelDesignApproach designApproach, int crsClass,
            bool braceXY, bool braceXZ, bool assembleMembers, double seismicCoefficient,
            Structs.AxSDFlexuralBuckling flexuralBuckling, Structs.AxSDLateralTorsionalBuckling lateralBuckling,
            Structs.AxSDWebShearBuckling webShearBuckling)
        {
            Value = new Structs.AxSD_ULSSettings(designApproach, crsClass, braceXY, braceXZ, assembleMembers, seismicCoefficient, flexuralBuckling, lateralBuckling, webShearBuckling);
        }


        public AxSD_ULSSettings()
        {
            Value = Structs.AxSD_ULSSettings.Default;
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate() => new AxSD_ULSSettings(this);

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override string TypeName
        {
            get
            {
                return "AxSDULS";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM ULS Settings for Steel Design Members";
            }
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            var castSource = (AxSD_ULSSettings)obj;
            return Value.Equals(castSource.Value);
        }

        /// <summary>
        /// crsClass is returned directly, e.g. class 3 hashes to 3; settings differing only
        /// elsewhere share that hash and are told apart by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.crsClass;
        }
    }
}
