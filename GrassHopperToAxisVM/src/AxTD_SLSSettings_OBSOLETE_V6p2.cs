/*
 * Wraps timber-design serviceability settings as Grasshopper goo. A value comes from one of three
 * places: the struct's Default, a clone of another goo's value (the path Duplicate uses), or the
 * 21-argument constructor. That constructor forwards every argument, in the same order, to the
 * struct's constructor. Equality and hashing defer to the wrapped struct.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;

namespace GrassHopperToAxisVM
{
    #region Goo
    public class AxTD_SLSSettings_OBSOLETE_V6p2 : GH_Goo<Structs.AxTD_SLSSettings_OBSOLETE_V6p2>
    {
        public AxTD_SLSSettings_OBSOLETE_V6p2(AxTD_SLSSettings_OBSOLETE_V6p2 source)
        {
            // The copy is delegated entirely to the struct's Clone, and a null source value
            // throws.
            Value = source.Value.Clone();
        }

        /// <summary>
        /// The struct constructor is positional. Swapping two arguments of the same type, such as
        /// yDeflection and zDeflection or y_inst and z_inst, compiles but swaps their meanings.
        /// </summary>
        public AxTD_SLSSettings_OBSOLETE_V6p2(
            bool yDeflectionAllowed,
            double yDeflection,
            bool zDeflectionAllowed,
            double zDeflection,
            Structs.ENUM_SteelSLSEMethod deflMethod,
            bool yPreCamberAllowed,
            double yPreCamber,
            bool zPreCamberAllowed,
            double zPreCamber,
            double xMax,
            bool quadPreCamberCurve,
            Structs.ENUM_SteelSLSLMethod lengthMethod,
            double yLength,
            double zLength,
            bool useCustomCreep,
            double customCreep,
            bool checkFinalDeformation,
            bool checkInstantaneousDeformation,
            double y_inst,
            double z_inst,
            bool slsEnhancedFinalCalcMode)
        {
            Value = new Structs.AxTD_SLSSettings_OBSOLETE_V6p2(
                yDeflectionAllowed,
                yDeflection,
                zDeflectionAllowed,
                zDeflection,
                deflMethod,
                yPreCamberAllowed,
                yPreCamber,
                zPreCamberAllowed,
                zPreCamber,
                xMax,
                quadPreCamberCurve,
                lengthMethod,
                yLength,
                zLength,
                useCustomCreep,
                customCreep,
                checkFinalDeformation,
                checkInstantaneousDeformation,
                y_inst,
                z_inst,
                slsEnhancedFinalCalcMode);
        }

        public AxTD_SLSSettings_OBSOLETE_V6p2()
        {
            // Parameterless construction falls back to the struct's Default settings.
            Value = Structs.AxTD_SLSSettings_OBSOLETE_V6p2.Default;
        }

        public override IGH_Goo Duplicate() { return new AxTD_SLSSettings_OBSOLETE_V6p2(this); }

        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxTDSLS_V6p2"; } }
        public override string TypeDescription { get { return "AXISVM SLS Settings for Timber Design Members"; } }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // Different runtime types, including subclasses, are never equal.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            AxTD_SLSSettings_OBSOLETE_V6p2 other = (AxTD_SLSSettings_OBSOLETE_V6p2)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // The hash matches Equals because both defer to the same wrapped value.
            return Value.GetHashCode();
        }
    }
    #endregion
}
