// AxisVM
using AxisVM;

using Rhino;
using Rhino.Geometry;
using Rhino.Collections;
using Rhino.Input;
using Rhino.Input.Custom;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;

using AxisVM;
using Plane = Rhino.Geometry.Plane;
using Point3d = Rhino.Geometry.Point3d;
using Vector3d = Rhino.Geometry.Vector3d;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        //ENUM_MassesTakenIntoAccount
        public partial class ENUM_MassesTakenIntoAccount
        {
            /// <summary>
            /// ToString passes the wrapped value t to CamelCaseStringTools.GetWordWithoutPrefix and
            /// returns that helper's result unchanged. The extra parentheses around the call have
            /// no effect.
            /// </summary>
            public override string ToString() => (CamelCaseStringTools.GetWordWithoutPrefix(t));
        }
        //ENUM_NodalSupportType
        public class ENUM_NodalSupportType
        {
            /// <summary>
            /// Public, mutable field holding the wrapped ENodalSupportType. Every other member of
            /// this class reads only this field, so it is the wrapper's whole state.
            /// </summary>
            public ENodalSupportType t;
            /// <summary>
            /// Casts the integer straight to the enum without a range check, so any int is
            /// accepted. For example, new ENUM_NodalSupportType(7) stores (ENodalSupportType)7
            /// whether or not a member has that value. Called with no argument, it casts 0.
            /// </summary>
            public ENUM_NodalSupportType(int t = 0)
            {
                this.t = (ENodalSupportType)t;
            }
            /// <summary>
            /// Stores the given enum value as is. Both Clone and Default create their instances
            /// through this overload.
            /// </summary>
            public ENUM_NodalSupportType(ENodalSupportType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Created once, when the class is first used, and the same object is returned on every
            /// read. Because t is public, a caller that wants to change the value should work on
            /// Default.Clone() so that other holders of Default do not see the change.
            /// </summary>
            public static ENUM_NodalSupportType Default { get; } = new ENUM_NodalSupportType(ENodalSupportType.ENST_General);
            /// <summary>
            /// Equality is by value. It returns true only when obj is non-null, has exactly this
            /// runtime type (a derived type never matches) and holds the same t. For example, new
            /// ENUM_NodalSupportType(ENodalSupportType.ENST_General).Equals(Default) is true even
            /// though the two are different objects.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_NodalSupportType b = (ENUM_NodalSupportType)obj;
                return (t == b.t);
            }
            /// <summary>
            /// Returns the numeric value of t converted to int. Two wrappers that Equals treats as
            /// equal therefore always hash alike, which keeps the pair consistent for dictionaries
            /// and sets.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)t;
            }
            /// <summary>
            /// Returns an independent copy. Since t is an enum value, changing the copy's field
            /// leaves this instance untouched.
            /// </summary>
            public ENUM_NodalSupportType Clone()
            {
                return new ENUM_NodalSupportType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_MemberMeshType
        public class ENUM_MemberMeshType
        {
            /// <summary>
            /// Holds the wrapped EMemberMeshType. GetHashCode is computed from this field, so
            /// changing it while the object is a key in a hash-based collection leaves the key
            /// filed under its old hash.
            /// </summary>
            public EMemberMeshType t;
            /// <summary>
            /// The integer default here is 1, not 0, so new ENUM_MemberMeshType() stores
            /// (EMemberMeshType)1. Default is built from the named member EMMT_Automatic through
            /// the other constructor, so the two agree only if that member's numeric value is 1.
            /// </summary>
            public ENUM_MemberMeshType(int t = 1)
            {
                this.t = (EMemberMeshType)t;
            }
            public ENUM_MemberMeshType(EMemberMeshType t)
            {
                this.t = t;
            }
            public static ENUM_MemberMeshType Default { get; } = new ENUM_MemberMeshType(EMemberMeshType.EMMT_Automatic);
            public override bool Equals(object obj)
            {
                // The GetType comparison comes first, so the cast on the next line cannot fail. An
                // object of any other type returns false before it is cast.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_MemberMeshType b = (ENUM_MemberMeshType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            /// <summary>
            /// The copy shares no state with this instance, so it is the way to take a modifiable
            /// value from the shared Default.
            /// </summary>
            public ENUM_MemberMeshType Clone()
            {
                return new ENUM_MemberMeshType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_ReferenceType
        public class ENUM_ReferenceType
        {
            /// <summary>
            /// Wrapped EReferenceType value, read by every member below.
            /// </summary>
            public EReferenceType t;
            /// <summary>
            /// Defaults to 1 when no argument is given. Like the other integer constructors in this
            /// class family, it does not check that the number names a defined EReferenceType
            /// member.
            /// </summary>
            public ENUM_ReferenceType(int t = 1)
            {
                this.t = (EReferenceType)t;
            }
            public ENUM_ReferenceType(EReferenceType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Built from the named member RT_POINT. Whether new ENUM_ReferenceType() equals
            /// Default depends on RT_POINT having the numeric value 1.
            /// </summary>
            public static ENUM_ReferenceType Default { get; } = new ENUM_ReferenceType(EReferenceType.RT_POINT);
            public override bool Equals(object obj)
            {
                // A null obj short-circuits the condition, so GetType is never called on null and
                // the method returns false instead of throwing.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_ReferenceType b = (ENUM_ReferenceType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                // An equal pair such as two wrappers of RT_POINT yields the same int here, which
                // is what hash-based lookups require.
                return (int)t;
            }
            public ENUM_ReferenceType Clone()
            {
                return new ENUM_ReferenceType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_CombinationType
        public class ENUM_CombinationType
        {
            /// <summary>
            /// Wrapped ECombinationType value. Because it is a public field, any holder of the
            /// instance can change it, including holders of the shared Default.
            /// </summary>
            public ECombinationType t;
            /// <summary>
            /// With no argument this casts 0, so new ENUM_CombinationType() holds
            /// (ECombinationType)0. Default instead uses the named member ECT_CQC.
            /// </summary>
            public ENUM_CombinationType(int t = 0)
            {
                this.t = (ECombinationType)t;
            }
            public ENUM_CombinationType(ECombinationType t)
            {
                this.t = t;
            }
            public static ENUM_CombinationType Default { get; } = new ENUM_CombinationType(ECombinationType.ECT_CQC);
            public override bool Equals(object obj)
            {
                // Compares only t; the objects' identities are not considered. Two separately
                // constructed wrappers of ECT_CQC are equal.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_CombinationType b = (ENUM_CombinationType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_CombinationType Clone()
            {
                // Goes through the enum overload, so the copy holds exactly the same t even if it
                // is outside the defined members.
                return new ENUM_CombinationType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_CrossSectionProcess
        public class ENUM_CrossSectionProcess
        {
            /// <summary>
            /// Wrapped ECrossSectionProcess value.
            /// </summary>
            public ECrossSectionProcess t;
            /// <summary>
            /// The int is cast without validation, so new ENUM_CrossSectionProcess(-1) is accepted
            /// and stores (ECrossSectionProcess)(-1).
            /// </summary>
            public ENUM_CrossSectionProcess(int t = 0)
            {
                this.t = (ECrossSectionProcess)t;
            }
            public ENUM_CrossSectionProcess(ECrossSectionProcess t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance built from ECSP_NodesDefineAxes; clone it before assigning to t.
            /// </summary>
            public static ENUM_CrossSectionProcess Default { get; } = new ENUM_CrossSectionProcess(ECrossSectionProcess.ECSP_NodesDefineAxes);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_CrossSectionProcess b = (ENUM_CrossSectionProcess)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                // Because the hash is the enum's numeric value, wrappers of different classes can
                // collide, but Equals still separates them by runtime type.
                return (int)t;
            }
            public ENUM_CrossSectionProcess Clone()
            {
                return new ENUM_CrossSectionProcess(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SteelLateralSupports
        public class ENUM_SteelLateralSupports
        {
            /// <summary>
            /// Wrapped ESteelLateralSupports value.
            /// </summary>
            public ESteelLateralSupports t;
            /// <summary>
            /// The parameterless form casts 0; Default uses the named member ESLS_Automatic, so the
            /// two match only if ESLS_Automatic has the value 0.
            /// </summary>
            public ENUM_SteelLateralSupports(int t = 0)
            {
                this.t = (ESteelLateralSupports)t;
            }
            public ENUM_SteelLateralSupports(ESteelLateralSupports t)
            {
                this.t = t;
            }
            public static ENUM_SteelLateralSupports Default { get; } = new ENUM_SteelLateralSupports(ESteelLateralSupports.ESLS_Automatic);
            public override bool Equals(object obj)
            {
                // The exact-type test means a wrapper of another enum with the same numeric value,
                // such as an ENUM_SteelCantileverFixedEnd, is never equal to this one.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SteelLateralSupports b = (ENUM_SteelLateralSupports)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            /// <summary>
            /// New object with the same t, so later writes to either field do not affect the other.
            /// </summary>
            public ENUM_SteelLateralSupports Clone()
            {
                return new ENUM_SteelLateralSupports(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SteelCantileverFixedEnd
        public class ENUM_SteelCantileverFixedEnd
        {
            /// <summary>
            /// Wrapped ESteelCantileverFixedEnd value.
            /// </summary>
            public ESteelCantileverFixedEnd t;
            public ENUM_SteelCantileverFixedEnd(int t = 0)
            {
                // Cast from int with no range check; an integer with no matching member is kept
                // rather than rejected.
                this.t = (ESteelCantileverFixedEnd)t;
            }
            public ENUM_SteelCantileverFixedEnd(ESteelCantileverFixedEnd t)
            {
                this.t = t;
            }
            /// <summary>
            /// Default is read-only as a property, but its t field is still writable through the
            /// returned object.
            /// </summary>
            public static ENUM_SteelCantileverFixedEnd Default { get; } = new ENUM_SteelCantileverFixedEnd(ESteelCantileverFixedEnd.ESCFE_JoinedEnd);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SteelCantileverFixedEnd b = (ENUM_SteelCantileverFixedEnd)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                // Hash equals the numeric value of t; for example, two wrappers of ESCFE_JoinedEnd
                // return the same number.
                return (int)t;
            }
            public ENUM_SteelCantileverFixedEnd Clone()
            {
                return new ENUM_SteelCantileverFixedEnd(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SteelBucklingLengthMode
        public class ENUM_SteelBucklingLengthMode
        {
            /// <summary>
            /// Wrapped ESteelBucklingLengthMode value.
            /// </summary>
            public ESteelBucklingLengthMode t;
            /// <summary>
            /// Parameterless construction stores (ESteelBucklingLengthMode)0.
            /// </summary>
            public ENUM_SteelBucklingLengthMode(int t = 0)
            {
                this.t = (ESteelBucklingLengthMode)t;
            }
            public ENUM_SteelBucklingLengthMode(ESteelBucklingLengthMode t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance holding ESBLM_GeometricLength, created through the enum overload.
            /// </summary>
            public static ENUM_SteelBucklingLengthMode Default { get; } = new ENUM_SteelBucklingLengthMode(ESteelBucklingLengthMode.ESBLM_GeometricLength);
            public override bool Equals(object obj)
            {
                // Returns false for null, for any other type, and for a different t; all three
                // conditions must pass for true.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SteelBucklingLengthMode b = (ENUM_SteelBucklingLengthMode)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_SteelBucklingLengthMode Clone()
            {
                return new ENUM_SteelBucklingLengthMode(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SteelSLSLMethod
        public class ENUM_SteelSLSLMethod
        {
            /// <summary>
            /// Wrapped ESteelSLSLMethod value.
            /// </summary>
            public ESteelSLSLMethod t;
            /// <summary>
            /// Default argument 0; any int is cast without checking.
            /// </summary>
            public ENUM_SteelSLSLMethod(int t = 0)
            {
                this.t = (ESteelSLSLMethod)t;
            }
            public ENUM_SteelSLSLMethod(ESteelSLSLMethod t)
            {
                this.t = t;
            }
            /// <summary>
            /// Built from slsLDesignMember through the enum overload. Since the property has no
            /// setter, it returns this same object for the life of the program.
            /// </summary>
            public static ENUM_SteelSLSLMethod Default { get; } = new ENUM_SteelSLSLMethod(ESteelSLSLMethod.slsLDesignMember);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SteelSLSLMethod b = (ENUM_SteelSLSLMethod)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_SteelSLSLMethod Clone()
            {
                // The returned copy equals this instance under Equals but is a separate object, so
                // reference comparison between the two is false.
                return new ENUM_SteelSLSLMethod(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SteelSLSEMethod
        public class ENUM_SteelSLSEMethod
        {
            /// <summary>
            /// Wrapped ESteelSLSEMethod value.
            /// </summary>
            public ESteelSLSEMethod t;
            /// <summary>
            /// The integer default is 1 here, so new ENUM_SteelSLSEMethod() holds
            /// (ESteelSLSEMethod)1. Default uses ESSEM_AxisZredux, and the two agree only if that
            /// member's numeric value is 1.
            /// </summary>
            public ENUM_SteelSLSEMethod(int t = 1)
            {
                this.t = (ESteelSLSEMethod)t;
            }
            public ENUM_SteelSLSEMethod(ESteelSLSEMethod t)
            {
                this.t = t;
            }
            public static ENUM_SteelSLSEMethod Default { get; } = new ENUM_SteelSLSEMethod(ESteelSLSEMethod.ESSEM_AxisZredux);
            public override bool Equals(object obj)
            {
                // Null or a different runtime type gives false before the cast, so the cast never
                // throws.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SteelSLSEMethod b = (ENUM_SteelSLSEMethod)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                // Numeric value of t; equal wrappers hash equally.
                return (int)t;
            }
            public ENUM_SteelSLSEMethod Clone()
            {
                return new ENUM_SteelSLSEMethod(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SteelSLSHMethod
        public class ENUM_SteelSLSHMethod
        {
            /// <summary>
            /// Wrapped ESteelSLSHMethod value.
            /// </summary>
            public ESteelSLSHMethod t;
            /// <summary>
            /// Defaults to casting 0; no range check is made.
            /// </summary>
            public ENUM_SteelSLSHMethod(int t = 0)
            {
                this.t = (ESteelSLSHMethod)t;
            }
            public ENUM_SteelSLSHMethod(ESteelSLSHMethod t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance holding ESSHM_Merchant.
            /// </summary>
            public static ENUM_SteelSLSHMethod Default { get; } = new ENUM_SteelSLSHMethod(ESteelSLSHMethod.ESSHM_Merchant);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SteelSLSHMethod b = (ENUM_SteelSLSHMethod)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_SteelSLSHMethod Clone()
            {
                // Independent copy; changing its t leaves this instance and Default unchanged.
                return new ENUM_SteelSLSHMethod(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SteelMcrMethod
        public class ENUM_SteelMcrMethod
        {
            /// <summary>
            /// Wrapped EMcrMethod value; note that the class name and the enum name differ here.
            /// </summary>
            public EMcrMethod t;
            /// <summary>
            /// The integer default is 5, the only default in this set that is neither 0 nor 1, so
            /// new ENUM_SteelMcrMethod() stores (EMcrMethod)5. Default names
            /// EMCR_AutomaticOneTwoTwentyNine instead, and the two match only if that member equals
            /// 5.
            /// </summary>
            public ENUM_SteelMcrMethod(int t = 5)
            {
                this.t = (EMcrMethod)t;
            }
            public ENUM_SteelMcrMethod(EMcrMethod t)
            {
                this.t = t;
            }
            public static ENUM_SteelMcrMethod Default { get; } = new ENUM_SteelMcrMethod(EMcrMethod.EMCR_AutomaticOneTwoTwentyNine);
            public override bool Equals(object obj)
            {
                // Value equality on t alone, restricted to exactly ENUM_SteelMcrMethod.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SteelMcrMethod b = (ENUM_SteelMcrMethod)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_SteelMcrMethod Clone()
            {
                return new ENUM_SteelMcrMethod(t);
            }
            /// <summary>
            /// Text comes from CamelCaseStringTools.GetWordWithoutPrefix applied to t.
            /// </summary>
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SpringParNNType
        public class ENUM_SpringParNNType
        {
            /// <summary>
            /// Wrapped ESpringParNNType value.
            /// </summary>
            public ESpringParNNType t;
            /// <summary>
            /// Parameterless construction stores (ESpringParNNType)0.
            /// </summary>
            public ENUM_SpringParNNType(int t = 0)
            {
                this.t = (ESpringParNNType)t;
            }
            public ENUM_SpringParNNType(ESpringParNNType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance holding ESPNT_OnlyPositive; take a Clone before modifying it.
            /// </summary>
            public static ENUM_SpringParNNType Default { get; } = new ENUM_SpringParNNType(ESpringParNNType.ESPNT_OnlyPositive);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SpringParNNType b = (ENUM_SpringParNNType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                // The hash follows t, so it changes whenever the public field is reassigned.
                return (int)t;
            }
            public ENUM_SpringParNNType Clone()
            {
                return new ENUM_SpringParNNType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SpringParDOFType
        public class ENUM_SpringParDOFType
        {
            /// <summary>
            /// Wrapped ESpringParDOFType value.
            /// </summary>
            public ESpringParDOFType t;
            /// <summary>
            /// Any int is cast to ESpringParDOFType without checking; the default is 0.
            /// </summary>
            public ENUM_SpringParDOFType(int t = 0)
            {
                this.t = (ESpringParDOFType)t;
            }
            public ENUM_SpringParDOFType(ESpringParDOFType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Built from eSpringDOFTrans through the enum overload.
            /// </summary>
            public static ENUM_SpringParDOFType Default { get; } = new ENUM_SpringParDOFType(ESpringParDOFType.eSpringDOFTrans);
            public override bool Equals(object obj)
            {
                // The same null and type guard as the other wrappers, followed by a plain
                // comparison of the enum values.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SpringParDOFType b = (ENUM_SpringParDOFType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_SpringParDOFType Clone()
            {
                return new ENUM_SpringParDOFType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SpringParDampingType
        public class ENUM_SpringParDampingType
        {
            /// <summary>
            /// Wrapped ESpringParDampingType value.
            /// </summary>
            public ESpringParDampingType t;
            /// <summary>
            /// Defaults to 0; no range check is made.
            /// </summary>
            public ENUM_SpringParDampingType(int t = 0)
            {
                this.t = (ESpringParDampingType)t;
            }
            public ENUM_SpringParDampingType(ESpringParDampingType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance holding ESPCDT_Undamped.
            /// </summary>
            public static ENUM_SpringParDampingType Default { get; } = new ENUM_SpringParDampingType(ESpringParDampingType.ESPCDT_Undamped);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SpringParDampingType b = (ENUM_SpringParDampingType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_SpringParDampingType Clone()
            {
                // A copy that shares nothing mutable with this instance.
                return new ENUM_SpringParDampingType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SpringParNonlinearity
        public class ENUM_SpringParNonlinearity
        {
            /// <summary>
            /// Wrapped ESpringParNonLinearity value; the enum spells the name with a capital L, and
            /// the class does not.
            /// </summary>
            public ESpringParNonLinearity t;
            /// <summary>
            /// The integer default is 1, so new ENUM_SpringParNonlinearity() holds
            /// (ESpringParNonLinearity)1. Default uses ESPNL_Structural, and the two match only if
            /// that member equals 1.
            /// </summary>
            public ENUM_SpringParNonlinearity(int t = 1)
            {
                this.t = (ESpringParNonLinearity)t;
            }
            public ENUM_SpringParNonlinearity(ESpringParNonLinearity t)
            {
                this.t = t;
            }
            public static ENUM_SpringParNonlinearity Default { get; } = new ENUM_SpringParNonlinearity(ESpringParNonLinearity.ESPNL_Structural);
            public override bool Equals(object obj)
            {
                // Returns true only for another ENUM_SpringParNonlinearity holding the same t.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SpringParNonlinearity b = (ENUM_SpringParNonlinearity)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_SpringParNonlinearity Clone()
            {
                return new ENUM_SpringParNonlinearity(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SpringParNLDefType
        public class ENUM_SpringParNLDefType
        {
            /// <summary>
            /// Wrapped ESpringParNLDefType value.
            /// </summary>
            public ESpringParNLDefType t;
            /// <summary>
            /// Defaults to 1, not 0; out-of-range integers are kept as cast.
            /// </summary>
            public ENUM_SpringParNLDefType(int t = 1)
            {
                this.t = (ESpringParNLDefType)t;
            }
            public ENUM_SpringParNLDefType(ESpringParNLDefType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance holding ESPDT_Symmetrical.
            /// </summary>
            public static ENUM_SpringParNLDefType Default { get; } = new ENUM_SpringParNLDefType(ESpringParNLDefType.ESPDT_Symmetrical);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SpringParNLDefType b = (ENUM_SpringParNLDefType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                // Numeric value of t, consistent with Equals.
                return (int)t;
            }
            public ENUM_SpringParNLDefType Clone()
            {
                return new ENUM_SpringParNLDefType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SpringParHardeningRule
        public class ENUM_SpringParHardeningRule
        {
            /// <summary>
            /// Wrapped ESpringParHardeningRule value.
            /// </summary>
            public ESpringParHardeningRule t;
            /// <summary>
            /// The parameterless form stores (ESpringParHardeningRule)0.
            /// </summary>
            public ENUM_SpringParHardeningRule(int t = 0)
            {
                this.t = (ESpringParHardeningRule)t;
            }
            public ENUM_SpringParHardeningRule(ESpringParHardeningRule t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance holding ESPHR_Isotropic; clone it before assigning to t.
            /// </summary>
            public static ENUM_SpringParHardeningRule Default { get; } = new ENUM_SpringParHardeningRule(ESpringParHardeningRule.ESPHR_Isotropic);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SpringParHardeningRule b = (ENUM_SpringParHardeningRule)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_SpringParHardeningRule Clone()
            {
                // Copy made through the enum overload, with the same t.
                return new ENUM_SpringParHardeningRule(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SpringParMatrixType
        public class ENUM_SpringParMatrixType
        {
            /// <summary>
            /// Wrapped ESpringParMatrixType value.
            /// </summary>
            public ESpringParMatrixType t;
            /// <summary>
            /// Default argument 0, cast without a range check.
            /// </summary>
            public ENUM_SpringParMatrixType(int t = 0)
            {
                this.t = (ESpringParMatrixType)t;
            }
            public ENUM_SpringParMatrixType(ESpringParMatrixType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Built from ESPMT_StiffnessMatrix and returned as the same object on every read.
            /// </summary>
            public static ENUM_SpringParMatrixType Default { get; } = new ENUM_SpringParMatrixType(ESpringParMatrixType.ESPMT_StiffnessMatrix);
            public override bool Equals(object obj)
            {
                // Null and mismatched types give false; otherwise the result is whether the t
                // values are equal.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SpringParMatrixType b = (ENUM_SpringParMatrixType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_SpringParMatrixType Clone()
            {
                return new ENUM_SpringParMatrixType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SpringParIsolatorType
        public class ENUM_SpringParIsolatorType
        {
            /// <summary>
            /// Wrapped ESpringParIsolatorType value.
            /// </summary>
            public ESpringParIsolatorType t;
            /// <summary>
            /// New instances made without an argument hold (ESpringParIsolatorType)0.
            /// </summary>
            public ENUM_SpringParIsolatorType(int t = 0)
            {
                this.t = (ESpringParIsolatorType)t;
            }
            public ENUM_SpringParIsolatorType(ESpringParIsolatorType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance holding ESPIT_NotDefined.
            /// </summary>
            public static ENUM_SpringParIsolatorType Default { get; } = new ENUM_SpringParIsolatorType(ESpringParIsolatorType.ESPIT_NotDefined);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SpringParIsolatorType b = (ENUM_SpringParIsolatorType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                // Hash is the numeric value of t.
                return (int)t;
            }
            public ENUM_SpringParIsolatorType Clone()
            {
                return new ENUM_SpringParIsolatorType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_SurfaceType
        public class ENUM_SurfaceType
        {
            /// <summary>
            /// Wrapped ESurfaceType value.
            /// </summary>
            public ESurfaceType t;
            /// <summary>
            /// Defaults to 0; any int is cast without checking.
            /// </summary>
            public ENUM_SurfaceType(int t = 0)
            {
                this.t = (ESurfaceType)t;
            }
            public ENUM_SurfaceType(ESurfaceType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance holding ST_MembraneStress; clone it before modifying.
            /// </summary>
            public static ENUM_SurfaceType Default { get; } = new ENUM_SurfaceType(ESurfaceType.ST_MembraneStress);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_SurfaceType b = (ENUM_SurfaceType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_SurfaceType Clone()
            {
                return new ENUM_SurfaceType(t);
            }
            /// <summary>
            /// Returns the helper's text for t.
            /// </summary>
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_DistributionType
        public class ENUM_DistributionType
        {
            /// <summary>
            /// Wrapped EDistributionType value.
            /// </summary>
            public EDistributionType t;
            /// <summary>
            /// The parameterless form stores (EDistributionType)0.
            /// </summary>
            public ENUM_DistributionType(int t = 0)
            {
                this.t = (EDistributionType)t;
            }
            public ENUM_DistributionType(EDistributionType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Built from EDT_Uniform through the enum overload.
            /// </summary>
            public static ENUM_DistributionType Default { get; } = new ENUM_DistributionType(EDistributionType.EDT_Uniform);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_DistributionType b = (ENUM_DistributionType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_DistributionType Clone()
            {
                // Independent copy with the same t.
                return new ENUM_DistributionType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_DomainCompRibEccType
        public class ENUM_DomainCompRibEccType
        {
            /// <summary>
            /// Wrapped EDomainCompRibEccType value.
            /// </summary>
            public EDomainCompRibEccType t;
            /// <summary>
            /// The integer default is 1, so new ENUM_DomainCompRibEccType() holds
            /// (EDomainCompRibEccType)1. Default uses EDCREC_Compound, and the two agree only if
            /// that member equals 1.
            /// </summary>
            public ENUM_DomainCompRibEccType(int t = 1)
            {
                this.t = (EDomainCompRibEccType)t;
            }
            public ENUM_DomainCompRibEccType(EDomainCompRibEccType t)
            {
                this.t = t;
            }
            public static ENUM_DomainCompRibEccType Default { get; } = new ENUM_DomainCompRibEccType(EDomainCompRibEccType.EDCREC_Compound);
            public override bool Equals(object obj)
            {
                // Exact runtime-type match plus an equal t are both required for true.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_DomainCompRibEccType b = (ENUM_DomainCompRibEccType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_DomainCompRibEccType Clone()
            {
                return new ENUM_DomainCompRibEccType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_DomainExcentricityType
        public class ENUM_DomainExcentricityType
        {
            /// <summary>
            /// Wrapped EDomainExcentricityType value.
            /// </summary>
            public EDomainExcentricityType t;
            /// <summary>
            /// Defaults to 0, with no range check.
            /// </summary>
            public ENUM_DomainExcentricityType(int t = 0)
            {
                this.t = (EDomainExcentricityType)t;
            }
            public ENUM_DomainExcentricityType(EDomainExcentricityType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance holding DET_NotDefined.
            /// </summary>
            public static ENUM_DomainExcentricityType Default { get; } = new ENUM_DomainExcentricityType(EDomainExcentricityType.DET_NotDefined);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_DomainExcentricityType b = (ENUM_DomainExcentricityType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                // Numeric value of t, so equal wrappers hash equally.
                return (int)t;
            }
            public ENUM_DomainExcentricityType Clone()
            {
                return new ENUM_DomainExcentricityType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_DomainVariableThicknessType
        public class ENUM_DomainVariableThicknessType
        {
            /// <summary>
            /// Wrapped EDomainVariableThicknessType value.
            /// </summary>
            public EDomainVariableThicknessType t;
            /// <summary>
            /// The parameterless form casts 0 to the enum.
            /// </summary>
            public ENUM_DomainVariableThicknessType(int t = 0)
            {
                this.t = (EDomainVariableThicknessType)t;
            }
            public ENUM_DomainVariableThicknessType(EDomainVariableThicknessType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance holding DVTT_Constant; take a Clone before changing t.
            /// </summary>
            public static ENUM_DomainVariableThicknessType Default { get; } = new ENUM_DomainVariableThicknessType(EDomainVariableThicknessType.DVTT_Constant);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_DomainVariableThicknessType b = (ENUM_DomainVariableThicknessType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_DomainVariableThicknessType Clone()
            {
                // Returns a new wrapper holding the same t.
                return new ENUM_DomainVariableThicknessType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_GapType
        public class ENUM_GapType
        {
            /// <summary>
            /// Wrapped EGapType value.
            /// </summary>
            public EGapType t;
            /// <summary>
            /// Defaults to 0; the cast accepts any int.
            /// </summary>
            public ENUM_GapType(int t = 0)
            {
                this.t = (EGapType)t;
            }
            public ENUM_GapType(EGapType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Built from EGT_GapOnly and returned as the same object on every read.
            /// </summary>
            public static ENUM_GapType Default { get; } = new ENUM_GapType(EGapType.EGT_GapOnly);
            public override bool Equals(object obj)
            {
                // Null and other types are rejected before the cast, and the result then depends
                // on t alone.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_GapType b = (ENUM_GapType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_GapType Clone()
            {
                return new ENUM_GapType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_GroupCombinationType
        public class ENUM_GroupCombinationType
        {
            /// <summary>
            /// Wrapped EGroupCombinationType value.
            /// </summary>
            public EGroupCombinationType t;
            /// <summary>
            /// The parameterless form stores (EGroupCombinationType)0.
            /// </summary>
            public ENUM_GroupCombinationType(int t = 0)
            {
                this.t = (EGroupCombinationType)t;
            }
            public ENUM_GroupCombinationType(EGroupCombinationType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance holding EGCT_LargestValue.
            /// </summary>
            public static ENUM_GroupCombinationType Default { get; } = new ENUM_GroupCombinationType(EGroupCombinationType.EGCT_LargestValue);
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_GroupCombinationType b = (ENUM_GroupCombinationType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_GroupCombinationType Clone()
            {
                // Copy created through the enum overload.
                return new ENUM_GroupCombinationType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_HollowHoleType
        public class ENUM_HollowHoleType
        {
            /// <summary>
            /// Wrapped EHollowHoleType value.
            /// </summary>
            public EHollowHoleType t;
            /// <summary>
            /// Integer default 1, paired with the named Default EHHTRectangle.
            /// </summary>
            public ENUM_HollowHoleType(int t = 1)
            {
                // The cast does not check that the integer names a defined EHollowHoleType member.
                this.t = (EHollowHoleType)t;
            }
            public ENUM_HollowHoleType(EHollowHoleType t)
            {
                this.t = t;
            }
            public static ENUM_HollowHoleType Default { get; } = new ENUM_HollowHoleType(EHollowHoleType.EHHTRectangle);
            public override bool Equals(object obj)
            {
                // Value equality: only an exact ENUM_HollowHoleType holding the same t returns
                // true.
                if (obj == null || GetType() != obj.GetType()) return false;
                ENUM_HollowHoleType b = (ENUM_HollowHoleType)obj;
                return (t == b.t);
            }
            public override int GetHashCode()
            {
                return (int)t;
            }
            public ENUM_HollowHoleType Clone()
            {
                // An independent copy, so it can be modified without touching Default.
                return new ENUM_HollowHoleType(t);
            }
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
        //ENUM_LEEccAlignementPoint
        public partial class ENUM_LEEccAlignementPoint
        {
            /// <summary>
            /// Wrapped ELEEccAlignementPoint value; the constructors below are its only writers in
            /// this class.
            /// </summary>
            public ELEEccAlignementPoint t;
            /// <summary>
            /// The integer default is 1, so new ENUM_LEEccAlignementPoint() stores
            /// (ELEEccAlignementPoint)1, cast without a range check.
            /// </summary>
            public ENUM_LEEccAlignementPoint(int t = 1)
            {
                this.t = (ELEEccAlignementPoint)t;
            }
            /// <summary>
            /// Stores the given enum value unchanged.
            /// </summary>
            public ENUM_LEEccAlignementPoint(ELEEccAlignementPoint t)
            {
                this.t = t;
            }
        }
    }
}
