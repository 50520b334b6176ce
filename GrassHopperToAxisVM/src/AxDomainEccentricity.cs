using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class AxDomainEccentricity : GH_Goo<Structs.AxDomainEccentricity>, IGH_PreviewData
    {
        public AxDomainEccentricity(AxDomainEccentricity cop)
        {
            Value = new Structs.AxDomainEccentricity(cop.Value.P1, cop.Value.P2, cop.Value.P3, cop.Value.eccentricities, cop.Value.type, cop.Value.groupID);
        }
        public AxDomainEccentricity(Point3d P1, Point3d P2, Point3d P3, Structs.XYZ excentricities, Structs.ENUM_DomainExcentricityType type, int groupID)
        {
            Value = new Structs.AxDomainEccentricity(P1, P2, P3, excentricities, type, groupID);
        }

        public AxDomainEccentricity()
        {
            Value = Structs.AxDomainEccentricity.Default;
        }

        public override IGH_Goo Duplicate() => new AxDomainEccentricity(this);

        public override bool IsValid => true;

        public override string TypeName
        {
            get
            {
                return "AxDomainEcc";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM Domain Eccentricity";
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

            AxDomainEccentricity otherAxSC = (AxDomainEccentricity)obj;

            return Value.Equals(otherAxSC.Value);
        }
        public override bool CastFrom(object source)
        {
            if (source == null)
            {
                return false;
            }

            if (GH_Convert.ToDouble(source, out double val, GH_Conversion.Both) == true)
            {
                Value = new Structs.AxDomainEccentricity(new Point3d(), new Point3d(), new Point3d(), new Structs.XYZ(val, 0, 0), val==0? new Structs.ENUM_DomainExcentricityType(0) : new Structs.ENUM_DomainExcentricityType(EDomainExcentricityType.DEXC_CONSTANT), 0);
                return true;
            }
        
            return false;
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
