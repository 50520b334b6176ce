// The items of a moving load (Structs.AxMovingLoad) that the goo types
// in AxisVMAdditionalLoadItem.cs wrap. The sender turns each item into
// one row of AXISVM's moving load table (RConcentratedMovingLoadOnBeam_V181,
// RDistributedMovingLoadOnBeam_V181, RMovingLoadOnDomainItem).
namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// A concentrated force and moment of a moving load on beams, at a position along the
        /// vehicle, with eccentricities from the beam axis.
        /// </summary>
        public class AxConcMovingLoadOnBeamItem
        {
            public ENUM_System system;
            public double eccY;
            public double eccZ;
            public double position;
            public XYZ forces;
            public XYZ moments;

            public AxConcMovingLoadOnBeamItem(ENUM_System system, double eccY, double eccZ, double position, XYZ forces, XYZ moments)
            {
                this.system = system;
                this.eccY = eccY;
                this.eccZ = eccZ;
                this.position = position;
                this.forces = forces;
                this.moments = moments;
            }

            /// <summary>
            /// Shared default at position 0 with no force; clone before changing.
            /// </summary>
            public static AxConcMovingLoadOnBeamItem Default { get; } = new AxConcMovingLoadOnBeamItem(ENUM_System.Default, 0, 0, 0, XYZ.Default, XYZ.Default);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                AxConcMovingLoadOnBeamItem x = (AxConcMovingLoadOnBeamItem)obj;
                return Equals(system, x.system) && eccY == x.eccY && eccZ == x.eccZ && position == x.position
                    && Equals(forces, x.forces) && Equals(moments, x.moments);
            }

            public override int GetHashCode()
            {
                return (int)position;
            }

            public AxConcMovingLoadOnBeamItem Clone()
            {
                return new AxConcMovingLoadOnBeamItem(system?.Clone(), eccY, eccZ, position, forces?.Clone(), moments?.Clone());
            }

            public override string ToString()
            {
                return string.Format("Concentrated moving load item at {0}\nForces: {1}, {2}, {3}\nMoments: {4}, {5}, {6}\nEccentricity y: {7}, z: {8}\nSystem: {9}\n",
                    position, forces?.x, forces?.y, forces?.z, moments?.x, moments?.y, moments?.z, eccY, eccZ, system);
            }
        }

        /// <summary>
        /// A distributed load of a moving load on beams, from intensity1 at position1 to
        /// intensity2 at position2 along the vehicle, with eccentricities from the beam axis.
        /// </summary>
        public class AxDistrMovingLoadOnBeamItem
        {
            public ENUM_System system;
            public ENUM_BeamRibDistributionType distrType;
            public double eccY;
            public double eccZ;
            public double position1;
            public XYZ intensity1;
            public double position2;
            public XYZ intensity2;

            public AxDistrMovingLoadOnBeamItem(ENUM_System system, ENUM_BeamRibDistributionType distrType, double eccY, double eccZ, double position1, XYZ intensity1, double position2, XYZ intensity2)
            {
                this.system = system;
                this.distrType = distrType;
                this.eccY = eccY;
                this.eccZ = eccZ;
                this.position1 = position1;
                this.intensity1 = intensity1;
                this.position2 = position2;
                this.intensity2 = intensity2;
            }

            /// <summary>
            /// Shared default at positions 0 with no intensity; clone before changing.
            /// </summary>
            public static AxDistrMovingLoadOnBeamItem Default { get; } = new AxDistrMovingLoadOnBeamItem(ENUM_System.Default, ENUM_BeamRibDistributionType.Default, 0, 0, 0, XYZ.Default, 0, XYZ.Default);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                AxDistrMovingLoadOnBeamItem x = (AxDistrMovingLoadOnBeamItem)obj;
                return Equals(system, x.system) && Equals(distrType, x.distrType) && eccY == x.eccY && eccZ == x.eccZ
                    && position1 == x.position1 && Equals(intensity1, x.intensity1)
                    && position2 == x.position2 && Equals(intensity2, x.intensity2);
            }

            public override int GetHashCode()
            {
                return (int)position1;
            }

            public AxDistrMovingLoadOnBeamItem Clone()
            {
                return new AxDistrMovingLoadOnBeamItem(system?.Clone(), distrType?.Clone(), eccY, eccZ, position1, intensity1?.Clone(), position2, intensity2?.Clone());
            }

            public override string ToString()
            {
                return string.Format("Distributed moving load item from {0} to {1}\nIntensity 1: {2}, {3}, {4}\nIntensity 2: {5}, {6}, {7}\nEccentricity y: {8}, z: {9}\nDistribution: {10}, system: {11}\n",
                    position1, position2, intensity1?.x, intensity1?.y, intensity1?.z, intensity2?.x, intensity2?.y, intensity2?.z, eccY, eccZ, distrType, system);
            }
        }

        /// <summary>
        /// A wheel load of a moving load on domains: a force on a loaded area a x b, at a position
        /// along the vehicle, with the vehicle gauge u. The direction and system are the moving
        /// load's.
        /// </summary>
        public class AxMovingLoadOnDomainItem
        {
            public double position;
            public double vehicleGauge_u;
            public double loadLength_a;
            public double loadWidth_b;
            public double force;

            public AxMovingLoadOnDomainItem(double position, double vehicleGauge_u, double loadLength_a, double loadWidth_b, double force)
            {
                this.position = position;
                this.vehicleGauge_u = vehicleGauge_u;
                this.loadLength_a = loadLength_a;
                this.loadWidth_b = loadWidth_b;
                this.force = force;
            }

            /// <summary>
            /// Shared default with all values 0; clone before changing.
            /// </summary>
            public static AxMovingLoadOnDomainItem Default { get; } = new AxMovingLoadOnDomainItem(0, 0, 0, 0, 0);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                AxMovingLoadOnDomainItem x = (AxMovingLoadOnDomainItem)obj;
                return position == x.position && vehicleGauge_u == x.vehicleGauge_u && loadLength_a == x.loadLength_a
                    && loadWidth_b == x.loadWidth_b && force == x.force;
            }

            public override int GetHashCode()
            {
                return (int)position;
            }

            public AxMovingLoadOnDomainItem Clone()
            {
                return new AxMovingLoadOnDomainItem(position, vehicleGauge_u, loadLength_a, loadWidth_b, force);
            }

            public override string ToString()
            {
                return string.Format("Moving load item on domain at {0}\nForce: {1}\nLoaded area a x b: {2} x {3}, vehicle gauge u: {4}\n",
                    position, force, loadLength_a, loadWidth_b, vehicleGauge_u);
            }
        }
    }
}
