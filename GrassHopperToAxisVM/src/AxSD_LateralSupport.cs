using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Canvas wrapper for a steel-design lateral support struct.
    /// </summary>
    public class AxSD_LateralSupport : GH_Goo<Structs.AxSD_LateralSupport>
    {
        public AxSD_LateralSupport(AxSD_LateralSupport source)
        {
            // Clones the struct so that duplicates do not share mutable state.
            Value = source.Value.Clone();
        }

        public AxSD_LateralSupport(double absPosition, double eccentricity, double ry, double rxx, double rzz, double rw)
        {
            Value = new Structs.AxSD_LateralSupport(absPosition, eccentricity, ry, rxx, rzz, rw);
        }
        public AxSD_LateralSupport() => Value = Structs.AxSD_LateralSupport.Default;

        public override IGH_Goo Duplicate() => new AxSD_LateralSupport(this);

        /// <summary>
        /// This type is always valid.
        /// </summary>
        public override bool IsValid => true;

        /// <summary>
        /// Gets the Type name of this type.
        /// </summary>
        public override string TypeName => "AxSDLS";

        /// <summary>
        /// Gets the Type description of this type.
        /// </summary>
        public override string TypeDescription => "AXISVM Lateral Support for Steel Design Members";

        /// <summary>
        /// Extremely primitive method for converting an AxSD_LateralSupport to a string.
        /// </summary>
        /// <returns>A simple string representation of this AxSD_LateralSupport.</returns>
        public override string ToString() => Value.ToString();

        /// <summary>
        /// Compares the wrapped value with that of another AxSD_LateralSupport.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>True if the object is an AxSD_LateralSupport with an equal value, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var arg = (AxSD_LateralSupport)obj;
                return Value.Equals(arg.Value);
            }
        }

        /// <summary>
        /// Return a hash code derived from the absolute position of this AxSD_LateralSupport.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Truncates the position to an int, so supports within the same whole unit share a
            // hash; this stays consistent with Equals.
            return (int)Value.absPosition;
        }


    }
}
