/*
 * Wraps a Structs.AxSDFireSettings value, the fire design settings for steel design members, as
 * Grasshopper goo. Its constructors build the struct field by field, either from another wrapper's
 * value or from thirteen explicit arguments, or they take the struct's Default. Duplicate goes
 * through the field-copying constructor, so a duplicate gets a newly constructed value holding the
 * same field values. Equality compares wrapped values, and the type has no preview.
 */
using static GrassHopperToAxisVM.Structs;

using System;

namespace GrassHopperToAxisVM
{
    public class AxSDFireSettings : Grasshopper.Kernel.Types.GH_Goo<Structs.AxSDFireSettings>
    {
        /// <summary>
        /// Copies each of the thirteen fields by reading source.Value; the order must match the
        /// struct constructor's parameters, since many neighbours are doubles and a swap would
        /// still compile.
        /// </summary>
        public AxSDFireSettings(AxSDFireSettings source)
        {
            Value = new Structs.AxSDFireSettings(source.Value.ky_ly, source.Value.kz_lz, source.Value.c1, source.Value.c2, source.Value.c3,
                                                  source.Value.k, source.Value.kw, source.Value.mcr, source.Value.userDefinedBeta,
                                                  source.Value.betaMy, source.Value.betaMz, source.Value.betaLT, source.Value.onlyPrescribed);
        }

        public AxSDFireSettings(double ky_ly, double kz_lz, double c1, double c2, double c3,
                                                  double k, double kw, double mcr, bool userDefinedBeta,
                                                  double betaMy, double betaMz, double betaLT, bool onlyPrescribed)
        {
            Value = new Structs.AxSDFireSettings(ky_ly, kz_lz, c1, c2, c3, k, kw, mcr, userDefinedBeta, betaMy, betaMz, betaLT, onlyPrescribed);
        }


        public AxSDFireSettings()
        {
            Value = Structs.AxSDFireSettings.Default;
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate() => new AxSDFireSettings(this);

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
                return "AxSDFireSettings";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM Fire Design Settings for Steel Design Members";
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

            var castSource = (AxSDFireSettings)obj;
            return Value.Equals(castSource.Value);
        }

        /// <summary>
        /// Truncates mcr toward zero, e.g. 12.7 gives 12 and -3.9 gives -3; settings differing only
        /// in other fields share a hash, and Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)Value.mcr;
        }
    }
}
