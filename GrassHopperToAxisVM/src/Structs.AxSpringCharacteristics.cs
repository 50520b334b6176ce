// The spring characteristics data that the AxSpringCharacteristics goo
// wraps. The main component sends it (DrawSpringChars fills an
// RSpringParam_V161 from these fields, by spring type) and finds it again in the model
// (GetAxItemList), so equality follows the fields that are sent for each type.
using System;
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// Spring characteristics of every kind: nodal springs (linear, nonlinear elastic or
        /// bilinear hysteretic, given by parameters or by a force-displacement curve), seismic
        /// isolators and generalized (warping) springs. Which fields matter depends on
        /// springType, nnType and springNLDefType; the others keep their defaults.
        /// </summary>
        public class AxSpringCharacteristics : IAXISVMItem
        {
            public string name = "";
            public ENUM_SpringParType springType = new ENUM_SpringParType(0);
            public ENUM_SpringParNNType nnType = new ENUM_SpringParNNType(0);
            public ENUM_SpringParDOFType springDOFType = new ENUM_SpringParDOFType(0);
            public bool nleSimplified;
            /// <summary>
            /// Initial stiffness of a linear spring.
            /// </summary>
            public double k;
            /// <summary>
            /// Stiffness used in vibration analysis.
            /// </summary>
            public double kVib;
            public ENUM_SpringParDampingType springDampingType = new ENUM_SpringParDampingType(0);
            /// <summary>
            /// Dynamic damping of a linear spring.
            /// </summary>
            public double c;
            public ENUM_SpringParNonlinearity springNonlinearity = new ENUM_SpringParNonlinearity(0);
            public ENUM_SpringParNLDefType springNLDefType = new ENUM_SpringParNLDefType(0);
            // Tension (_T) and compression (_C) branch of a nonlinear spring.
            public double k_T;
            public double k_C;
            public bool resistanceDef_T;
            public bool resistanceDef_C;
            public double tangentStiffness_T;
            public double tangentStiffness_C;
            public double resistance_T;
            public double resistance_C;
            public ENUM_SpringParHardeningRule springHardeningRule = new ENUM_SpringParHardeningRule(0);
            public ENUM_SpringParMatrixType springStiffnessType = new ENUM_SpringParMatrixType(0);
            public double c_T;
            public double c_C;
            // Seismic isolator.
            public double verticalStiffness;
            public ENUM_SpringParIsolatorType isolatorType = new ENUM_SpringParIsolatorType(0);
            public double k1;
            public double kT;
            public double f1;
            public double mu;
            public double r;
            public double horizontalStiffness;
            public double ksi;
            /// <summary>
            /// Warping stiffness of a generalized spring.
            /// </summary>
            public double wF;
            /// <summary>
            /// Force-displacement curve of a nonlinear spring defined by a curve: displacements
            /// (or rotations) and the forces (or moments) at them, pairwise.
            /// </summary>
            public List<double> funcU = new List<double>();
            public List<double> funcF = new List<double>();
            public List<double> pointsX = new List<double>();
            public List<double> pointsY = new List<double>();
            public string filePath = "";
            /// <summary>
            /// Index of the characteristic in the AXISVM model; -100 until it is known.
            /// </summary>
            public int axisid = -100;
            /// <summary>
            /// UID AXISVM gave the characteristic when it was created; -100 until then.
            /// </summary>
            public int uid = -100;

            /// <summary>
            /// A characteristic with every value at its default, to be filled field by field or
            /// used to read the model (GetAxItemList).
            /// </summary>
            public AxSpringCharacteristics()
            {
            }

            /// <summary>
            /// A characteristic known only by its index in the model.
            /// </summary>
            public AxSpringCharacteristics(int axisid)
            {
                this.axisid = axisid;
            }

            /// <summary>
            /// A characteristic given by the points of its diagram.
            /// </summary>
            public AxSpringCharacteristics(string name, List<double> pointsX, List<double> pointsY)
            {
                this.name = name;
                this.pointsX = pointsX ?? new List<double>();
                this.pointsY = pointsY ?? new List<double>();
            }

            /// <summary>
            /// A characteristic read from a file.
            /// </summary>
            public AxSpringCharacteristics(string name, string filePath)
            {
                this.name = name;
                this.filePath = filePath ?? "";
            }

            /// <summary>
            /// Linear spring.
            /// </summary>
            public AxSpringCharacteristics(string name, ENUM_SpringParType springType, ENUM_SpringParNNType nnType, ENUM_SpringParDOFType springDOFType, double k, double kVib, ENUM_SpringParDampingType springDampingType, double c)
            {
                this.name = name;
                this.springType = springType;
                this.nnType = nnType;
                this.springDOFType = springDOFType;
                this.k = k;
                this.kVib = kVib;
                this.springDampingType = springDampingType;
                this.c = c;
            }

            /// <summary>
            /// Nonlinear spring.
            /// </summary>
            public AxSpringCharacteristics(string name, ENUM_SpringParType springType, ENUM_SpringParNNType nnType, ENUM_SpringParDOFType springDOFType, bool nleSimplified, double kVib, ENUM_SpringParDampingType springDampingType, ENUM_SpringParNonlinearity springNonlinearity, ENUM_SpringParNLDefType springNLDefType, double k_T, double k_C, bool resistanceDef_T, bool resistanceDef_C, double tangentStiffness_T, double tangentStiffness_C, double resistance_T, double resistance_C, ENUM_SpringParHardeningRule springHardeningRule, ENUM_SpringParMatrixType springStiffnessType, double c_T, double c_C, List<double> funcU, List<double> funcF)
            {
                this.name = name;
                this.springType = springType;
                this.nnType = nnType;
                this.springDOFType = springDOFType;
                this.nleSimplified = nleSimplified;
                this.kVib = kVib;
                this.springDampingType = springDampingType;
                this.springNonlinearity = springNonlinearity;
                this.springNLDefType = springNLDefType;
                this.k_T = k_T;
                this.k_C = k_C;
                this.resistanceDef_T = resistanceDef_T;
                this.resistanceDef_C = resistanceDef_C;
                this.tangentStiffness_T = tangentStiffness_T;
                this.tangentStiffness_C = tangentStiffness_C;
                this.resistance_T = resistance_T;
                this.resistance_C = resistance_C;
                this.springHardeningRule = springHardeningRule;
                this.springStiffnessType = springStiffnessType;
                this.c_T = c_T;
                this.c_C = c_C;
                this.funcU = funcU ?? new List<double>();
                this.funcF = funcF ?? new List<double>();
            }

            /// <summary>
            /// Seismic isolator.
            /// </summary>
            public AxSpringCharacteristics(string name, ENUM_SpringParType springType, double verticalStiffness, ENUM_SpringParIsolatorType isolatorType, double k1, double kT, double f1, double mu, double r, double horizontalStiffness, double ksi)
            {
                this.name = name;
                this.springType = springType;
                this.verticalStiffness = verticalStiffness;
                this.isolatorType = isolatorType;
                this.k1 = k1;
                this.kT = kT;
                this.f1 = f1;
                this.mu = mu;
                this.r = r;
                this.horizontalStiffness = horizontalStiffness;
                this.ksi = ksi;
            }

            /// <summary>
            /// Generalized (warping) spring.
            /// </summary>
            public AxSpringCharacteristics(string name, ENUM_SpringParType springType, double wF)
            {
                this.name = name;
                this.springType = springType;
                this.wF = wF;
            }

            /// <summary>
            /// Every field at once.
            /// </summary>
            public AxSpringCharacteristics(string name, ENUM_SpringParType springType, ENUM_SpringParNNType nnType, ENUM_SpringParDOFType springDOFType, bool nleSimplified, double k, double kVib, ENUM_SpringParDampingType springDampingType, double c, ENUM_SpringParNonlinearity springNonlinearity, ENUM_SpringParNLDefType springNLDefType, double k_T, double k_C, bool resistanceDef_T, bool resistanceDef_C, double tangentStiffness_T, double tangentStiffness_C, double resistance_T, double resistance_C, ENUM_SpringParHardeningRule springHardeningRule, ENUM_SpringParMatrixType springStiffnessType, double c_T, double c_C, double verticalStiffness, ENUM_SpringParIsolatorType isolatorType, double k1, double kT, double f1, double mu, double r, double horizontalStiffness, double ksi, double wF, List<double> funcU, List<double> funcF, List<double> pointsX, List<double> pointsY, string filePath)
                : this(name, springType, nnType, springDOFType, nleSimplified, kVib, springDampingType, springNonlinearity, springNLDefType, k_T, k_C, resistanceDef_T, resistanceDef_C, tangentStiffness_T, tangentStiffness_C, resistance_T, resistance_C, springHardeningRule, springStiffnessType, c_T, c_C, funcU, funcF)
            {
                this.k = k;
                this.c = c;
                this.verticalStiffness = verticalStiffness;
                this.isolatorType = isolatorType;
                this.k1 = k1;
                this.kT = kT;
                this.f1 = f1;
                this.mu = mu;
                this.r = r;
                this.horizontalStiffness = horizontalStiffness;
                this.ksi = ksi;
                this.wF = wF;
                this.pointsX = pointsX ?? new List<double>();
                this.pointsY = pointsY ?? new List<double>();
                this.filePath = filePath ?? "";
            }

            /// <summary>
            /// Shared default with every value at its default; clone before changing.
            /// </summary>
            public static AxSpringCharacteristics Default { get; } = new AxSpringCharacteristics();

            public GHAxSelectItemType SelectItemType => GHAxSelectItemType.sitSpringChar;

            /// <summary>
            /// The inputs of the component that makes this kind of characteristic, in the order of
            /// the goo's GetIGHGooList: linear, nonlinear, isolator or warping characteristics.
            /// </summary>
            public List<IGH_Param> GetIGHParamList(bool param = false)
            {
                GH_Component comp;
                ESpringParType type = springType?.t ?? default;
                if (type == ESpringParType.eSpringISOL) comp = new GH_AxisIsolator();
                else if (type == ESpringParType.SPT_WARPING) comp = new GH_WarpingChar();
                else if (type == ESpringParType.eSpringUSER && nnType?.t != ESpringParNNType.eSpringLIN) comp = new GH_AxisSpringCharacteristics_NONLIN();
                else comp = new GH_AxisSpringCharacteristics_LIN();
                // The list comes from a new component instance each call, so the parameters do not
                // belong to any component on the canvas.
                return comp.Params.Input;
            }

            /// <summary>
            /// Reads the characteristics of the model into appData.springChars_sent. Results are
            /// appended, so calling this twice adds every characteristic twice.
            /// </summary>
            public bool SetupAxItem(AxisAppData appData)
            {
                if (appData?.GetAxModel() == null) return false;
                appData.springChars_sent.AddRange(GetAxItemList(appData));
                return true;
            }

            /// <summary>
            /// The characteristics in appData's model, in index order, each with its index as
            /// axisid and its UID. Empty when there is no model.
            /// </summary>
            public List<AxSpringCharacteristics> GetAxItemList(AxisAppData appData)
            {
                List<AxSpringCharacteristics> list = new List<AxSpringCharacteristics>();
                IAxisVMModel model = appData?.GetAxModel();
                if (model == null) return list;
                IAxisVMSpringParams springParams = model.SpringParams;
                if (springParams == null) return list;
                // AxisVM COM collections are 1-based.
                int count = springParams.Count;
                for (int i = 1; i <= count; i++)
                {
                    IAxisVMSpringParam item = springParams[i];
                    if (item == null) continue;
                    AxSpringCharacteristics sc = FromRecord(springParams.get_Name(i), item.FullRec_V161, item.FunctionPoints);
                    sc.axisid = i;
                    sc.uid = springParams.get_UID(i);
                    list.Add(sc);
                }
                return list;
            }

            /// <summary>
            /// A characteristic from an AXISVM record, the reverse of what DrawSpringChars sends.
            /// </summary>
            private static AxSpringCharacteristics FromRecord(string name, RSpringParam_V161 p, Array functionPoints)
            {
                AxSpringCharacteristics sc = new AxSpringCharacteristics
                {
                    name = name ?? "",
                    springType = new ENUM_SpringParType(p.SpringType),
                    nnType = new ENUM_SpringParNNType(p.NNType),
                    springDOFType = new ENUM_SpringParDOFType(p.DOFType),
                    nleSimplified = p.NLESimplified == ELongBoolean.lbTrue,
                    k = p.K,
                    kVib = p.KVib,
                    springDampingType = new ENUM_SpringParDampingType(p.DampingType),
                    c = p.C,
                    springNonlinearity = new ENUM_SpringParNonlinearity(p.NonLinearity),
                    springNLDefType = new ENUM_SpringParNLDefType(p.NLDefType),
                    k_T = p.K_T,
                    k_C = p.K_C,
                    resistanceDef_T = p.ResistanceDef_T == ELongBoolean.lbTrue,
                    resistanceDef_C = p.ResistanceDef_C == ELongBoolean.lbTrue,
                    tangentStiffness_T = p.TangentStiffness_T,
                    tangentStiffness_C = p.TangentStiffness_C,
                    resistance_T = p.Resistance_T,
                    resistance_C = p.Resistance_C,
                    springHardeningRule = new ENUM_SpringParHardeningRule(p.HardeningRule),
                    springStiffnessType = new ENUM_SpringParMatrixType(p.MatrixType),
                    c_T = p.C_t,
                    c_C = p.C_C,
                    verticalStiffness = p.VerticalStiffness,
                    isolatorType = new ENUM_SpringParIsolatorType(p.IsolatorType),
                    k1 = p.K1,
                    kT = p.kt,
                    f1 = p.F1,
                    mu = p.Mu,
                    r = p.R,
                    horizontalStiffness = p.HorizontalStiffness,
                    ksi = p.Ksi,
                    wF = p.WF,
                };
                if (functionPoints != null)
                {
                    foreach (object o in functionPoints)
                    {
                        if (o is RPoint2d point)
                        {
                            sc.funcU.Add(point.Coord1);
                            sc.funcF.Add(point.Coord2);
                        }
                    }
                }
                return sc;
            }

            /// <summary>
            /// Characteristics are equal when their names and spring types are, and so are the
            /// values sent to AXISVM for that type: for nodal springs the type of nonlinearity, DOF,
            /// vibration stiffness and damping type, then k and c (linear), or the nonlinear
            /// parameters or the curve (nonlinear elastic, bilinear hysteretic); for isolators the
            /// isolator type, vertical stiffness and the values of that isolator type; for
            /// generalized springs wF. Other types compare every value. axisid and uid play no
            /// part, so a characteristic matches its copy read back from the model.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType())) return false;
                AxSpringCharacteristics o = (AxSpringCharacteristics)obj;
                if (name != o.name || !Same(springType, o.springType)) return false;

                ESpringParType type = springType?.t ?? default;
                if (type == ESpringParType.eSpringUSER)
                {
                    if (!Same(nnType, o.nnType) || !Same(springDOFType, o.springDOFType) || kVib != o.kVib || !Same(springDampingType, o.springDampingType))
                        return false;
                    ESpringParNNType nn = nnType?.t ?? default;
                    bool curve = springNLDefType?.t == ESpringParNLDefType.eSpringPNL_FUNC;
                    if (nn == ESpringParNNType.eSpringLIN)
                        return k == o.k && c == o.c;
                    if (nn == ESpringParNNType.eSpringNL)
                    {
                        bool same = nleSimplified == o.nleSimplified && Same(springNonlinearity, o.springNonlinearity)
                            && Same(springNLDefType, o.springNLDefType) && Same(springStiffnessType, o.springStiffnessType);
                        if (curve) return same && SameList(funcU, o.funcU) && SameList(funcF, o.funcF);
                        return same && k_T == o.k_T && k_C == o.k_C && resistanceDef_T == o.resistanceDef_T && resistanceDef_C == o.resistanceDef_C
                            && tangentStiffness_T == o.tangentStiffness_T && tangentStiffness_C == o.tangentStiffness_C
                            && resistance_T == o.resistance_T && resistance_C == o.resistance_C && c_T == o.c_T && c_C == o.c_C;
                    }
                    if (nn == ESpringParNNType.eSpringNLP)
                    {
                        bool same = Same(springNonlinearity, o.springNonlinearity) && Same(springNLDefType, o.springNLDefType)
                            && Same(springStiffnessType, o.springStiffnessType) && Same(springHardeningRule, o.springHardeningRule);
                        if (curve) return same && SameList(funcU, o.funcU) && SameList(funcF, o.funcF);
                        // The compression stiffness is sent as k_T, so k_C is not compared.
                        return same && k_T == o.k_T && tangentStiffness_T == o.tangentStiffness_T && tangentStiffness_C == o.tangentStiffness_C
                            && resistance_T == o.resistance_T && resistance_C == o.resistance_C && c_T == o.c_T && c_C == o.c_C;
                    }
                    return AllValuesEqual(o);
                }
                if (type == ESpringParType.eSpringISOL)
                {
                    if (!Same(isolatorType, o.isolatorType) || verticalStiffness != o.verticalStiffness) return false;
                    switch (isolatorType?.t ?? default)
                    {
                        case ESpringParIsolatorType.eSpringRUBBER: return k1 == o.k1 && kT == o.kT && f1 == o.f1;
                        case ESpringParIsolatorType.eSpringSLIDER: return mu == o.mu && r == o.r;
                        case ESpringParIsolatorType.eSpringCUSTOM: return horizontalStiffness == o.horizontalStiffness && ksi == o.ksi;
                        default: return true;
                    }
                }
                if (type == ESpringParType.SPT_WARPING)
                    return wF == o.wF;
                return AllValuesEqual(o);
            }

            private bool AllValuesEqual(AxSpringCharacteristics o)
            {
                return Same(nnType, o.nnType) && Same(springDOFType, o.springDOFType) && nleSimplified == o.nleSimplified
                    && k == o.k && kVib == o.kVib && Same(springDampingType, o.springDampingType) && c == o.c
                    && Same(springNonlinearity, o.springNonlinearity) && Same(springNLDefType, o.springNLDefType)
                    && k_T == o.k_T && k_C == o.k_C && resistanceDef_T == o.resistanceDef_T && resistanceDef_C == o.resistanceDef_C
                    && tangentStiffness_T == o.tangentStiffness_T && tangentStiffness_C == o.tangentStiffness_C
                    && resistance_T == o.resistance_T && resistance_C == o.resistance_C
                    && Same(springHardeningRule, o.springHardeningRule) && Same(springStiffnessType, o.springStiffnessType)
                    && c_T == o.c_T && c_C == o.c_C && verticalStiffness == o.verticalStiffness && Same(isolatorType, o.isolatorType)
                    && k1 == o.k1 && kT == o.kT && f1 == o.f1 && mu == o.mu && r == o.r
                    && horizontalStiffness == o.horizontalStiffness && ksi == o.ksi && wF == o.wF
                    && SameList(funcU, o.funcU) && SameList(funcF, o.funcF) && SameList(pointsX, o.pointsX) && SameList(pointsY, o.pointsY)
                    && (filePath ?? "") == (o.filePath ?? "");
            }

            private static bool Same(object a, object b) => a == null ? b == null : a.Equals(b);

            private static bool SameList(List<double> a, List<double> b)
            {
                if (a == null || a.Count == 0) return b == null || b.Count == 0;
                return b != null && a.SequenceEqual(b);
            }

            /// <summary>
            /// The hash is the model index, so every characteristic not yet in a model shares one
            /// hash; hashed lookups then fall back on Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return axisid;
            }

            /// <summary>
            /// A deep copy: options cloned, lists and strings copied, ids kept.
            /// </summary>
            public AxSpringCharacteristics Clone()
            {
                AxSpringCharacteristics copy = new AxSpringCharacteristics(name == null ? null : string.Copy(name), springType?.Clone(), nnType?.Clone(), springDOFType?.Clone(),
                    nleSimplified, k, kVib, springDampingType?.Clone(), c, springNonlinearity?.Clone(), springNLDefType?.Clone(),
                    k_T, k_C, resistanceDef_T, resistanceDef_C, tangentStiffness_T, tangentStiffness_C, resistance_T, resistance_C,
                    springHardeningRule?.Clone(), springStiffnessType?.Clone(), c_T, c_C, verticalStiffness, isolatorType?.Clone(),
                    k1, kT, f1, mu, r, horizontalStiffness, ksi, wF,
                    funcU?.ToList(), funcF?.ToList(), pointsX?.ToList(), pointsY?.ToList(), filePath == null ? null : string.Copy(filePath));
                copy.axisid = axisid;
                copy.uid = uid;
                return copy;
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("Name: ").Append(name).Append(" \n");
                sb.Append("Type: ").Append(springType?.ToString()).Append(" \n");
                ESpringParType type = springType?.t ?? default;
                if (type == ESpringParType.eSpringISOL)
                {
                    sb.Append("Isolator type: ").Append(isolatorType?.ToString()).Append(" \n");
                    sb.Append("Vertical stiffness: ").Append(verticalStiffness).Append(" \n");
                }
                else if (type == ESpringParType.SPT_WARPING)
                {
                    sb.Append("wF: ").Append(wF).Append(" \n");
                }
                else
                {
                    sb.Append("DOF: ").Append(springDOFType?.ToString()).Append(" \n");
                    sb.Append("Tension/compression: ").Append(nnType?.ToString()).Append(" \n");
                    sb.Append("K: ").Append(k).Append(", Kvib: ").Append(kVib).Append(", C: ").Append(c).Append(" \n");
                    if (funcU != null && funcU.Count > 0) sb.Append("Curve points: ").Append(funcU.Count).Append(" \n");
                }
                if (axisid > 0) sb.Append("ID: ").Append(axisid).Append(" \n");
                return sb.ToString();
            }
        }
    }
}
