using Grasshopper.Kernel.Types;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Canvas wrapper for timber serviceability settings.
    /// </summary>
    public class AxTD_SLSSettings : GH_Goo<Structs.AxTD_SLSSettings>
    {
        public AxTD_SLSSettings(AxTD_SLSSettings source)
        {
            // Clones the struct so that duplicates do not share mutable state.
            Value = source.Value.Clone();
        }

        /// <summary>
        /// The arguments are passed through in this exact order, so it must match the struct
        /// constructor's parameter order.
        /// </summary>
        public AxTD_SLSSettings(bool yDeflectionAllowed, double yDeflection, bool zDeflectionAllowed, double zDeflection, Structs.ENUM_SteelSLSEMethod deflMethod, bool yPreCamberAllowed, double yPreCamber, bool zPreCamberAllowed, double zPreCamber, double xMax, bool quadPreCamberCurve, Structs.ENUM_SteelSLSLMethod lengthMethod, double yLength, double zLength, Structs.ENUM_TimberSLSCreepMode creepMode, double customCreep, bool checkFinalDeformation, bool checkInstantaneousDeformation, double y_inst, double z_inst, bool slsEnhancedFinalCalcMode, Structs.ENUM_TDSIAFuncCheckMode funcCheck, double rho)
        {
            Value = new Structs.AxTD_SLSSettings(yDeflectionAllowed, yDeflection, zDeflectionAllowed, zDeflection, deflMethod, yPreCamberAllowed, yPreCamber, zPreCamberAllowed, zPreCamber, xMax, quadPreCamberCurve, lengthMethod, yLength, zLength, creepMode, customCreep, checkFinalDeformation, checkInstantaneousDeformation, y_inst, z_inst, slsEnhancedFinalCalcMode, funcCheck, rho);
        }
       
        public AxTD_SLSSettings() => Value = Structs.AxTD_SLSSettings.Default;

        public override IGH_Goo Duplicate() => new AxTD_SLSSettings(this);

        /// <summary>
        /// This type is always valid.
        /// </summary>
        public override bool IsValid => true;

        /// <summary>
        /// Gets the Type name of this type.
        /// </summary>
        public override string TypeName => "AxTDSLS";

        /// <summary>
        /// Gets the Type description of this type.
        /// </summary>
        public override string TypeDescription => "AXISVM SLS Settings for Timber Design Members";

        /// <summary>
        /// Extremely primitive method for converting an AxTD_SLSSettings to a string.
        /// </summary>
        /// <returns>A simple string representation of this AxTD_SLSSettings.</returns>
        public override string ToString() => Value.ToString();

        /// <summary>
        /// Compares the wrapped value with that of another AxTD_SLSSettings.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>True if the object is an AxTD_SLSSettings with an equal value, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Exact type match is required, so a subclass never counts as equal.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var arg = (AxTD_SLSSettings)obj;
                return Value.Equals(arg.Value);
            }
        }

        /// <summary>
        /// Return the hash code of the wrapped value of this AxTD_SLSSettings.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Delegates to the struct's hash so that it agrees with its Equals.
            return Value.GetHashCode();
        }


    }
}
