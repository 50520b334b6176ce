/*
 * Wraps AxisVM seismic and analysis settings in small value-like classes with value equality,
 * Clone and a display string. Each enum wrapper holds one public field t, and its equality, hash
 * and text all come from t. AxSeismicSpectrum holds every parameter used by the supported national
 * design codes and converts them into the AxisVM spectrum records. Its RCSettingsMatch reads the
 * spectrum already stored in a model and reports whether it matches these values. XYZXXYYZZ_SC
 * groups six AxSpringCharacteristics, and AxIterationControl and AxConvergenceCriteria hold solver
 * options. Default instances are shared objects with public mutable fields, so callers should
 * Clone them before changing anything.
 */
using System;
using AxisVM;
using System.Linq;
using System.Collections.Generic;
using Rhino.DocObjects.Custom;
using System.Runtime.CompilerServices;
using Rhino.Render;

namespace GrassHopperToAxisVM
{

    public partial class Structs
    {
        public partial class ENUM_SeismicLimitState
        {
            /// <summary>
            /// Equality requires the exact same runtime type, so an instance of a derived type is
            /// never equal to this one. It then compares only t.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType().Equals(obj.GetType()) == false)
                {
                    return false;
                }
                else
                {
                    ENUM_SeismicLimitState p = (ENUM_SeismicLimitState)obj;
                    return t == p.t;
                }
            }
            /// <summary>
            /// The hash is the underlying integer of t, which keeps it consistent with Equals
            /// because both depend on t alone.
            /// </summary>
            public override int GetHashCode() => (int)t;
            public ENUM_SeismicLimitState Clone() => new ENUM_SeismicLimitState(t);
            /// <summary>
            /// The display text is produced by CamelCaseStringTools.GetWordWithoutPrefix from the
            /// enum value t.
            /// </summary>
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps ESeismicCombType in a reference type so it can be stored, compared and cloned like
        /// the other settings in this class.
        /// </summary>
        public class ENUM_SeismicCombType
        {
            public ESeismicCombType t;

            /// <summary>
            /// The int is cast without a range check, so any integer becomes an ESeismicCombType
            /// even if no member has that value. The default argument 2 gives the same value as
            /// Default.
            /// </summary>
            public ENUM_SeismicCombType(int t = 2)
            {
                this.t = (ESeismicCombType)t;
            }
            public ENUM_SeismicCombType(ESeismicCombType t)
            {
                this.t = t;
            }

            /// <summary>
            /// Default is one shared instance and t is a public field, so assigning Default.t would
            /// change it for every user. Clone it first.
            /// </summary>
            public static ENUM_SeismicCombType Default { get; } = new ENUM_SeismicCombType(2);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType().Equals(obj.GetType()) == false)
                {
                    return false;
                }
                else
                {
                    ENUM_SeismicCombType p = (ENUM_SeismicCombType)obj;
                    return t == p.t;
                }
            }
            /// <summary>
            /// The hash is the integer of t, so it matches the t-only equality.
            /// </summary>
            public override int GetHashCode() => (int)t;
            public ENUM_SeismicCombType Clone() => new ENUM_SeismicCombType(t);
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps EModalCombType. The int constructor and Default both use 0, and the cast is
        /// unchecked in the same way as the other wrappers.
        /// </summary>
        public class ENUM_ModalCombType
        {
            public AxisVM.EModalCombType t;

            public ENUM_ModalCombType(int t = 0)
            {
                this.t = (EModalCombType)t;
            }
            public ENUM_ModalCombType(EModalCombType t)
            {
                this.t = t;
            }

            /// <summary>
            /// This single shared instance must not be mutated in place. Call Clone before changing
            /// t.
            /// </summary>
            public static ENUM_ModalCombType Default { get; } = new ENUM_ModalCombType(0);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType().Equals(obj.GetType()) == false)
                {
                    return false;
                }
                else
                {
                    ENUM_ModalCombType p = (ENUM_ModalCombType)obj;
                    return t == p.t;
                }
            }
            public override int GetHashCode() => (int)t;
            public ENUM_ModalCombType Clone() => new ENUM_ModalCombType(t);
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps ETopographicCategory. The int constructor and Default both use 1, and
        /// AxSeismicSpectrum uses this wrapper in its ITA record and in the NTC08 comparison.
        /// </summary>
        public class ENUM_TopographicCategory
        {
            public AxisVM.ETopographicCategory t;

            public ENUM_TopographicCategory(int t = 1)
            {
                this.t = (ETopographicCategory)t;
            }
            public ENUM_TopographicCategory(ETopographicCategory t)
            {
                this.t = t;
            }

            /// <summary>
            /// Default is shared with AxSeismicSpectrum.Default, so changing its t would also
            /// change that spectrum's topographic category.
            /// </summary>
            public static ENUM_TopographicCategory Default { get; } = new ENUM_TopographicCategory(1);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType().Equals(obj.GetType()) == false)
                {
                    return false;
                }
                else
                {
                    ENUM_TopographicCategory p = (ENUM_TopographicCategory)obj;
                    return t == p.t;
                }
            }
            public override int GetHashCode() => (int)t;
            public ENUM_TopographicCategory Clone() => new ENUM_TopographicCategory(t);
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        /// <summary>
        /// Wraps ESubsoilClass. The int constructor and Default both use 1, and every spectrum
        /// record except ECNL copies its t.
        /// </summary>
        public class ENUM_SubsoilClass
        {
            public AxisVM.ESubsoilClass t;

            public ENUM_SubsoilClass(int t = 1)
            {
                this.t = (ESubsoilClass)t;
            }
            public ENUM_SubsoilClass(ESubsoilClass t)
            {
                this.t = t;
            }

            /// <summary>
            /// AxSeismicSpectrum.Default references this same object, so changing its t would alter
            /// both defaults.
            /// </summary>
            public static ENUM_SubsoilClass Default { get; } = new ENUM_SubsoilClass(1);

            public override bool Equals(object obj)
            {
                if (obj == null || GetType().Equals(obj.GetType()) == false)
                {
                    return false;
                }
                else
                {
                    ENUM_SubsoilClass p = (ENUM_SubsoilClass)obj;
                    return t == p.t;
                }
            }
            public override int GetHashCode() => (int)t;
            public ENUM_SubsoilClass Clone() => new ENUM_SubsoilClass(t);
            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }



        /// <summary>
        /// Holds six AxSpringCharacteristics, one per suffix of the field names. Equals and Clone
        /// accept null slots, but ToString and GetHashCode read fields of the slots directly and so
        /// expect them to be set.
        /// </summary>
        public class XYZXXYYZZ_SC
        {
            public Structs.AxSpringCharacteristics scX;
            public Structs.AxSpringCharacteristics scY;
            public Structs.AxSpringCharacteristics scZ;
            public Structs.AxSpringCharacteristics scXX;
            public Structs.AxSpringCharacteristics scYY;
            public Structs.AxSpringCharacteristics scZZ;
            /// <summary>
            /// All six slots of Default point to the one AxSpringCharacteristics.Default object, so
            /// changing any slot's contents here changes all six.
            /// </summary>
            public static Structs.XYZXXYYZZ_SC Default { get; } = new Structs.XYZXXYYZZ_SC(
                Structs.AxSpringCharacteristics.Default,
                Structs.AxSpringCharacteristics.Default,
                Structs.AxSpringCharacteristics.Default,
                Structs.AxSpringCharacteristics.Default,
                Structs.AxSpringCharacteristics.Default,
                Structs.AxSpringCharacteristics.Default);
            public XYZXXYYZZ_SC(Structs.AxSpringCharacteristics scX, Structs.AxSpringCharacteristics scY, Structs.AxSpringCharacteristics scZ,
                Structs.AxSpringCharacteristics scXX, Structs.AxSpringCharacteristics scYY, Structs.AxSpringCharacteristics scZZ)
            {
                this.scX = scX;
                this.scY = scY;
                this.scZ = scZ;
                this.scXX = scXX;
                this.scYY = scYY;
                this.scZZ = scZZ;
            }
            /// <summary>
            /// The parameterless constructor leaves all six slots null. They must be assigned
            /// before ToString or GetHashCode is used.
            /// </summary>
            public XYZXXYYZZ_SC() { }
            /// <summary>
            /// Only scX.axisid feeds the hash, converted with Convert.ToInt32, so instances that
            /// differ only in the other five slots share a hash code.
            /// </summary>
            public override int GetHashCode()
            {
                return global::System.Convert.ToInt32(this.scX.axisid);
            }
            public override bool Equals(object obj)
            {
                if (obj == null || GetType().Equals(obj.GetType()) == false)
                {
                    return false;
                }
                else
                {
                    Structs.XYZXXYYZZ_SC op = (Structs.XYZXXYYZZ_SC)obj;
                    bool result = true;
                    // A slot matches when both sides are null, or when both are non-null and
                    // AxSpringCharacteristics.Equals returns true. A null slot therefore never
                    // equals a set one, even if that one holds default values.
                    result = result && (((scX == null && op.scX == null) || (scX != null && op.scX != null && scX.Equals(op.scX)))
                        && ((scY == null && op.scY == null) || (scY != null && op.scY != null && scY.Equals(op.scY)))
                        && ((scZ == null && op.scZ == null) || (scZ != null && op.scZ != null && scZ.Equals(op.scZ)))
                        && ((scXX == null && op.scXX == null) || (scXX != null && op.scXX != null && scXX.Equals(op.scXX)))
                        && ((scYY == null && op.scYY == null) || (scYY != null && op.scYY != null && scYY.Equals(op.scYY)))
                        && ((scZZ == null && op.scZZ == null) || (scZZ != null && op.scZZ != null && scZZ.Equals(op.scZZ))));
                    return result;
                }
            }
            /// <summary>
            /// Each slot is cloned separately, and the null-conditional keeps null slots null.
            /// Cloning Default gives six independent objects instead of one shared one.
            /// </summary>
            public Structs.XYZXXYYZZ_SC Clone()
            { return new Structs.XYZXXYYZZ_SC(scX?.Clone(), scY?.Clone(), scZ?.Clone(), scXX?.Clone(), scYY?.Clone(), scZZ?.Clone()); }
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("X: ");
                // Each axis has three cases. A positive axisid with an empty name and a null
                // springType prints "#axisid", otherwise a non-empty name prints the name, and
                // anything else prints "-". For example, axisid 3, name "" and springType null
                // give "X: #3, ". Every entry ends with ", ", and so does the whole string.
                if (scX.axisid > 0 && scX.name == "" && scX.springType == null)
                    sb.Append(String.Format("#{0}, ", scX.axisid));
                else if (scX.name != "")
                    sb.Append(scX.name + ", ");
                else
                    sb.Append("-, ");
                sb.Append("Y: ");
                if (scY.axisid > 0 && scY.name == "" && scY.springType == null)
                    sb.Append(String.Format("#{0}, ", scY.axisid));
                else if (scY.name != "")
                    sb.Append(scY.name + ", ");
                else
                    sb.Append("-, ");
                sb.Append("Z: ");
                if (scZ.axisid > 0 && scZ.name == "" && scZ.springType == null)
                    sb.Append(String.Format("#{0}, ", scZ.axisid));
                else if (scZ.name != "")
                    sb.Append(scZ.name + ", ");
                else
                    sb.Append("-, ");
                sb.Append("XX: ");
                if (scXX.axisid > 0 && scXX.name == "" && scXX.springType == null)
                    sb.Append(String.Format("#{0}, ", scXX.axisid));
                else if (scXX.name != "")
                    sb.Append(scXX.name + ", ");
                else
                    sb.Append("-, ");
                sb.Append("YY: ");
                if (scYY.axisid > 0 && scYY.name == "" && scYY.springType == null)
                    sb.Append(String.Format("#{0}, ", scYY.axisid));
                else if (scYY.name != "")
                    sb.Append(scYY.name + ", ");
                else
                    sb.Append("-, ");
                sb.Append("ZZ: ");
                if (scZZ.axisid > 0 && scZZ.name == "" && scZZ.springType == null)
                    sb.Append(String.Format("#{0}, ", scZZ.axisid));
                else if (scZZ.name != "")
                    sb.Append(scZZ.name + ", ");
                else
                    sb.Append("-, ");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Iteration limits for nonlinear analysis. It holds two on/off switches plus the
        /// displacement and rotation limits that go with the second switch.
        /// </summary>
        public class AxIterationControl
        {
            public Boolean strainIncAutoConstraint;
            public Boolean displIncConstraint;
            public double dic_displacement;
            public double dic_rotation;

            /// <summary>
            /// By default the automatic strain-increment constraint is on, the
            /// displacement-increment constraint is off, and both limits are 0.
            /// </summary>
            public static AxIterationControl Default { get; } =
                new AxIterationControl(true, false, 0, 0);

            public AxIterationControl(bool strainIncAutoConstraint, bool displIncConstraint, double dic_displacement, double dic_rotation)
            {
                this.displIncConstraint = displIncConstraint;
                this.strainIncAutoConstraint = strainIncAutoConstraint;
                this.dic_displacement = dic_displacement;
                this.dic_rotation = dic_rotation;
            }

            /// <summary>
            /// Every instance hashes to 0. This is consistent with Equals, but all instances land
            /// in one bucket, so hashed collections fall back on Equals for every lookup.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }

            public override bool Equals(object obj)
            {
                if (obj == null || GetType().Equals(obj.GetType()) == false)
                {
                    return false;
                }
                else
                {
                    AxIterationControl op = (AxIterationControl)obj;
                    bool result = true;
                    // Both flags and both limits are compared with exact equality, including the
                    // limits when displIncConstraint is off and they are not printed.
                    result = result && ((displIncConstraint == op.displIncConstraint) && (strainIncAutoConstraint == op.strainIncAutoConstraint));
                    result = result && ((dic_displacement == op.dic_displacement));
                    result = result && ((dic_rotation == op.dic_rotation));
                    return result;
                }
            }

            public AxIterationControl Clone()
            { AxIterationControl newSt = new AxIterationControl(strainIncAutoConstraint, displIncConstraint, dic_displacement, dic_rotation); return newSt; }

            /// <summary>
            /// Each line ends with " \n". The two limits appear only when displIncConstraint is
            /// true, with their units given as m and rad.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string a = this.strainIncAutoConstraint ? "ON" : "OFF";
                string b = this.displIncConstraint ? "ON" : "OFF";
                sb.Append("Automatic constraint for strain increments: " + a + " \n");
                sb.Append("Constraint for displacement increments: " + b + " \n");
                if (this.displIncConstraint)
                {
                    sb.Append(String.Format("  Displacement: {0} m \n", dic_displacement));
                    sb.Append(String.Format("  Rotation: {0} rad \n", dic_rotation));
                }
                return sb.ToString();
            }

        }

        /// <summary>
        /// Holds one response spectrum in one of three forms: a file path, paired point lists, or
        /// the parametric values. The same fields feed all five national-design-code records, so
        /// each record uses only the fields it needs.
        /// </summary>
        public class AxSeismicSpectrum
        {
            public Structs.ENUM_SubsoilClass subsoilClass = new Structs.ENUM_SubsoilClass(1);
            public double agr = 0;
            public double s = 0;
            public double beta0 = 0;
            public double tB = 0;
            public double tC = 0;
            public double tD = 0;
            public double gammaI = 0;
            /// <summary>
            /// When false, qY is ignored. Every Fill method and RCSettingsMatch then use qX for
            /// both the x and y factors.
            /// </summary>
            public Boolean qFactorDifferent = false;
            public double qX = 0;
            public double qY = 0;
            public Boolean localSpectrum = false;
            public double f0 = 0;
            public double p = 0;
            public double tsc = 0;
            public Structs.ENUM_TopographicCategory topographicCategory = new Structs.ENUM_TopographicCategory(1);
            public Boolean isVerticalSpectrum = false;
            /// <summary>
            /// pointsX and pointsY are paired by index. They count as a point spectrum only when
            /// both have the same non-zero length.
            /// </summary>
            public List<double> pointsX = new List<double>();
            public List<double> pointsY = new List<double>();
            /// <summary>
            /// A non-empty path takes priority in ToString and makes RCSettingsMatch return false.
            /// </summary>
            public string filePath = "";

            /// <summary>
            /// Copies the shared fields into the EC record. For example, with qFactorDifferent
            /// false, qX 1.5 and qY 3, both qx and qy become 1.5.
            /// </summary>
            public AxisVM.RSpectrumData_EC FillRSpectrumData_EC()
            {
                RSpectrumData_EC sp = new AxisVM.RSpectrumData_EC
                {
                    SubsoilClass = subsoilClass.t,
                    agr = agr,
                    S = s,
                    beta0 = beta0,
                    TB = tB,
                    TC = tC,
                    TD = tD,
                    gammaI = gammaI,
                    qx = qX,
                    qy = this.qFactorDifferent ? this.qY : this.qX
                };

                return sp;
            }

            /// <summary>
            /// Same as the EC record plus LocalSpectrum, with the bool mapped onto ELongBoolean,
            /// and F0 taken from f0.
            /// </summary>
            public AxisVM.RSpectrumData_ECHU FillRSpectrumData_ECHU()
            {
                RSpectrumData_ECHU sp = new AxisVM.RSpectrumData_ECHU
                {
                    SubsoilClass = subsoilClass.t,
                    agr = agr,
                    S = s,
                    beta0 = beta0,
                    TB = tB,
                    TC = tC,
                    TD = tD,
                    gammaI = gammaI,
                    qx = qX,
                    qy = this.qFactorDifferent ? this.qY : this.qX,
                    LocalSpectrum = this.localSpectrum ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                    F0 = f0
                };
                return sp;
            }

            /// <summary>
            /// The ECNL record takes no subsoil class, S or beta0. It takes P from the field p and
            /// otherwise follows the EC fields.
            /// </summary>
            public AxisVM.RSpectrumData_ECNL FillRSpectrumData_ECNL()
            {
                RSpectrumData_ECNL sp = new AxisVM.RSpectrumData_ECNL
                {
                    agr = agr,
                    P = p,
                    TB = tB,
                    TC = tC,
                    TD = tD,
                    gammaI = gammaI,
                    qx = qX,
                    qy = this.qFactorDifferent ? this.qY : this.qX
                };
                return sp;
            }

            /// <summary>
            /// The ITA record uses F0, Tsc and the topographic category instead of S, beta0, the
            /// corner periods and gammaI.
            /// </summary>
            public AxisVM.RSpectrumData_ITA FillRSpectrumData_ITA()
            {
                RSpectrumData_ITA sp = new AxisVM.RSpectrumData_ITA
                {
                    SubsoilClass = subsoilClass.t,
                    agr = agr,
                    F0 = f0,
                    Tsc = tsc,
                    TopographicCategory = topographicCategory.t,
                    qx = qX,
                    qy = this.qFactorDifferent ? this.qY : this.qX
                };
                return sp;
            }

            /// <summary>
            /// The SIA record has the EC fields except beta0.
            /// </summary>
            public AxisVM.RSpectrumData_SIA FillRSpectrumData_SIA()
            {
                RSpectrumData_SIA sp = new AxisVM.RSpectrumData_SIA
                {
                    SubsoilClass = subsoilClass.t,
                    agr = agr,
                    S = s,
                    TB = tB,
                    TC = tC,
                    TD = tD,
                    gammaI = gammaI,
                    qx = qX,
                    qy = this.qFactorDifferent ? this.qY : this.qX
                };
                return sp;
            }

            /// <summary>
            /// Bundles all five code records built from the same fields into one V153 record. This
            /// gives one structure that carries a record for whichever code the model uses.
            /// </summary>
            public AxisVM.RSpectrumData_V153 FillRSpectrumData_V153()
            {
                RSpectrumData_V153 sp = new AxisVM.RSpectrumData_V153
                {
                    SpectrumData_EC = this.FillRSpectrumData_EC(),
                    SpectrumData_ECHU = this.FillRSpectrumData_ECHU(),
                    SpectrumData_ECNL = this.FillRSpectrumData_ECNL(),
                    SpectrumData_ITA = this.FillRSpectrumData_ITA(),
                    SpectrumData_SIA = this.FillRSpectrumData_SIA()
                };
                return sp;
            }

            /// <summary>
            /// Zips pointsX and pointsY into RPoint2d values, with X as Coord1 and Y as Coord2.
            /// RCSettingsMatch compares this list with the model's points.
            /// </summary>
            public List<RPoint2d> GetSpectrumPoints()
            {
                List<RPoint2d> rl = new List<RPoint2d>();
                // Lists that are empty or of unequal length give an empty result instead of a
                // truncated one. For example, 3 X values and 2 Y values return no points.
                if (pointsX.Count > 0 && pointsX.Count == pointsY.Count)
                {
                    RPoint2d p = new RPoint2d();
                    for (int i = 0; i < pointsX.Count; i++)
                    {
                        p.Coord1 = pointsX[i];
                        p.Coord2 = pointsY[i];
                        rl.Add(p);
                    }
                }
                return rl;
            }

            /// <summary>
            /// Default is an all-zero parametric spectrum. Its enum wrappers are the shared ENUM
            /// Default objects, while its two lists are new.
            /// </summary>
            public static AxSeismicSpectrum Default { get; } = new AxSeismicSpectrum(Structs.ENUM_SubsoilClass.Default, 0, 0, 0, 0, 0, 0, 0, false, 0, 0, false, 0, 0, 0, Structs.ENUM_TopographicCategory.Default, new List<double>(), new List<double>(), "", false);

            /// <summary>
            /// The lists and enum wrappers are stored by reference, not copied, so the caller's
            /// lists stay linked to this object. Clone is what makes independent copies.
            /// </summary>
            public AxSeismicSpectrum(Structs.ENUM_SubsoilClass subsoilClass, double agr, double s, double beta0, double tB, double tC, double tD, double gammaI,
                Boolean qFactorDifferent, double qX, double qY, Boolean localSpectrum, double f0, double p, double tsc, Structs.ENUM_TopographicCategory topographicCategory,
                List<double> pointsX, List<double> pointsY, string filePath, Boolean isVerticalSpectrum = false)
            {
                this.subsoilClass = subsoilClass;
                this.agr = agr;
                this.s = s;
                this.beta0 = beta0;
                this.tB = tB;
                this.tC = tC;
                this.tD = tD;
                this.gammaI = gammaI;
                this.qFactorDifferent = qFactorDifferent;
                this.qX = qX;
                this.qY = qY;
                this.localSpectrum = localSpectrum;
                this.f0 = f0;
                this.p = p;
                this.tsc = tsc;
                this.topographicCategory = topographicCategory;
                this.isVerticalSpectrum = isVerticalSpectrum;
                this.pointsX = pointsX;
                this.pointsY = pointsY;
                this.filePath = filePath;
            }

            /// <summary>
            /// A constant hash is consistent with Equals, but it puts every spectrum in the same
            /// bucket.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }

            public override bool Equals(object obj)
            {
                if (obj == null || GetType().Equals(obj.GetType()) == false)
                {
                    return false;
                }
                else
                {
                    AxSeismicSpectrum op = (AxSeismicSpectrum)obj;
                    bool result = true;
                    // All numeric parameters are compared exactly, including those the active code
                    // ignores. Two spectra that would produce identical AxisVM records can still
                    // be unequal.
                    result = result
                        && ((agr == op.agr) && (s == op.s) && (beta0 == op.beta0) && (tB == op.tB) && (tC == op.tC) && (tD == op.tD) && (gammaI == op.gammaI) && (qX == op.qX) && (qY == op.qY))
                        && ((localSpectrum == op.localSpectrum) && (f0 == op.f0) && (p == op.p) && (tsc == op.tsc));
                    result = result && ((qFactorDifferent == op.qFactorDifferent) && (isVerticalSpectrum == op.isVerticalSpectrum));
                    // This call requires filePath on this instance to be non-null, whereas
                    // op.filePath may be null.
                    result = result && (filePath.Equals(op.filePath));
                    // Each enum wrapper matches when both sides are null, or when both are set
                    // with equal t.
                    result = result &&
                                ((subsoilClass != null && op.subsoilClass != null && subsoilClass.Equals(op.subsoilClass)) || (subsoilClass == null && op.subsoilClass == null))
                            && ((topographicCategory != null && op.topographicCategory != null && topographicCategory.Equals(op.topographicCategory)) || (topographicCategory == null && op.topographicCategory == null));
                    // The point lists must have the same length and the same values in the same
                    // order.
                    result = result && pointsX.SequenceEqual(op.pointsX) && pointsY.SequenceEqual(op.pointsY);
                    return result;
                }
            }

            /// <summary>
            /// The lists are copied element by element and the enum wrappers are cloned
            /// null-safely. string.Copy gives the clone its own string instance, so no mutable
            /// state is shared with the source.
            /// </summary>
            public AxSeismicSpectrum Clone()
            {
                List<double> px = pointsX.Select(t => t).ToList();
                List<double> py = pointsY.Select(t => t).ToList();
                AxSeismicSpectrum newSt = new AxSeismicSpectrum(
                    subsoilClass == null ? null : subsoilClass.Clone(), agr, s, beta0, tB, tC, tD, gammaI,
                    qFactorDifferent, qX, qY, localSpectrum, f0, p, tsc, topographicCategory == null ? null : topographicCategory.Clone(),
                    px, py, string.Copy(filePath), isVerticalSpectrum);
                return newSt;
            }

            /// <summary>
            /// The output follows the same priority as the data itself: a file path first, then
            /// matching point lists, otherwise the parametric values.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                if (filePath != "")
                {
                    sb.Append("Spectrum to load from: ").Append(" \n");
                    sb.Append(filePath).Append(" \n");
                }
                else if (pointsX.Count > 0 && pointsX.Count == pointsY.Count)
                {
                    // This is the same condition GetSpectrumPoints uses, so the printed pairs are
                    // exactly the points that would be sent or compared.
                    sb.Append("Data points: ").Append(" \n");
                    sb.Append("T [s], Sd [m/s^2]").Append(" \n");
                    for (int i = 0; i < pointsX.Count; i++)
                    {
                        sb.Append(pointsX[i]).Append(", ").Append(pointsY[i]).Append(" \n");
                    }
                }
                else
                {
                    // The parametric branch prints every field regardless of national design code,
                    // which is why the note about relevance is printed.
                    sb.Append("Parametric spectrum \n");
                    sb.Append("(some values may not be relevant for your NDC) \n");
                    sb.Append(String.Format("Gamma_I: {0} \n", this.gammaI));
                    sb.Append(String.Format("Ground type: {0} \n", this.subsoilClass));
                    sb.Append(String.Format("a_gR: {0} \n", this.agr));
                    if (this.qFactorDifferent)
                        sb.Append(String.Format("q_X: {0}, q_Y: {1} \n", this.qX, this.qY));
                    else
                        sb.Append(String.Format("q: {0} \n", this.qX));                   

                    sb.Append(String.Format("S: {0}, T_B: {1}, T_C: {2}, T_D: {3} \n", this.s, this.tB, this.tC, this.tD));
                    sb.Append(String.Format("Beta: {0} \n", this.beta0));
                    sb.Append("Is local spectrum: ");
                    sb.Append(this.localSpectrum ? "True" : "False").AppendLine();
                    
                    sb.Append(String.Format("F0: {0}, p: {1}, Tsc: {2} \n", f0, p, tsc));
                    sb.Append(String.Format("Topogr. cat.: {0} \n", this.topographicCategory));
                }
                return sb.ToString();
            }

            /// <summary>
            /// Returns true only when the model's stored spectrum for seismicGroupID has the same
            /// form and the same values as this one. Missing data, a failed read, a file path, a
            /// form mismatch or any differing value gives false.
            /// </summary>
            public bool RCSettingsMatch(AxisVM.IAxisVMModel axModel, int seismicGroupID)
            {
                IAxisVMLoadCases loadCases = axModel.LoadCases;
                AxisVMSpectrum spec;
                // The vertical spectrum is read separately and counts as absent when AxisVM marks
                // it Disabled. The horizontal spectrum has no such check.
                if (this.isVerticalSpectrum == true)
                {
                    loadCases.SeismicSpectrumV(seismicGroupID, out spec);
                    if (spec == null || spec.Disabled == ELongBoolean.lbTrue) return false; // no vertical spectrum defined
                }
                else
                {
                    loadCases.SeismicSpectrumH(seismicGroupID, out spec);
                    if (spec == null) return false;  // no horizontal spectrum defined -(impossbile)
                }

                // COMPARING SPECTRUM STATIC MEMBER VARIABLES ##########

                AxisVM.RSpectrumData_V153 spData = new RSpectrumData_V153();
                // A negative return value means the V153 record was not filled, so its contents
                // cannot be compared.
                int retval = spec.GetSpectrumData_V153(ref spData);
                if (retval < 0) return false;  // no continue, no guaranteed initialized data

                if (this.filePath != null && this.filePath != "") return false;  // even though nothing returned else - this can only mean a file spectrum is requested by RComponent

                // The forms must agree: a parametric model spectrum requires an empty pointsX. For
                // example, a parametric model with four points in pointsX gives true versus false,
                // and the method returns false.
                Boolean paramTypeMatch = spec.Parametric == ELongBoolean.lbTrue; 
                Boolean pointSpectrumTypeMatch = this.pointsX.Count == 0;
                if (paramTypeMatch != pointSpectrumTypeMatch) return false;  // correct type is required

                Boolean paramSpectrumDataEquals = true;
                if (!paramTypeMatch) // points data match assessment
                {
                    // filePath is not considered right now, only the loaded spectrum data
                    List<RPoint2d> rpl = this.GetSpectrumPoints();
                    // GetPoints fills a System.Array. Its length must equal the list from
                    // GetSpectrumPoints, which is empty when pointsX and pointsY differ in length,
                    // so such a spectrum fails here against any stored points.
                    System.Array potentialMatch = null;
                    spec.GetPoints(ref potentialMatch);
                    if (potentialMatch == null || rpl.Count != potentialMatch.Length) return false;  // match is impossible

                    List<RPoint2d> al = new List<RPoint2d>();
                    // foreach casts each element of the untyped array to RPoint2d so that it can
                    // be indexed alongside rpl.
                    foreach (RPoint2d p in potentialMatch) al.Add(p);

                    for (int i = 0; i < rpl.Count; i++)
                    {
                        // The comparison is exact and by position, so the same points in a
                        // different order do not match.
                        paramSpectrumDataEquals = paramSpectrumDataEquals && al[i].Coord1 == rpl[i].Coord1 && al[i].Coord2 == rpl[i].Coord2;
                    }
                }
                else                // parametric spectrum match assessment
                {
                    // The record compared depends on the model's national design code, not on
                    // anything stored in this object. Fields that code does not use are ignored.
                    IAxisVMSettings axSettings = axModel.Settings;
                    ENationalDesignCode code = axSettings.NationalDesignCode;
                    RSpectrumData_EC ec;
                    RSpectrumData_ITA ita;
                    RSpectrumData_SIA sia;
                    RSpectrumData_ECHU echu;
                    RSpectrumData_ECNL ecnl;
                    switch (code)
                    {
                        case ENationalDesignCode.ndcEuroCode:
                            ec = spData.SpectrumData_EC;
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ec.SubsoilClass.Equals(this.subsoilClass.t);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ec.agr.Equals(this.agr);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ec.S.Equals(this.s);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ec.beta0.Equals(this.beta0);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ec.TB.Equals(this.tB);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ec.TC.Equals(this.tC);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ec.TD.Equals(this.tD);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ec.gammaI.Equals(this.gammaI);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ec.qx.Equals(this.qX);
                            // The stored qy is compared with qY only when qFactorDifferent is set,
                            // otherwise with qX, following the same rule as the Fill methods.
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ec.qy.Equals(this.qFactorDifferent ? this.qY : this.qX);
                            break;
                        case ENationalDesignCode.ENDC_NTC08:
                            ita = spData.SpectrumData_ITA;
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ita.SubsoilClass.Equals(this.subsoilClass.t);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ita.agr.Equals(this.agr);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ita.F0.Equals(this.f0);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ita.Tsc.Equals(tsc);
                            // The topographic category is compared only for this code.
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ita.TopographicCategory.Equals(this.topographicCategory.t);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ita.qx.Equals(this.qX);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ita.qy.Equals(this.qFactorDifferent ? this.qY : this.qX);
                            break;
                        case ENationalDesignCode.NDC_SIA_261_2003:
                            sia = spData.SpectrumData_SIA;
                            paramSpectrumDataEquals = paramSpectrumDataEquals && sia.SubsoilClass.Equals(this.subsoilClass.t);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && sia.agr.Equals(this.agr);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && sia.S.Equals(this.s);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && sia.TB.Equals(this.tB);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && sia.TC.Equals(this.tC);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && sia.TD.Equals(this.tD);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && sia.gammaI.Equals(this.gammaI);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && sia.qx.Equals(this.qX);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && sia.qy.Equals(this.qFactorDifferent ? this.qY : this.qX);
                            break;
                        case ENationalDesignCode.ECHU:
                            echu = spData.SpectrumData_ECHU;
                            paramSpectrumDataEquals = paramSpectrumDataEquals && echu.SubsoilClass.Equals(this.subsoilClass.t);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && echu.agr.Equals(this.agr);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && echu.S.Equals(this.s);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && echu.beta0.Equals(this.beta0);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && echu.TB.Equals(this.tB);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && echu.TC.Equals(this.tC);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && echu.TD.Equals(this.tD);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && echu.gammaI.Equals(this.gammaI);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && echu.qx.Equals(this.qX);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && echu.qy.Equals(this.qFactorDifferent ? this.qY : this.qX);
                            // ELongBoolean is turned into a bool before it is compared with
                            // localSpectrum.
                            paramSpectrumDataEquals = paramSpectrumDataEquals && (echu.LocalSpectrum == ELongBoolean.lbTrue).Equals(this.localSpectrum);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && echu.F0.Equals(this.f0);
                            break;
                        case ENationalDesignCode.ECNL:
                            ecnl = spData.SpectrumData_ECNL;
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ecnl.agr.Equals(this.agr);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ecnl.P.Equals(this.p);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ecnl.TB.Equals(this.tB);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ecnl.TC.Equals(this.tC);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ecnl.TD.Equals(this.tD);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ecnl.gammaI.Equals(this.gammaI);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ecnl.qx.Equals(this.qX);
                            paramSpectrumDataEquals = paramSpectrumDataEquals && ecnl.qy.Equals(this.qFactorDifferent ? this.qY : this.qX);
                            break;
                        // Any code not listed here is reported as a mismatch, even if the stored
                        // data would agree.
                        default:
                            paramSpectrumDataEquals = false;
                            break;
                    }
                }
                return paramSpectrumDataEquals;
            }
        }

        public partial class AxConvergenceCriteria
        {
            /// <summary>
            /// Convergence settings in one of two modes. Static mode uses the iteration count with
            /// displacement, force and work checks, while buckling or vibration mode uses the
            /// iteration count with eigenvalue and eigenvector tolerances.
            /// </summary>
            public int iterations;
            public Boolean enableDisplacementConvergence;
            public Boolean enableForceConvergence;
            public Boolean enableWorkConvergence;
            /// <summary>
            /// Selects the mode. The field initializer makes it false unless a constructor or Clone
            /// sets it.
            /// </summary>
            public Boolean isBucklingOrVibration = false;

            public double displacementConvergenceValue;
            public double forceConvergenceValue;
            public double workConvergenceValue;
            public double eigenvalueConvergenceValue;
            public double eigenvectorConvergenceValue;

            /// <summary>
            /// Built with the nine-argument constructor, so Default is in static mode but also
            /// carries eigen tolerances of 1E-10 and 0.00001.
            /// </summary>
            public static AxConvergenceCriteria Default { get; } =
                new AxConvergenceCriteria(30, true, false, false, 0.001, 0.001, 0.000001, 1E-10, 0.00001);

            /// <summary>
            /// Static mode. The eigen tolerances stay at 0.
            /// </summary>
            public AxConvergenceCriteria(int iterations, bool enableDisplConv, bool enableForceConv, bool enableWorkConv, double displConvValue, double forceConvValue, double workConvValue)
            {
                this.isBucklingOrVibration = false;
                this.iterations = iterations;
                this.enableDisplacementConvergence = enableDisplConv;
                this.enableForceConvergence = enableForceConv;
                this.enableWorkConvergence = enableWorkConv;
                this.displacementConvergenceValue = displConvValue;
                this.forceConvergenceValue = forceConvValue;
                this.workConvergenceValue = workConvValue;

            }
            /// <summary>
            /// Buckling or vibration mode. The three enable flags stay false and the displacement,
            /// force and work values stay 0.
            /// </summary>
            public AxConvergenceCriteria(int iterations, double eigenvalueConvValue, double eigenvectorConvValue)
            {
                this.isBucklingOrVibration = true;
                this.iterations = iterations;
                this.eigenvalueConvergenceValue = eigenvalueConvValue;
                this.eigenvectorConvergenceValue = eigenvectorConvValue;
            }
            /// <summary>
            /// Fills both sets of values. It does not set isBucklingOrVibration, so the mode stays
            /// false from the field initializer.
            /// </summary>
            public AxConvergenceCriteria(int iterations, bool enableDisplConv, bool enableForceConv, bool enableWorkConv, double displConvValue, double forceConvValue, double workConvValue, double eigenvalueConvValue, double eigenvectorConvValue)
            {
                this.iterations = iterations;
                this.enableDisplacementConvergence = enableDisplConv;
                this.enableForceConvergence = enableForceConv;
                this.enableWorkConvergence = enableWorkConv;
                this.displacementConvergenceValue = displConvValue;
                this.forceConvergenceValue = forceConvValue;
                this.workConvergenceValue = workConvValue;
                this.eigenvalueConvergenceValue = eigenvalueConvValue;
                this.eigenvectorConvergenceValue = eigenvectorConvValue;
            }
            /// <summary>
            /// Every instance hashes to 0, which is consistent with Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }

            public override bool Equals(object obj)
            {
                if (obj == null || GetType().Equals(obj.GetType()) == false)
                {
                    return false;
                }
                else
                {
                    AxConvergenceCriteria op = (AxConvergenceCriteria)obj;
                    bool result = true;
                    // The mode is compared first, then every numeric value, including those the
                    // current mode does not use.
                    result = result && isBucklingOrVibration == op.isBucklingOrVibration;
                    result = result && ((iterations == op.iterations) && (enableDisplacementConvergence == op.enableDisplacementConvergence)
                        && (enableForceConvergence == op.enableForceConvergence));
                    result = result && ((enableWorkConvergence == op.enableWorkConvergence) && (displacementConvergenceValue == op.displacementConvergenceValue)
                        && (forceConvergenceValue == op.forceConvergenceValue));
                    result = result && ((workConvergenceValue == op.workConvergenceValue) && (eigenvalueConvergenceValue == op.eigenvalueConvergenceValue)
                        && (eigenvectorConvergenceValue == op.eigenvectorConvergenceValue));
                    return result;
                }
            }

            /// <summary>
            /// Uses the nine-argument constructor so that both sets of values are copied.
            /// </summary>
            public AxConvergenceCriteria Clone()
            { AxConvergenceCriteria newSt = new AxConvergenceCriteria(
                this.iterations, this.enableDisplacementConvergence, this.enableForceConvergence, this.enableWorkConvergence,
                this.displacementConvergenceValue, this.forceConvergenceValue, this.workConvergenceValue,
                this.eigenvalueConvergenceValue, this.eigenvectorConvergenceValue);
                // The mode is copied afterwards because the nine-argument constructor always
                // leaves it false.
                newSt.isBucklingOrVibration = isBucklingOrVibration;
                return newSt; }
        }
    }
}
