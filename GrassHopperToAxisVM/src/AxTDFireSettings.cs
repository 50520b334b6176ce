using System;
using System.Linq;
using Grasshopper.Kernel.Types;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Canvas wrapper for timber fire design buckling factors.
    /// </summary>
    public class AxTDFireSettings : GH_Goo<Structs.AxTDFireSettings>
    {
        public AxTDFireSettings(AxTDFireSettings source)
        {
            // Copies ky, kz and klt field by field into a new struct; any field added later must
            // also be added here.
            Value = new Structs.AxTDFireSettings(source.Value.ky, source.Value.kz, source.Value.klt);
        }

        public AxTDFireSettings(double ky, double kz, double klt)
        {
            Value = new Structs.AxTDFireSettings(ky, kz, klt);
        }
       
        public AxTDFireSettings() => Value = Structs.AxTDFireSettings.Default;
        public override IGH_Goo Duplicate() => new AxTDFireSettings(this);

        /// <summary>
        /// This type is always valid.
        /// </summary>
        public override bool IsValid => true;

        /// <summary>
        /// Gets the Type name of this type.
        /// </summary>
        public override string TypeName => "AxTDFireSettings";

        /// <summary>
        /// Gets the Type description of this type.
        /// </summary>
        public override string TypeDescription => "AXISVM Fire Design Settings for Timber Design Members";

        /// <summary>
        /// Extremely primitive method for converting an AxTDFireSettings to a string.
        /// </summary>
        /// <returns>A simple string representation of this AxTDFireSettings.</returns>
        public override string ToString() => Value.ToString();

        /// <summary>
        /// Compares the wrapped value with that of another AxTDFireSettings.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>True if the object is an AxTDFireSettings with an equal value, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Exact type match is required, so a subclass never counts as equal.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var arg = (AxTDFireSettings)obj;
                return Value.Equals(arg.Value);
            }
        }

        /// <summary>
        /// Return a hash code derived from the ky factor of this AxTDFireSettings.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
          
            // Truncates ky to an int; for example, 0.7 and 0.9 both hash to 0. Equal values
            // therefore always share a hash.
            return (int)Value.ky;
        }


    }
}
