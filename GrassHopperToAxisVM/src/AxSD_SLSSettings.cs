/*
 * Wraps a Structs.AxSD_SLSSettings value, the serviceability settings for steel design members, as
 * Grasshopper goo. Values are built by passing twenty-two settings to the struct's constructor,
 * either copied from another wrapper or supplied by the caller, or by taking the struct's Default.
 * Duplicate uses the copying constructor, which calls Clone on the three method settings rather
 * than passing their references along. Equals compares wrapped values and GetHashCode uses only
 * xMax.
 */
using static GrassHopperToAxisVM.Structs;

using System;

namespace GrassHopperToAxisVM
{
    public class AxSD_SLSSettings : Grasshopper.Kernel.Types.GH_Goo<Structs.AxSD_SLSSettings>
    {
        /// <summary>
        /// Each method object is cloned only when present: a null deflectionMethod, lengthMethod or
        /// heightMethod is passed on as null instead of throwing, while the bool and double fields
        /// are passed as they are.
        /// </summary>
        public AxSD_SLSSettings(AxSD_SLSSettings source)
        {
            Value = new Structs.AxSD_SLSSettings(source.Value.yDeflectionAllowed,
                source.Value.yDeflection, source.Value.zDeflectionAllowed, source.Value.zDeflection, source.Value.deflectionMethod != null ? source.Value.deflectionMethod.Clone() : null,
                source.Value.yPreCamberAllowed, source.Value.yPreCamber, source.Value.zPreCamberAllowed, source.Value.zPreCamber, source.Value.xMax, source.Value.quadPreCamberCurve,
                source.Value.lengthMethod != null ? source.Value.lengthMethod.Clone() : null, source.Value.yLength, source.Value.zLength,
                source.Value.xHorizDisplActive, source.Value.xHorizDispl, source.Value.yHorizDisplActive, source.Value.yHorizDispl,
                source.Value.horizDisplGlobal, source.Value.heightMethod != null ?  source.Value.heightMethod.Clone() : null, source.Value.h, source.Value.inclinedMemberAngle);
        }

        /// <summary>
        /// The argument order must match the struct constructor exactly; many neighbouring
        /// parameters share the bool or double type, so a transposition compiles silently.
        /// </summary>
        public AxSD_SLSSettings(bool yDeflectionAllowed, double yDeflection, bool zDeflectionAllowed, double zDeflection, Structs.ENUM_SteelSLSEMethod deflMethod,
                bool yPreCamberAllowed, double yPreCamber, bool zPreCamberAllowed, double zPreCamber, double xMax, bool quadPreCamberCurve,
                Structs.ENUM_SteelSLSLMethod lengthMethod, double yLength, double zLength, bool xHorizDisplActive, double xHorizDispl, bool yHorizDisplActive, double yHorizDispl,
                bool horizDisplGlobal, Structs.ENUM_SteelSLSHMethod heightMethod, double h, double inclinedMemberAngle)
        {
            Value = new Structs.AxSD_SLSSettings(yDeflectionAllowed, yDeflection, zDeflectionAllowed, zDeflection, deflMethod,
                yPreCamberAllowed, yPreCamber, zPreCamberAllowed, zPreCamber, xMax, quadPreCamberCurve,
                lengthMethod, yLength, zLength, xHorizDisplActive, xHorizDispl, yHorizDisplActive, yHorizDispl,
                horizDisplGlobal, heightMethod, h, inclinedMemberAngle);
        }

        public AxSD_SLSSettings()
        {
            Value = Structs.AxSD_SLSSettings.Default;
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate() => new AxSD_SLSSettings(this);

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
                return "AxSDSLS";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM SLS Settings for Steel Design Members";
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

            var castSource = (AxSD_SLSSettings)obj;
            return Value.Equals(castSource.Value);
        }

        /// <summary>
        /// Truncates xMax toward zero, e.g. 4.99 and 4.2 both give 4, so distinct settings can
        /// share a hash and Equals separates them.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)(Value.xMax);
        }
    }
}
