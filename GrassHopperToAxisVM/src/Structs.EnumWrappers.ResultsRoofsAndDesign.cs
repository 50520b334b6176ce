/*
 * Wraps single enumeration values from the AxisVM interop types and the GHAx enums in small
 * reference classes nested in Structs, one class per enum, all following one pattern. Each wrapper
 * keeps its value in a public, writable field t, which can be set from a raw int or from the enum
 * itself, and most expose a shared static Default instance. Equality and hashing both reduce to t,
 * with Equals also requiring the exact same runtime class, so wrappers of different enums never
 * compare equal even when their numbers match. Clone yields an independent wrapper, and ToString
 * hands t to CamelCaseStringTools.GetWordWithoutPrefix for display text.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System.Linq.Expressions;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        #region ENUM Structs

        public partial class ENUM_ResultTypeDisplay
        {
            /// <summary>
            /// Two wrappers are equal only when both are exactly ENUM_ResultTypeDisplay and hold
            /// the same t; a null argument, another wrapper class or even a subclass of this one
            /// yields false.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Comparing GetType() values rather than using an 'is' test keeps Equals
                // symmetric: a derived instance never equals a base one in either direction, and
                // it guarantees the cast two lines below cannot throw.
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_ResultTypeDisplay o = (ENUM_ResultTypeDisplay)obj;
                return t == o.t;
            }
            /// <summary>
            /// Returns t as its int, so any two instances that Equals accepts produce the same
            /// hash, which Dictionary and HashSet rely on when this wrapper is used as a key.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)t;
            }

            /// <summary>
            /// Builds a new wrapper around the same t; since t is an enum value, later changes to
            /// the copy's field leave this instance untouched.
            /// </summary>
            public Structs.ENUM_ResultTypeDisplay Clone()
            {
                return new ENUM_ResultTypeDisplay(this.t);
            }

            /// <summary>
            /// The display text is whatever CamelCaseStringTools.GetWordWithoutPrefix returns for
            /// t; Equals and GetHashCode never consult it, so two wrappers with equal text are
            /// compared only by their stored value.
            /// </summary>
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps a GHAxResultKind. Example: new ENUM_ResultKind() and ENUM_ResultKind.Default both
        /// carry rtDisplacement and compare equal through Equals, yet they are two separate
        /// objects, so a reference comparison between them is false.
        /// </summary>
        public class ENUM_ResultKind
        {
            /// <summary>
            /// Public and writable, so any holder of the reference can change the value; that also
            /// changes what Equals and GetHashCode return, so an instance already stored as a hash
            /// key must not have t reassigned.
            /// </summary>
            public GHAxResultKind t;

            /// <summary>
            /// The int overload turns a numeric input into the enum; the cast performs no range
            /// check, so an int with no matching member is stored as is and later compared and
            /// hashed like any other value.
            /// </summary>
            public ENUM_ResultKind(int t = (int)GHAxResultKind.rtDisplacement)
            {
                this.t = (GHAxResultKind)t;
            }
            /// <summary>
            /// Typed overload; since only the int overload has an optional parameter, a call with
            /// no argument binds to that one and its rtDisplacement default.
            /// </summary>
            public ENUM_ResultKind(GHAxResultKind t)
            {
                this.t = t;
            }
            /// <summary>
            /// Created once when the type initializes and returned on every read; because t is
            /// writable, assigning Default.t would change the default seen by every caller, so
            /// Clone it before editing.
            /// </summary>
            public static ENUM_ResultKind Default { get; } = new ENUM_ResultKind(GHAxResultKind.rtDisplacement);

            /// <summary>
            /// Example: an ENUM_ResultKind and an ENUM_ResultInterface both built from
            /// rtDisplacement are different classes, so this returns false at the GetType check
            /// before any value is compared.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_ResultKind o = (ENUM_ResultKind)obj;
                return t == o.t;
            }
            /// <summary>
            /// An ENUM_ResultKind and an ENUM_ResultInterface with the same underlying number share
            /// this hash but stay unequal; hash containers settle such collisions through Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)t;
            }

            /// <summary>
            /// The copy goes through the typed constructor, so no int round trip or cast is
            /// involved.
            /// </summary>
            public Structs.ENUM_ResultKind Clone()
            {
                return new ENUM_ResultKind(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps a GHAxResultLocation; both the parameterless constructor and Default start at
        /// itNode.
        /// </summary>
        public class ENUM_ResultLocation
        {
            /// <summary>
            /// Reassigning this field on a shared instance, including Default, is visible to every
            /// other holder of that reference.
            /// </summary>
            public GHAxResultLocation t;

            /// <summary>
            /// Default argument is itNode cast to int and cast back here, so new
            /// ENUM_ResultLocation() and Default hold the same member.
            /// </summary>
            public ENUM_ResultLocation(int t = (int)GHAxResultLocation.itNode)
            {
                this.t = (GHAxResultLocation)t;
            }
            public ENUM_ResultLocation(GHAxResultLocation t)
            {
                this.t = t;
            }
            /// <summary>
            /// Single shared instance; code that needs its own editable copy should call Clone on
            /// it.
            /// </summary>
            public static ENUM_ResultLocation Default { get; } = new ENUM_ResultLocation(GHAxResultLocation.itNode);

            /// <summary>
            /// Example: ENUM_ResultLocation(GHAxResultLocation.itNode) and
            /// ENUM_ItemType(GHAxItemType.itNode) share a member name but not a class, so they are
            /// unequal here regardless of their numeric values.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_ResultLocation o = (ENUM_ResultLocation)obj;
                return t == o.t;
            }
            /// <summary>
            /// Equal t gives equal hash, keeping this consistent with Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)t;
            }

            /// <summary>
            /// Returns a distinct object, so the caller may change its t without affecting Default
            /// or any other shared wrapper.
            /// </summary>
            public Structs.ENUM_ResultLocation Clone()
            {
                return new ENUM_ResultLocation(this.t);
            }

            /// <summary>
            /// Text depends only on t, so Clone and its source render alike.
            /// </summary>
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps a GHAxResultInterface, starting at rtDisplacement; this is a separate enum from
        /// GHAxResultKind even though both have a member of that name.
        /// </summary>
        public class ENUM_ResultInterface
        {
            public GHAxResultInterface t;

            /// <summary>
            /// A raw int outside the defined members is accepted without a check; callers that need
            /// a valid member must validate before constructing.
            /// </summary>
            public ENUM_ResultInterface(int t = (int)GHAxResultInterface.rtDisplacement)
            {
                this.t = (GHAxResultInterface)t;
            }
            public ENUM_ResultInterface(GHAxResultInterface t)
            {
                this.t = t;
            }
            /// <summary>
            /// Reads always return the same object, so comparing a value against Default by
            /// reference only succeeds for that exact object; use Equals to compare values.
            /// </summary>
            public static ENUM_ResultInterface Default { get; } = new ENUM_ResultInterface(GHAxResultInterface.rtDisplacement);

            /// <summary>
            /// Returns false for null, for any other wrapper class and for a different t; otherwise
            /// true.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_ResultInterface o = (ENUM_ResultInterface)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_ResultInterface Clone()
            {
                return new ENUM_ResultInterface(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps a GHAxItemType whose default is itNode, the same member name as
        /// ENUM_ResultLocation uses, but the two wrappers are never equal to each other.
        /// </summary>
        public class ENUM_ItemType
        {
            public GHAxItemType t;

            /// <summary>
            /// Any int is accepted and cast without a range check.
            /// </summary>
            public ENUM_ItemType(int t = (int)GHAxItemType.itNode)
            {
                this.t = (GHAxItemType)t;
            }
            public ENUM_ItemType(GHAxItemType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared default instance with t set to itNode; treat it as read-only.
            /// </summary>
            public static ENUM_ItemType Default { get; } = new ENUM_ItemType(GHAxItemType.itNode);

            /// <summary>
            /// Value equality limited to exactly this class; a null or foreign argument returns
            /// false rather than throwing.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_ItemType o = (ENUM_ItemType)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            /// <summary>
            /// New object, same value; the only state copied is t.
            /// </summary>
            public Structs.ENUM_ItemType Clone()
            {
                return new ENUM_ItemType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps a min/max selection; the default is mtMinMax.
        /// </summary>
        public class ENUM_MinMaxType
        {
            /// <summary>
            /// Stores an AxisVM.EMinMaxType, the interop enum itself, rather than a GHAx enum.
            /// </summary>
            public AxisVM.EMinMaxType t;

            /// <summary>
            /// The int form casts without validation; an unlisted number is kept exactly as given.
            /// </summary>
            public ENUM_MinMaxType(int t = (int)AxisVM.EMinMaxType.mtMinMax)
            {
                this.t = (AxisVM.EMinMaxType)t;
            }
            public ENUM_MinMaxType(AxisVM.EMinMaxType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Static shared instance built from the typed constructor; editing its t changes it
            /// for all readers.
            /// </summary>
            public static ENUM_MinMaxType Default { get; } = new ENUM_MinMaxType(AxisVM.EMinMaxType.mtMinMax);

            /// <summary>
            /// Compares only t after confirming both objects are exactly ENUM_MinMaxType.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_MinMaxType o = (ENUM_MinMaxType)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            /// <summary>
            /// Clone before changing t whenever the instance may be shared.
            /// </summary>
            public Structs.ENUM_MinMaxType Clone()
            {
                return new ENUM_MinMaxType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps a national design code. The parameterless constructor yields NATIONAL_DESIGN_CODE_USER.
        /// </summary>
        public class ENUM_NationalDesignCode
        {
            /// <summary>
            /// Stores an AxisVM.ENationalDesignCode; writable by any code holding the reference.
            /// </summary>
            public AxisVM.ENationalDesignCode t;

            /// <summary>
            /// The int form casts without validation, so numbers with no named member are kept.
            /// </summary>
            public ENUM_NationalDesignCode(int t = (int)AxisVM.ENationalDesignCode.NATIONAL_DESIGN_CODE_USER)
            {
                this.t = (AxisVM.ENationalDesignCode)t;
            }
            public ENUM_NationalDesignCode(AxisVM.ENationalDesignCode t)
            {
                this.t = t;
            }
            /// <summary>
            /// Default holds null here rather than an instance, so members cannot be called through
            /// it; the parameterless constructor is the way to obtain a starting value.
            /// </summary>
            public static ENUM_NationalDesignCode Default { get; } = null;

            /// <summary>
            /// Null or a different class returns false; otherwise the stored codes are compared.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_NationalDesignCode o = (ENUM_NationalDesignCode)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            /// <summary>
            /// Independent copy carrying the same code.
            /// </summary>
            public Structs.ENUM_NationalDesignCode Clone()
            {
                return new ENUM_NationalDesignCode(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ELoadCaseType, starting at PF.
        /// </summary>
        public class ENUM_LoadCaseType
        {
            public AxisVM.ELoadCaseType t;

            /// <summary>
            /// The parameterless call and Default both produce PF; any other int is cast unchecked.
            /// </summary>
            public ENUM_LoadCaseType(int t = (int)AxisVM.ELoadCaseType.PF)
            {
                this.t = (AxisVM.ELoadCaseType)t;
            }
            public ENUM_LoadCaseType(AxisVM.ELoadCaseType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared PF instance; Clone it before altering t.
            /// </summary>
            public static ENUM_LoadCaseType Default { get; } = new ENUM_LoadCaseType(AxisVM.ELoadCaseType.PF);

            /// <summary>
            /// Equal only for another ENUM_LoadCaseType with the same t.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_LoadCaseType o = (ENUM_LoadCaseType)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                // The hash is the underlying value of t, matching the rule Equals uses.
                return (int)t;
            }

            public Structs.ENUM_LoadCaseType Clone()
            {
                return new ENUM_LoadCaseType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ELoadPanelEdgeType; both default paths start at lpUndefined.
        /// </summary>
        public class ENUM_LoadPanelEdgeType
        {
            public AxisVM.ELoadPanelEdgeType t;

            /// <summary>
            /// An int with no defined member is stored without complaint.
            /// </summary>
            public ENUM_LoadPanelEdgeType(int t = (int)AxisVM.ELoadPanelEdgeType.lpUndefined)
            {
                this.t = (AxisVM.ELoadPanelEdgeType)t;
            }
            public ENUM_LoadPanelEdgeType(AxisVM.ELoadPanelEdgeType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared lpUndefined instance, the same object on every read.
            /// </summary>
            public static ENUM_LoadPanelEdgeType Default { get; } = new ENUM_LoadPanelEdgeType(AxisVM.ELoadPanelEdgeType.lpUndefined);

            /// <summary>
            /// Exact-class check first, then comparison of t.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_LoadPanelEdgeType o = (ENUM_LoadPanelEdgeType)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_LoadPanelEdgeType Clone()
            {
                return new ENUM_LoadPanelEdgeType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// The wrapped enum is AxisVM.EResultComponent, even though this class is named for display
        /// result components.
        /// </summary>
        public class ENUM_DisplayResultComponent
        {
            public AxisVM.EResultComponent t;

            /// <summary>
            /// Default argument reSumTraXYZInLCS, the same member that Default holds.
            /// </summary>
            public ENUM_DisplayResultComponent(int t = (int)AxisVM.EResultComponent.reSumTraXYZInLCS)
            {
                this.t = (AxisVM.EResultComponent)t;
            }
            public ENUM_DisplayResultComponent(AxisVM.EResultComponent t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance, so assigning Default.t would change the starting component for
            /// every reader.
            /// </summary>
            public static ENUM_DisplayResultComponent Default { get; } = new ENUM_DisplayResultComponent(AxisVM.EResultComponent.reSumTraXYZInLCS);

            /// <summary>
            /// Two wrappers with the same EResultComponent are equal; any other class, even one
            /// wrapping the same enum, is not.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_DisplayResultComponent o = (ENUM_DisplayResultComponent)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            /// <summary>
            /// A new wrapper over the same component.
            /// </summary>
            public Structs.ENUM_DisplayResultComponent Clone()
            {
                return new ENUM_DisplayResultComponent(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps a result type; default is rtLoadCase.
        /// </summary>
        public class ENUM_ResultType
        {
            /// <summary>
            /// Stores an AxisVM.EResultType; the field is public and writable.
            /// </summary>
            public AxisVM.EResultType t;

            public ENUM_ResultType(int t = (int)AxisVM.EResultType.rtLoadCase)
            {
                // The cast performs no range check.
                this.t = (AxisVM.EResultType)t;
            }
            public ENUM_ResultType(AxisVM.EResultType t)
            {
                this.t = t;
            }
            public static ENUM_ResultType Default { get; } = new ENUM_ResultType(AxisVM.EResultType.rtLoadCase);

            /// <summary>
            /// A null or mismatched class returns false before any value is read.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_ResultType o = (ENUM_ResultType)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_ResultType Clone()
            {
                return new ENUM_ResultType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ERoofType, defaulting to rtMonoPitch.
        /// </summary>
        public class ENUM_RoofType
        {
            public AxisVM.ERoofType t;

            /// <summary>
            /// No-argument construction and Default agree on rtMonoPitch.
            /// </summary>
            public ENUM_RoofType(int t = (int)AxisVM.ERoofType.rtMonoPitch)
            {
                this.t = (AxisVM.ERoofType)t;
            }
            public ENUM_RoofType(AxisVM.ERoofType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance; do not reassign its t in place.
            /// </summary>
            public static ENUM_RoofType Default { get; } = new ENUM_RoofType(AxisVM.ERoofType.rtMonoPitch);

            /// <summary>
            /// ENUM_RoofType and ENUM_WindStructureRoofType are distinct classes, so a roof-type
            /// wrapper never equals a wind roof-type wrapper here.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_RoofType o = (ENUM_RoofType)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_RoofType Clone()
            {
                return new ENUM_RoofType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.EFlatRoofEdgeType, starting at FlatRoofEdgeType_OldSigned.
        /// </summary>
        public class ENUM_FlatRoofEdgeType
        {
            public AxisVM.EFlatRoofEdgeType t;

            /// <summary>
            /// Any int is accepted and cast unchecked.
            /// </summary>
            public ENUM_FlatRoofEdgeType(int t = (int)AxisVM.EFlatRoofEdgeType.FlatRoofEdgeType_OldSigned)
            {
                this.t = (AxisVM.EFlatRoofEdgeType)t;
            }
            public ENUM_FlatRoofEdgeType(AxisVM.EFlatRoofEdgeType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared FlatRoofEdgeType_OldSigned instance.
            /// </summary>
            public static ENUM_FlatRoofEdgeType Default { get; } = new ENUM_FlatRoofEdgeType(AxisVM.EFlatRoofEdgeType.FlatRoofEdgeType_OldSigned);

            /// <summary>
            /// Value comparison restricted to exactly this class.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_FlatRoofEdgeType o = (ENUM_FlatRoofEdgeType)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_FlatRoofEdgeType Clone()
            {
                return new ENUM_FlatRoofEdgeType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ERoofInternalPressure, starting at RoofInternalPressure_AgainstEdge.
        /// </summary>
        public class ENUM_RoofInternalPressure
        {
            public AxisVM.ERoofInternalPressure t;

            /// <summary>
            /// Numbers with no defined member pass through the cast unchanged.
            /// </summary>
            public ENUM_RoofInternalPressure(int t = (int)AxisVM.ERoofInternalPressure.RoofInternalPressure_AgainstEdge)
            {
                this.t = (AxisVM.ERoofInternalPressure)t;
            }
            public ENUM_RoofInternalPressure(AxisVM.ERoofInternalPressure t)
            {
                this.t = t;
            }
            /// <summary>
            /// One shared object; Clone before modifying.
            /// </summary>
            public static ENUM_RoofInternalPressure Default { get; } = new ENUM_RoofInternalPressure(AxisVM.ERoofInternalPressure.RoofInternalPressure_AgainstEdge);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_RoofInternalPressure o = (ENUM_RoofInternalPressure)obj;
                return t == o.t;
            }
            /// <summary>
            /// Same underlying value gives the same hash, consistent with Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_RoofInternalPressure Clone()
            {
                return new ENUM_RoofInternalPressure(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ERoofFrictionEffect, starting at RoofFrictionEffect_Disregard.
        /// </summary>
        public class ENUM_RoofFrictionEffect
        {
            public AxisVM.ERoofFrictionEffect t;

            /// <summary>
            /// The int overload is the one bound by a call with no argument.
            /// </summary>
            public ENUM_RoofFrictionEffect(int t = (int)AxisVM.ERoofFrictionEffect.RoofFrictionEffect_Disregard)
            {
                this.t = (AxisVM.ERoofFrictionEffect)t;
            }
            public ENUM_RoofFrictionEffect(AxisVM.ERoofFrictionEffect t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared RoofFrictionEffect_Disregard instance.
            /// </summary>
            public static ENUM_RoofFrictionEffect Default { get; } = new ENUM_RoofFrictionEffect(AxisVM.ERoofFrictionEffect.RoofFrictionEffect_Disregard);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_RoofFrictionEffect o = (ENUM_RoofFrictionEffect)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            /// <summary>
            /// Returns a separate wrapper holding the same effect.
            /// </summary>
            public Structs.ENUM_RoofFrictionEffect Clone()
            {
                return new ENUM_RoofFrictionEffect(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ERoofMultiSpanPos, starting at RoofMultiSpanPos_Left.
        /// </summary>
        public class ENUM_RoofMultiSpanPos
        {
            public AxisVM.ERoofMultiSpanPos t;

            /// <summary>
            /// Cast without range check; unlisted ints are stored as given.
            /// </summary>
            public ENUM_RoofMultiSpanPos(int t = (int)AxisVM.ERoofMultiSpanPos.RoofMultiSpanPos_Left)
            {
                this.t = (AxisVM.ERoofMultiSpanPos)t;
            }
            public ENUM_RoofMultiSpanPos(AxisVM.ERoofMultiSpanPos t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance; edits to its t are seen by every reader.
            /// </summary>
            public static ENUM_RoofMultiSpanPos Default { get; } = new ENUM_RoofMultiSpanPos(AxisVM.ERoofMultiSpanPos.RoofMultiSpanPos_Left);

            /// <summary>
            /// Null or a different class returns false; otherwise t values are compared.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_RoofMultiSpanPos o = (ENUM_RoofMultiSpanPos)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_RoofMultiSpanPos Clone()
            {
                return new ENUM_RoofMultiSpanPos(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// The wrapped enum is AxisVM.ECrossSectionObjectiveOfOptimization, starting at
        /// cocMinimumWeight.
        /// </summary>
        public class ENUM_CSOptimizationObjective
        {
            public AxisVM.ECrossSectionObjectiveOfOptimization t;

            /// <summary>
            /// No validation on the int; unlisted values are kept.
            /// </summary>
            public ENUM_CSOptimizationObjective(int t = (int)AxisVM.ECrossSectionObjectiveOfOptimization.cocMinimumWeight)
            {
                this.t = (AxisVM.ECrossSectionObjectiveOfOptimization)t;
            }
            public ENUM_CSOptimizationObjective(AxisVM.ECrossSectionObjectiveOfOptimization t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared cocMinimumWeight instance, to be cloned before editing.
            /// </summary>
            public static ENUM_CSOptimizationObjective Default { get; } = new ENUM_CSOptimizationObjective(AxisVM.ECrossSectionObjectiveOfOptimization.cocMinimumWeight);

            /// <summary>
            /// Equality by value within exactly this class.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_CSOptimizationObjective o = (ENUM_CSOptimizationObjective)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_CSOptimizationObjective Clone()
            {
                return new ENUM_CSOptimizationObjective(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ERunningMode, starting at rmConstruction.
        /// </summary>
        public class ENUM_RunningMode
        {
            public AxisVM.ERunningMode t;

            /// <summary>
            /// Parameterless construction gives rmConstruction, matching Default.
            /// </summary>
            public ENUM_RunningMode(int t = (int)AxisVM.ERunningMode.rmConstruction)
            {
                this.t = (AxisVM.ERunningMode)t;
            }
            public ENUM_RunningMode(AxisVM.ERunningMode t)
            {
                this.t = t;
            }
            /// <summary>
            /// Same object returned on every read.
            /// </summary>
            public static ENUM_RunningMode Default { get; } = new ENUM_RunningMode(AxisVM.ERunningMode.rmConstruction);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_RunningMode o = (ENUM_RunningMode)obj;
                return t == o.t;
            }
            /// <summary>
            /// Hash derived from t alone, matching Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_RunningMode Clone()
            {
                return new ENUM_RunningMode(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ESteelLTBucklingCurves, starting at LTBC_Cold_a0; it is a separate enum and
        /// class from ENUM_SteelBucklingCurves.
        /// </summary>
        public class ENUM_SteelLTBucklingCurves
        {
            public AxisVM.ESteelLTBucklingCurves t;

            /// <summary>
            /// Any int is cast without a check.
            /// </summary>
            public ENUM_SteelLTBucklingCurves(int t = (int)AxisVM.ESteelLTBucklingCurves.LTBC_Cold_a0)
            {
                this.t = (AxisVM.ESteelLTBucklingCurves)t;
            }
            public ENUM_SteelLTBucklingCurves(AxisVM.ESteelLTBucklingCurves t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared LTBC_Cold_a0 instance.
            /// </summary>
            public static ENUM_SteelLTBucklingCurves Default { get; } = new ENUM_SteelLTBucklingCurves(AxisVM.ESteelLTBucklingCurves.LTBC_Cold_a0);

            /// <summary>
            /// An ENUM_SteelBucklingCurves is a different class and never equals this wrapper, even
            /// if the numbers match.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_SteelLTBucklingCurves o = (ENUM_SteelLTBucklingCurves)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_SteelLTBucklingCurves Clone()
            {
                return new ENUM_SteelLTBucklingCurves(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ESteelBucklingCurves, starting at BC_Cold_a0.
        /// </summary>
        public class ENUM_SteelBucklingCurves
        {
            public AxisVM.ESteelBucklingCurves t;

            /// <summary>
            /// Unchecked cast from int.
            /// </summary>
            public ENUM_SteelBucklingCurves(int t = (int)AxisVM.ESteelBucklingCurves.BC_Cold_a0)
            {
                this.t = (AxisVM.ESteelBucklingCurves)t;
            }
            public ENUM_SteelBucklingCurves(AxisVM.ESteelBucklingCurves t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared BC_Cold_a0 instance; treat as read-only.
            /// </summary>
            public static ENUM_SteelBucklingCurves Default { get; } = new ENUM_SteelBucklingCurves(AxisVM.ESteelBucklingCurves.BC_Cold_a0);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_SteelBucklingCurves o = (ENUM_SteelBucklingCurves)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            /// <summary>
            /// Independent copy of the curve value.
            /// </summary>
            public Structs.ENUM_SteelBucklingCurves Clone()
            {
                return new ENUM_SteelBucklingCurves(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.EStructureMode, starting at smRealStructure.
        /// </summary>
        public class ENUM_StructureMode
        {
            public AxisVM.EStructureMode t;

            /// <summary>
            /// Parameterless construction and Default both yield smRealStructure.
            /// </summary>
            public ENUM_StructureMode(int t = (int)AxisVM.EStructureMode.smRealStructure)
            {
                this.t = (AxisVM.EStructureMode)t;
            }
            public ENUM_StructureMode(AxisVM.EStructureMode t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance; reassigning its t affects all readers.
            /// </summary>
            public static ENUM_StructureMode Default { get; } = new ENUM_StructureMode(AxisVM.EStructureMode.smRealStructure);

            /// <summary>
            /// Value equality within exactly ENUM_StructureMode.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_StructureMode o = (ENUM_StructureMode)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_StructureMode Clone()
            {
                return new ENUM_StructureMode(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.EView, starting at Sheet00.
        /// </summary>
        public class ENUM_View
        {
            public AxisVM.EView t;

            /// <summary>
            /// An int outside the enum's members is still stored.
            /// </summary>
            public ENUM_View(int t = (int)AxisVM.EView.Sheet00)
            {
                this.t = (AxisVM.EView)t;
            }
            public ENUM_View(AxisVM.EView t)
            {
                this.t = t;
            }
            /// <summary>
            /// Same object on every read.
            /// </summary>
            public static ENUM_View Default { get; } = new ENUM_View(AxisVM.EView.Sheet00);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_View o = (ENUM_View)obj;
                return t == o.t;
            }
            /// <summary>
            /// The hash is t's underlying value.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_View Clone()
            {
                return new ENUM_View(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ESIASLSFuncCheckMode, even though the class name uses TDSIA.
        /// </summary>
        public class ENUM_TDSIAFuncCheckMode
        {
            public AxisVM.ESIASLSFuncCheckMode t;

            /// <summary>
            /// The parameterless constructor casts the literal 0, while Default names
            /// tdsiaFFCM_LimitCamberRelative explicitly; the two hold the same member only if that
            /// member's value is 0.
            /// </summary>
            public ENUM_TDSIAFuncCheckMode(int t = 0)
            {
                this.t = (AxisVM.ESIASLSFuncCheckMode)t;
            }
            public ENUM_TDSIAFuncCheckMode(AxisVM.ESIASLSFuncCheckMode t)
            {
                this.t = t;
            }
            /// <summary>
            /// Built through the typed constructor, so it does not depend on the int default above.
            /// </summary>
            public static ENUM_TDSIAFuncCheckMode Default { get; } = new ENUM_TDSIAFuncCheckMode(AxisVM.ESIASLSFuncCheckMode.tdsiaFFCM_LimitCamberRelative);

            /// <summary>
            /// Compare against Default with Equals rather than assuming the parameterless
            /// constructor matches it.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_TDSIAFuncCheckMode o = (ENUM_TDSIAFuncCheckMode)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_TDSIAFuncCheckMode Clone()
            {
                return new ENUM_TDSIAFuncCheckMode(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ETimberSLSDesignCreepMode, starting at tserQuasi_Permanent.
        /// </summary>
        public class ENUM_TimberSLSCreepMode
        {
            public AxisVM.ETimberSLSDesignCreepMode t;

            /// <summary>
            /// The cast accepts any int without checking it.
            /// </summary>
            public ENUM_TimberSLSCreepMode(int t = (int)AxisVM.ETimberSLSDesignCreepMode.tserQuasi_Permanent)
            {
                this.t = (AxisVM.ETimberSLSDesignCreepMode)t;
            }
            public ENUM_TimberSLSCreepMode(AxisVM.ETimberSLSDesignCreepMode t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared tserQuasi_Permanent instance.
            /// </summary>
            public static ENUM_TimberSLSCreepMode Default { get; } = new ENUM_TimberSLSCreepMode(AxisVM.ETimberSLSDesignCreepMode.tserQuasi_Permanent);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_TimberSLSCreepMode o = (ENUM_TimberSLSCreepMode)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            /// <summary>
            /// New wrapper over the same creep mode.
            /// </summary>
            public Structs.ENUM_TimberSLSCreepMode Clone()
            {
                return new ENUM_TimberSLSCreepMode(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ESteelLoadPosition, starting at slpBottom.
        /// </summary>
        public class ENUM_SteelLoadPosition
        {
            public AxisVM.ESteelLoadPosition t;

            /// <summary>
            /// No range check on the int.
            /// </summary>
            public ENUM_SteelLoadPosition(int t = (int)AxisVM.ESteelLoadPosition.slpBottom)
            {
                this.t = (AxisVM.ESteelLoadPosition)t;
            }
            public ENUM_SteelLoadPosition(AxisVM.ESteelLoadPosition t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared slpBottom instance; Clone before changing.
            /// </summary>
            public static ENUM_SteelLoadPosition Default { get; } = new ENUM_SteelLoadPosition(AxisVM.ESteelLoadPosition.slpBottom);

            /// <summary>
            /// Null or another class returns false.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_SteelLoadPosition o = (ENUM_SteelLoadPosition)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_SteelLoadPosition Clone()
            {
                return new ENUM_SteelLoadPosition(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// The wrapped enum is AxisVM.ELoadPositionType, starting at lptMainAxis, although the
        /// class name is timber-specific.
        /// </summary>
        public class ENUM_TimberLoadPositionType
        {
            public AxisVM.ELoadPositionType t;

            /// <summary>
            /// Any int is stored after an unchecked cast.
            /// </summary>
            public ENUM_TimberLoadPositionType(int t = (int)AxisVM.ELoadPositionType.lptMainAxis)
            {
                this.t = (AxisVM.ELoadPositionType)t;
            }
            public ENUM_TimberLoadPositionType(AxisVM.ELoadPositionType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared lptMainAxis instance.
            /// </summary>
            public static ENUM_TimberLoadPositionType Default { get; } = new ENUM_TimberLoadPositionType(AxisVM.ELoadPositionType.lptMainAxis);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_TimberLoadPositionType o = (ENUM_TimberLoadPositionType)obj;
                return t == o.t;
            }
            /// <summary>
            /// Same t yields the same hash.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_TimberLoadPositionType Clone()
            {
                return new ENUM_TimberLoadPositionType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ETimberGrain, starting at grainSawn.
        /// </summary>
        public class ENUM_TimberGrain
        {
            public AxisVM.ETimberGrain t;

            /// <summary>
            /// Parameterless construction gives grainSawn, matching Default.
            /// </summary>
            public ENUM_TimberGrain(int t = (int)AxisVM.ETimberGrain.grainSawn)
            {
                this.t = (AxisVM.ETimberGrain)t;
            }
            public ENUM_TimberGrain(AxisVM.ETimberGrain t)
            {
                this.t = t;
            }
            /// <summary>
            /// One shared object for every read.
            /// </summary>
            public static ENUM_TimberGrain Default { get; } = new ENUM_TimberGrain(AxisVM.ETimberGrain.grainSawn);

            /// <summary>
            /// Value equality limited to this exact class.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_TimberGrain o = (ENUM_TimberGrain)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_TimberGrain Clone()
            {
                return new ENUM_TimberGrain(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.EWindStructureRoofType, starting at FLAT_ROOF, unlike ENUM_RoofType which
        /// starts at rtMonoPitch.
        /// </summary>
        public class ENUM_WindStructureRoofType
        {
            public AxisVM.EWindStructureRoofType t;

            /// <summary>
            /// Unchecked cast from int.
            /// </summary>
            public ENUM_WindStructureRoofType(int t = (int)AxisVM.EWindStructureRoofType.FLAT_ROOF)
            {
                this.t = (AxisVM.EWindStructureRoofType)t;
            }
            public ENUM_WindStructureRoofType(AxisVM.EWindStructureRoofType t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared FLAT_ROOF instance.
            /// </summary>
            public static ENUM_WindStructureRoofType Default { get; } = new ENUM_WindStructureRoofType(AxisVM.EWindStructureRoofType.FLAT_ROOF);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_WindStructureRoofType o = (ENUM_WindStructureRoofType)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            /// <summary>
            /// Copy holds the same roof type and can be changed independently.
            /// </summary>
            public Structs.ENUM_WindStructureRoofType Clone()
            {
                return new ENUM_WindStructureRoofType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps AxisVM.ESolutionControl, starting at SolutionControl_Default.
        /// </summary>
        public class ENUM_SolutionControl
        {
            public AxisVM.ESolutionControl t;

            /// <summary>
            /// The default argument and Default both use SolutionControl_Default.
            /// </summary>
            public ENUM_SolutionControl(int t = (int)AxisVM.ESolutionControl.SolutionControl_Default)
            {
                this.t = (AxisVM.ESolutionControl)t;
            }
            public ENUM_SolutionControl(AxisVM.ESolutionControl t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared instance; editing its t changes it for every caller.
            /// </summary>
            public static ENUM_SolutionControl Default { get; } = new ENUM_SolutionControl(AxisVM.ESolutionControl.SolutionControl_Default);

            /// <summary>
            /// Null or a different class returns false; otherwise t values are compared.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                ENUM_SolutionControl o = (ENUM_SolutionControl)obj;
                return t == o.t;
            }
            public override int GetHashCode()
            {
                return (int)t;
            }

            public Structs.ENUM_SolutionControl Clone()
            {
                return new ENUM_SolutionControl(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        public partial class ENUM_SeismicLimitState
        {
            /// <summary>
            /// Stores an AxisVM.ESeismicLimitState; public and writable like the other wrappers.
            /// </summary>
            public AxisVM.ESeismicLimitState t;

            /// <summary>
            /// With no argument this yields SeismicLimitState_ULS; other ints are cast without a
            /// check.
            /// </summary>
            public ENUM_SeismicLimitState(int t = (int)AxisVM.ESeismicLimitState.SeismicLimitState_ULS)
            {
                this.t = (AxisVM.ESeismicLimitState)t;
            }
            /// <summary>
            /// Typed overload used by Default below.
            /// </summary>
            public ENUM_SeismicLimitState(AxisVM.ESeismicLimitState t)
            {
                this.t = t;
            }
            /// <summary>
            /// Shared SeismicLimitState_ULS instance, the same object on every read.
            /// </summary>
            public static ENUM_SeismicLimitState Default { get; } = new ENUM_SeismicLimitState(AxisVM.ESeismicLimitState.SeismicLimitState_ULS);
        }

        #endregion
    }
}
