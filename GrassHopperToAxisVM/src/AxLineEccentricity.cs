using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class AxLineEccentricity : GH_Goo<Structs.AxLineEccentricity>, IGH_PreviewData
    {
        public AxLineEccentricity(AxLineEccentricity cop)
        {
            Value = new Structs.AxLineEccentricity(cop.Value.aeType, cop.Value.startEccentricityType, cop.Value.startEccentricity_Y, cop.Value.startEccentricity_Z, cop.Value.endEccentricityType, cop.Value.endEccentricity_Y, cop.Value.endEccentricity_Z, cop.Value.startAlignmentPoint, cop.Value.endAlignmentPoint, cop.Value.eccGroupIndex, cop.Value.startRefLine, cop.Value.endRefLine, cop.Value.refStartAlignmentPoint, cop.Value.refEndAlignmentPoint, cop.Value.startEccRelease, cop.Value.endEccRelease);
        }
        public AxLineEccentricity(Structs.ENUM_AutoExcentricityType aeType, Structs.ENUM_LEEccType startexcentricityType, double startEccentricity_Y, double startEccentricity_Z, Structs.ENUM_LEEccType endexcentricityType, double endEccentricity_Y, double endEccentricity_Z, Structs.ENUM_LEEccAlignementPoint startAlignmentPoint, Structs.ENUM_LEEccAlignementPoint endAlignmentPoint, int excGroupIndex, Structs.AxisLine startRefLine, Structs.AxisLine endRefLine, Structs.ENUM_LEEccAlignementPoint refStartAlignmentPoint, Structs.ENUM_LEEccAlignementPoint refEndAlignmentPoint, Structs.AxEccReleases startExcRelease, Structs.AxEccReleases endExcRelease)
        {
            Value = new Structs.AxLineEccentricity(aeType, startexcentricityType, startEccentricity_Y, startEccentricity_Z, endexcentricityType, endEccentricity_Y, endEccentricity_Z, startAlignmentPoint, endAlignmentPoint,
               excGroupIndex, startRefLine, endRefLine, refStartAlignmentPoint, refEndAlignmentPoint, startExcRelease, endExcRelease);
        }

        public AxLineEccentricity()
        {
            Value = Structs.AxLineEccentricity.Default;
        }

        public override IGH_Goo Duplicate() => new AxLineEccentricity(this);

        public override bool IsValid => true;

        public override string TypeName
        {
            get
            {
                return "AxLineEcc";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM Line Eccentricity";
            }
        }

        public override string ToString()
        {
            return Value?.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            AxLineEccentricity otherAxSC = (AxLineEccentricity)obj;

            return Value.Equals(otherAxSC.Value);
        }

        public override int GetHashCode()
        {
#if _Rhino8
            return System.HashCode.Combine(Value);
#else
            return 1;
#endif
        }

        public BoundingBox ClippingBox
        {
            get
            {
                if (Value is null) { return BoundingBox.Empty; }
                return Value.ClippingBox;
            }
        }

        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (Value is null)
            {
                return;
            }
            Value.DrawViewportWires(args);
        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {

        }
    }
}
