using Grasshopper.Kernel.Types;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Canvas wrapper for timber ultimate-limit-state settings.
    /// </summary>
    public class AxTD_ULSSettings : GH_Goo<Structs.AxTD_ULSSettings>
    {
        public AxTD_ULSSettings(AxTD_ULSSettings source)
        {
            // Clones the struct so that duplicates do not share mutable state.
            Value = source.Value.Clone();
        }

        /// <summary>
        /// The arguments are passed through in this exact order, so it must match the struct
        /// constructor's parameter order.
        /// </summary>
        public AxTD_ULSSettings(double layerThickness, Structs.ENUM_TimberGrain grainDirection, bool considerFlBuckling, double ky, double kz, bool considerLTBuckling, double klt, Structs.ENUM_TimberLoadPositionType loadPosition, bool assembleMembers)
        {
            Value = new Structs.AxTD_ULSSettings(layerThickness, grainDirection, considerFlBuckling, ky, kz, considerLTBuckling, klt, loadPosition, assembleMembers);
        }
       
        public AxTD_ULSSettings() => Value = Structs.AxTD_ULSSettings.Default;

        public override IGH_Goo Duplicate() => new AxTD_ULSSettings(this);

        /// <summary>
        /// This type is always valid.
        /// </summary>
        public override bool IsValid => true;

        /// <summary>
        /// Gets the Type name of this type.
        /// </summary>
        public override string TypeName => "AxTDULS";

        /// <summary>
        /// Gets the Type description of this type.
        /// </summary>
        public override string TypeDescription => "AXISVM ULS Settings for Timber Design Members";

        /// <summary>
        /// Extremely primitive method for converting an AxTD_ULSSettings to a string.
        /// </summary>
        /// <returns>A simple string representation of this AxTD_ULSSettings.</returns>
        public override string ToString() => Value.ToString();

        /// <summary>
        /// Compares the wrapped value with that of another AxTD_ULSSettings.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>True if the object is an AxTD_ULSSettings with an equal value, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Exact type match is required, so a subclass never counts as equal.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var arg = (AxTD_ULSSettings)obj;
                return Value.Equals(arg.Value);
            }
        }

        /// <summary>
        /// Return the hash code of the wrapped value of this AxTD_ULSSettings.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }


    }
}
