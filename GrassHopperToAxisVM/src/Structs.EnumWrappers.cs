// The enum wrappers of Structs that the ENUM_ goo types of the same
// names wrap, laid out like the wrappers beside them (ENUM_LoadCaseType).
namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// Wraps an axis; the default is the member with value 0.
        /// </summary>
        public class ENUM_Axis
        {
            /// <summary>
            /// The wrapped value. Equals and GetHashCode both read it, so changing it on an
            /// instance already held as a key in a hash-based set or dictionary leaves that entry
            /// filed under its old hash.
            /// </summary>
            public AxisVM.EAxis t;

            /// <summary>
            /// The cast does no range check, so any int gives a wrapper, even one that matches no
            /// named member of the enum. Called with no argument, it wraps 0, the same value as
            /// Default.
            /// </summary>
            public ENUM_Axis(int t = 0)
            {
                this.t = (AxisVM.EAxis)t;
            }
            public ENUM_Axis(AxisVM.EAxis t)
            {
                this.t = t;
            }
            /// <summary>
            /// One instance is built once and shared by every reader of Default. Because t is
            /// public, code that wants a changed value should change a Clone of it, not Default
            /// itself.
            /// </summary>
            public static ENUM_Axis Default { get; } = new ENUM_Axis(0);

            public override bool Equals(object obj)
            {
                // Comparing exact runtime types means null, objects of other types and instances
                // of any subclass all compare unequal, even when they hold the same enum value.
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_Axis o = (ENUM_Axis)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                // The hash is the enum's numeric value, so two wrappers that Equals accepts always
                // hash alike; for example, a wrapped value of 2 hashes to 2.
                return (int)t;
            }

            public Structs.ENUM_Axis Clone()
            {
                // Only the enum value is copied into a new wrapper, so setting t on the copy
                // leaves this instance unchanged.
                return new ENUM_Axis(this.t);
            }

            /// <summary>
            /// The text comes from passing the enum value to
            /// CamelCaseStringTools.GetWordWithoutPrefix, not from the enum's own ToString.
            /// </summary>
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps an automatic excentricity type; the default is the member with value 0.
        /// </summary>
        public class ENUM_AutoExcentricityType
        {
            /// <summary>
            /// Public and writable like the axis wrapper's field, and it is the only state that
            /// equality and hashing look at.
            /// </summary>
            public AxisVM.EAutoExcentricityType t;

            /// <summary>
            /// An int outside the enum's defined members still casts and is stored as is; no
            /// exception is raised here.
            /// </summary>
            public ENUM_AutoExcentricityType(int t = 0)
            {
                this.t = (AxisVM.EAutoExcentricityType)t;
            }
            public ENUM_AutoExcentricityType(AxisVM.EAutoExcentricityType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared across all callers of Default, so write to a Clone, not to this instance.
            /// </summary>
            public static ENUM_AutoExcentricityType Default { get; } = new ENUM_AutoExcentricityType(0);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_AutoExcentricityType o = (ENUM_AutoExcentricityType)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                // Equal values give equal hashes because the hash is just the numeric enum value.
                return (int)t;
            }

            public Structs.ENUM_AutoExcentricityType Clone()
            {
                // A new wrapper holding the same value, independent of this one afterwards.
                return new ENUM_AutoExcentricityType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps a beam/rib load distribution type; the default is the member with value 0.
        /// </summary>
        public class ENUM_BeamRibDistributionType
        {
            /// <summary>
            /// Writing this field changes both what Equals compares and what GetHashCode returns.
            /// </summary>
            public AxisVM.EBeamRibDistributionType t;

            /// <summary>
            /// The int form allows building from stored numbers; the value 0 stands for the default
            /// member.
            /// </summary>
            public ENUM_BeamRibDistributionType(int t = 0)
            {
                this.t = (AxisVM.EBeamRibDistributionType)t;
            }
            public ENUM_BeamRibDistributionType(AxisVM.EBeamRibDistributionType t)
            {
                this.t = t;
            }
            public static ENUM_BeamRibDistributionType Default { get; } = new ENUM_BeamRibDistributionType(0);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_BeamRibDistributionType o = (ENUM_BeamRibDistributionType)obj;
                // Two distinct wrapper objects compare equal when they hold the same distribution
                // type, so callers may use Equals instead of reference comparison.
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_BeamRibDistributionType Clone()
            {
                return new ENUM_BeamRibDistributionType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps a material type; the default is the member with value 0.
        /// </summary>
        public class ENUM_MaterialType
        {
            /// <summary>
            /// Public, unvalidated value; any cast int may sit here.
            /// </summary>
            public AxisVM.EMaterialType t;

            public ENUM_MaterialType(int t = 0)
            {
                this.t = (AxisVM.EMaterialType)t;
            }
            public ENUM_MaterialType(AxisVM.EMaterialType t)
            {
                this.t = t;
            }
            public static ENUM_MaterialType Default { get; } = new ENUM_MaterialType(0);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_MaterialType o = (ENUM_MaterialType)obj;
                // Value equality: only the wrapped material type is compared, after the exact-type
                // check above.
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_MaterialType Clone()
            {
                // Copying the value is enough for a full copy, since the wrapper holds nothing
                // else.
                return new ENUM_MaterialType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps a load type; the default is the member with value 0.
        /// </summary>
        public class ENUM_LoadType
        {
            public AxisVM.ELoadType t;

            public ENUM_LoadType(int t = 0)
            {
                // Unchecked cast, as in the other wrappers; out-of-range ints are kept rather than
                // rejected.
                this.t = (AxisVM.ELoadType)t;
            }
            public ENUM_LoadType(AxisVM.ELoadType t)
            {
                this.t = t;
            }
            public static ENUM_LoadType Default { get; } = new ENUM_LoadType(0);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_LoadType o = (ENUM_LoadType)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                // For example, a load type whose numeric value is 5 hashes to 5, matching any
                // other wrapper of that value.
                return (int)t;
            }

            public Structs.ENUM_LoadType Clone()
            {
                return new ENUM_LoadType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps a domain mesh type (contour division method); the default is the member with
        /// value 0.
        /// </summary>
        public class ENUM_DomainMeshType
        {
            /// <summary>
            /// Holds an AxisVM.EMeshType even though the class is named for domain meshes.
            /// </summary>
            public AxisVM.EMeshType t;

            public ENUM_DomainMeshType(int t = 0)
            {
                // The parameterless call wraps 0, which equals Default, so new
                // ENUM_DomainMeshType() and Default compare equal.
                this.t = (AxisVM.EMeshType)t;
            }
            public ENUM_DomainMeshType(AxisVM.EMeshType t)
            {
                this.t = t;
            }
            public static ENUM_DomainMeshType Default { get; } = new ENUM_DomainMeshType(0);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_DomainMeshType o = (ENUM_DomainMeshType)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_DomainMeshType Clone()
            {
                return new ENUM_DomainMeshType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps a domain mesh geometry type; the default is the member with value 0.
        /// </summary>
        public class ENUM_DomainMeshGeometryType
        {
            /// <summary>
            /// Holds an AxisVM.EMeshGeometryType; like the other fields, it is public and drives
            /// equality and hashing.
            /// </summary>
            public AxisVM.EMeshGeometryType t;

            public ENUM_DomainMeshGeometryType(int t = 0)
            {
                this.t = (AxisVM.EMeshGeometryType)t;
            }
            public ENUM_DomainMeshGeometryType(AxisVM.EMeshGeometryType t)
            {
                this.t = t;
            }
            public static ENUM_DomainMeshGeometryType Default { get; } = new ENUM_DomainMeshGeometryType(0);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_DomainMeshGeometryType o = (ENUM_DomainMeshGeometryType)obj;
                // Compared only after the exact-type check, so a subclass instance with the same
                // value still compares unequal.
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_DomainMeshGeometryType Clone()
            {
                // Produces an independent copy; later writes to either wrapper do not reach the
                // other.
                return new ENUM_DomainMeshGeometryType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps which masses the vibration analysis takes into account (the label is in
        /// Structs.EnumWrappers.SteelSpringsAndDomains.cs); the default takes all masses into account.
        /// </summary>
        public partial class ENUM_MassesTakenIntoAccount
        {
            /// <summary>
            /// The class is partial, so more members may sit in other declarations, but equality
            /// and hashing here depend on this field alone.
            /// </summary>
            public AxisVM.EMassesTakenIntoAccount t;

            /// <summary>
            /// The parameterless form wraps 0 while Default wraps GMTIA_All, so new
            /// ENUM_MassesTakenIntoAccount() equals Default only when GMTIA_All has the numeric
            /// value 0.
            /// </summary>
            public ENUM_MassesTakenIntoAccount(int t = 0)
            {
                this.t = (AxisVM.EMassesTakenIntoAccount)t;
            }
            public ENUM_MassesTakenIntoAccount(AxisVM.EMassesTakenIntoAccount t)
            {
                this.t = t;
            }
            /// <summary>
            /// Unlike the other wrappers, the default is picked by member name rather than by the
            /// value 0.
            /// </summary>
            public static ENUM_MassesTakenIntoAccount Default { get; } = new ENUM_MassesTakenIntoAccount(AxisVM.EMassesTakenIntoAccount.GMTIA_All);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_MassesTakenIntoAccount o = (ENUM_MassesTakenIntoAccount)obj;
                // Same rule as the other wrappers: equal only for the same exact type and the same
                // wrapped value.
                return t == o.t;
            }
            public override int GetHashCode()
            {
                // The numeric enum value doubles as the hash, so it agrees with Equals.
                return (int)t;
            }

            public Structs.ENUM_MassesTakenIntoAccount Clone()
            {
                // Copies the value into a fresh wrapper; changing the copy's t leaves this
                // instance and Default alone.
                return new ENUM_MassesTakenIntoAccount(this.t);
            }
        }
    }
}
