/*
 * Wraps an AxisVM spring characteristic record as a Grasshopper value so it can travel along wires
 * and be cast to and from model ids. Each constructor fills the record for one spring kind: a user
 * linear or nonlinear spring, an isolator, a spring given by a wF value, a file, or point lists.
 * The general constructor takes every field at once. Integer inputs become a record referring to
 * that model id, and casts out give either the record itself or its id. GetIGHGooList hands fields
 * back one output slot at a time, and the slot layout depends on the spring type.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Rhino.DocObjects;
using GrassHopperToAxisVM.Properties;
using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Which fields of the wrapped record carry meaning depends on springType, and for user springs
    /// also on nnType, as GetIGHGooList shows.
    /// </summary>
    public class AxSpringCharacteristics : GH_Goo<Structs.AxSpringCharacteristics>, IAXISVMImport
    {
        /// <summary>
        /// Deep copy used by Duplicate: the four point lists are rebuilt, the enum wrappers are
        /// cloned, and the name is copied, while null wrappers and a null name stay null.
        /// </summary>
        public AxSpringCharacteristics(AxSpringCharacteristics source = null)
        {
            if (source != null)
            {
                // Projecting into a new list means the copy and the source never share a list, so
                // editing the points of one leaves the other unchanged.
                List<double> funcUS = [.. source.Value.funcU.Select(t => t)];
                List<double> funcFS = [.. source.Value.funcF.Select(t => t)];
                List<double> pointsXS = [.. source.Value.pointsX.Select(t => t)];
                List<double> pointsYS = [.. source.Value.pointsY.Select(t => t)];

                // Arguments follow the general constructor's order, so adding a field to the
                // record means adding it here in the same position.
                this.Value = new Structs.AxSpringCharacteristics(source.Value.name != null ? string.Copy(source.Value.name) : null, source.Value.springType != null ? source.Value.springType.Clone() : null, source.Value.nnType != null ? source.Value.nnType.Clone() : null, source.Value.springDOFType != null ? source.Value.springDOFType.Clone() : null, source.Value.nleSimplified, source.Value.k, source.Value.kVib, source.Value.springDampingType != null ? source.Value.springDampingType.Clone() : null, source.Value.c, source.Value.springNonlinearity != null ? source.Value.springNonlinearity.Clone() : null, source.Value.springNLDefType != null ? source.Value.springNLDefType.Clone() : null, source.Value.k_T, source.Value.k_C, source.Value.resistanceDef_T, source.Value.resistanceDef_C, source.Value.tangentStiffness_T, source.Value.tangentStiffness_C, source.Value.resistance_T, source.Value.resistance_C, source.Value.springHardeningRule != null ? source.Value.springHardeningRule.Clone() : null, source.Value.springStiffnessType != null ? source.Value.springStiffnessType.Clone() : null, source.Value.c_T, source.Value.c_C, source.Value.verticalStiffness, source.Value.isolatorType != null ? source.Value.isolatorType.Clone() : null, source.Value.k1, source.Value.kT, source.Value.f1, source.Value.mu, source.Value.r, source.Value.horizontalStiffness, source.Value.ksi, source.Value.wF, funcUS, funcFS, pointsXS, pointsYS, string.Copy(source.Value.filePath));
                // The model id and uid go with the copy, so a characteristic given by its id keeps it.
                this.Value.axisid = source.Value.axisid; this.Value.uid = source.Value.uid;
            }
            else
            {
                // Only an explicit null source reaches this branch; a call with no argument binds
                // to the parameterless constructor and gets Default instead.
                this.Value = null;
            }
        }

        /// <summary>
        /// Constructor without file
        /// </summary>
        public AxSpringCharacteristics(string name, List<double> pointsX, List<double> pointsY)
        {
            this.Value = new Structs.AxSpringCharacteristics(name, pointsX, pointsY);
        }

        /// <summary>
        /// Constructor from file
        /// </summary>
        public AxSpringCharacteristics(string name, string filePath)
        {
            this.Value = new Structs.AxSpringCharacteristics(name, filePath);
        }

        /// <summary>
        /// Constructor for linear spring
        /// </summary>
        public AxSpringCharacteristics(string name, Structs.ENUM_SpringParType springType, Structs.ENUM_SpringParNNType nnType, Structs.ENUM_SpringParDOFType springDOFType, double k, double kVib, Structs.ENUM_SpringParDampingType springDampingType, double c)
        {
            this.Value = new Structs.AxSpringCharacteristics(name, springType, nnType, springDOFType, k, kVib, springDampingType, c);
        }

        /// <summary>
        /// Constructor for non-linear spring
        /// </summary>
        public AxSpringCharacteristics(string name, Structs.ENUM_SpringParType springType, Structs.ENUM_SpringParNNType nnType, Structs.ENUM_SpringParDOFType springDOFType, bool nleSimplified, double kVib, Structs.ENUM_SpringParDampingType springDampingType, Structs.ENUM_SpringParNonlinearity springNonlinearity, Structs.ENUM_SpringParNLDefType springNLDefType, double k_T, double k_C, bool resistanceDef_T, bool resistanceDef_C, double tangentStiffness_T, double tangentStiffness_C, double resistance_T, double resistance_C, Structs.ENUM_SpringParHardeningRule springHardeningRule, Structs.ENUM_SpringParMatrixType springStiffnessType, double c_T, double c_C, List<double> funcU, List<double> funcF)
        {
            this.Value = new Structs.AxSpringCharacteristics(name, springType, nnType, springDOFType, nleSimplified, kVib, springDampingType, springNonlinearity, springNLDefType, k_T, k_C, resistanceDef_T, resistanceDef_C, tangentStiffness_T, tangentStiffness_C, resistance_T, resistance_C, springHardeningRule, springStiffnessType, c_T, c_C, funcU, funcF);
        }


        /// <summary>
        /// Constructor for seismic isolator
        /// </summary>
        public AxSpringCharacteristics(string name, Structs.ENUM_SpringParType springType, double verticalStiffness, Structs.ENUM_SpringParIsolatorType isolatorType, double k1, double kT, double f1, double mu, double r, double horizontalStiffness, double ksi)
        {
            this.Value = new Structs.AxSpringCharacteristics(name, springType, verticalStiffness, isolatorType, k1, kT, f1, mu, r, horizontalStiffness, ksi);
        }

        /// <summary>
        /// Constructor for friction pendulum
        /// </summary>
        public AxSpringCharacteristics(string name, Structs.ENUM_SpringParType springType, double wF)
        {
            this.Value = new Structs.AxSpringCharacteristics(name, springType, wF);
        }

        /// <summary>
        /// General constructor
        /// </summary>
        public AxSpringCharacteristics(string name, Structs.ENUM_SpringParType springType, Structs.ENUM_SpringParNNType nnType, Structs.ENUM_SpringParDOFType springDOFType, bool nleSimplified, double k, double kVib, Structs.ENUM_SpringParDampingType springDampingType, double c, Structs.ENUM_SpringParNonlinearity springNonlinearity, Structs.ENUM_SpringParNLDefType springNLDefType, double k_T, double k_C, bool resistanceDef_T, bool resistanceDef_C, double tangentStiffness_T, double tangentStiffness_C, double resistance_T, double resistance_C, Structs.ENUM_SpringParHardeningRule springHardeningRule, Structs.ENUM_SpringParMatrixType springStiffnessType, double c_T, double c_C, double verticalStiffness, Structs.ENUM_SpringParIsolatorType isolatorType, double k1, double kT, double f1, double mu, double r, double horizontalStiffness, double ksi, double wF, List<double> funcU, List<double> funcF, List<double> pointsX, List<double> pointsY, string filePath)
        {
            this.Value = new Structs.AxSpringCharacteristics(name, springType, nnType, springDOFType, nleSimplified, k, kVib, springDampingType, c, springNonlinearity, springNLDefType, k_T, k_C, resistanceDef_T, resistanceDef_C, tangentStiffness_T, tangentStiffness_C, resistance_T, resistance_C, springHardeningRule, springStiffnessType, c_T, c_C, verticalStiffness, isolatorType, k1, kT, f1, mu, r, horizontalStiffness, ksi, wF, funcU, funcF, pointsX, pointsY, filePath);
        }

        /// <summary>
        /// Parameter prompts use this to produce a starting value.
        /// </summary>
        public AxSpringCharacteristics() => Value = Structs.AxSpringCharacteristics.Default;

        /// <summary>
        /// Because it goes through the copy constructor, a duplicate keeps axisid and uid and can
        /// still stand for the same model item.
        /// </summary>
        public override IGH_Goo Duplicate() => new AxSpringCharacteristics(this);

        /// <summary>
        /// Reports valid even when Value is null, so Grasshopper never flags these items.
        /// </summary>
        public override bool IsValid => true;

        public override string TypeName => "AxSpringChar";

        public override string TypeDescription => "AXISVM Spring Characteristics";

        /// <summary>
        /// A null Value yields a null string rather than throwing.
        /// </summary>
        public override string ToString() => Value?.ToString();

        public override bool CastFrom(object source)
        {
            // Anything convertible to an integer, for example the integer 3, becomes a record
            // built from that number as a model id.
            if (GH_Convert.ToInt32(source, out int num, GH_Conversion.Both))
            {
                Value = new Structs.AxSpringCharacteristics(num);
                return true;
            }

            // Second attempt through a GH_Integer conversion for sources the first call did not
            // accept.
            var @int = new GH_Integer();
            if (GH_Convert.ToGHInteger(source, GH_Conversion.Both, ref @int))
            {
                Value = new Structs.AxSpringCharacteristics(@int.Value);
                return true;
            }

            // A source that converts neither way is refused, and Value keeps its old content.
            return false;
        }

        public override bool CastTo<Q>(ref Q target)
        {
            // An exact match on the interface type hands over the same record instance, so changes
            // made through the target show up in this value too.
            if (typeof(Q) == typeof(Structs.IAXISVMItem))
            {
                if (Value == null)
                {
                    return false;
                }

                object v0 = Value;
                target = (Q)v0;
                return true;
            }

            // With no value, or an id of 0 or less, an integer target gets 0.
            if ((Value == null || !(Value.axisid > 0)) && typeof(Q).IsAssignableFrom(typeof(GH_Integer)))
            {
                object v01 = new GH_Integer(0);
                target = (Q)v01;
                return true;
            }

            // Only positive ids reach here, because the branch above already caught null values
            // and ids of 0 or less. For example, axisid 7 gives GH_Integer(7).
            if (typeof(Q).IsAssignableFrom(typeof(GH_Integer)))
            {
                object v1 = new GH_Integer(Value.axisid);
                target = (Q)v1;
                return true;
            }

            // Any other target type is refused.
            return false;
        }

        public override bool Equals(object obj)
        {
            // Only the exact same runtime type can be equal; subclasses never match.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            AxSpringCharacteristics axSpringCharacteristics = (AxSpringCharacteristics)obj;
            // Equality is decided entirely by the record's own Equals.
            return axSpringCharacteristics.Value.Equals(Value);
        }

        public override int GetHashCode()
        {
            // The hash uses only the model id, so records that Equals treats as equal must share
            // an id for dictionaries and sets to find them.
            return Value.axisid;
        }

        /// <summary>
        /// Returns the content of one output slot: most slots hold one item, slots 6 and 7 of a
        /// nonlinear user spring hold one number per point, and an index with no matching slot
        /// gives an empty list.
        /// </summary>
        public List<IGH_Goo> GetIGHGooList(int index)
        {
            List<IGH_Goo> gooList = new List<IGH_Goo>();

            // The spring type picks the slot layout, so every branch below numbers its slots from
            // 0 independently.
            ESpringParType parSpringType = Value.springType.t;
            if (parSpringType == ESpringParType.eSpringUSER)
            {
                // A linear user spring has six slots, 0 to 5, and the raw stiffness k appears only
                // in this layout.
                if (Value.nnType.t == ESpringParNNType.eSpringLIN)
                {
                    //Input function parameters
                    if (index == 0) gooList.Add(new GH_String(Value.name)); //Name
                    else if (index == 1) gooList.Add(new Read.Code.Goo.ENUM_SpringParDOFType(Value.springDOFType.t)); //DOF
                    else if (index == 2) gooList.Add(new GH_Number(Value.k)); //Stiffness value
                    else if (index == 3) gooList.Add(new GH_Number(Value.kVib)); //Stiffness for vibration
                    else if (index == 4) gooList.Add(new GH_Number(Value.c)); //Damping value
                    else if (index == 5) gooList.Add(new Read.Code.Goo.ENUM_SpringParDampingType(Value.springDampingType.t)); //Damping type    

                }
                else
                {
                    //Input function parameters
                    if (index == 0) gooList.Add(new GH_String(Value.name)); //Name
                    else if (index == 1) gooList.Add(new Read.Code.Goo.ENUM_SpringParDOFType(Value.springDOFType.t)); //DOF
                    else if (index == 2) gooList.Add(new GH_Number(Value.kVib)); //Stiffness for vibration
                    else if (index == 3) gooList.Add(new Read.Code.Goo.ENUM_SpringParDampingType(Value.springDampingType.t)); //Damping type 
                    else if (index == 4) gooList.Add(new Read.Code.Goo.ENUM_SpringParNNType(Value.nnType.t)); //Tension-Compression type 
                    else if (index == 5)
                    {
                        // True only when funcU has at least one point and funcF has the same
                        // count. For example, 3 and 3 points give true, 3 and 2 give false, and 0
                        // and 0 give false.
                        bool noFile;
                        if (Value.funcU.Count <= 0 || Value.funcF.Count != Value.funcU.Count) 
                            noFile = false;
                        else 
                            noFile = true;
                        gooList.Add(new GH_Boolean(noFile)); //Wether a file was given
                    }
                    else if (index == 6) //Function U points
                        gooList.AddRange(Value.funcU.ConvertAll(x => new GH_Number(x)));
                    else if (index == 7)  //Function F points
                        gooList.AddRange(Value.funcF.ConvertAll(x => new GH_Number(x)));
                    else if (index == 8) gooList.Add(new GH_Boolean(Value.nleSimplified));
                    else if (index == 9) gooList.Add(new Read.Code.Goo.ENUM_SpringParNonlinearity(Value.springNonlinearity.t));

                    else if (index == 10) gooList.Add(new GH_Number(Value.k_T));
                    else if (index == 11) gooList.Add(new GH_Boolean(Value.resistanceDef_T));
                    else if(index == 12) gooList.Add(new GH_Number(Value.tangentStiffness_T));
                    else if(index == 13) gooList.Add(new GH_Number(Value.resistance_T));

                    else if (index == 14) gooList.Add(new GH_Number(Value.k_C));
                    else if (index == 15) gooList.Add(new GH_Boolean(Value.resistanceDef_C));
                    else if (index == 16) gooList.Add(new GH_Number(Value.tangentStiffness_C));
                    else if (index == 17) gooList.Add(new GH_Number(Value.resistance_C));
                    else if (index == 18) gooList.Add(new Read.Code.Goo.ENUM_SpringParHardeningRule(Value.springHardeningRule.t));
                    else if (index == 19) gooList.Add(new Read.Code.Goo.ENUM_SpringParMatrixType(Value.springStiffnessType.t));

                    else if(index == 20) gooList.Add(new GH_Number(Value.c_T));
                    else if(index == 21)  gooList.Add(new GH_Number(Value.c_C));
                }
            }
            else if (parSpringType == ESpringParType.eSpringISOL)
            {
                // Isolators use ten slots, 0 to 9, with vertical stiffness placed last, after
                // damping.
                if (index == 0) gooList.Add(new GH_String(Value.name)); //Name
                else if (index == 1) gooList.Add(new ENUM_SpringParIsolatorType(Value.isolatorType.t)); //Isolator type
                else if (index == 2) gooList.Add(new GH_Number(Value.k1)); //Stiffness K1
                else if (index == 3) gooList.Add(new GH_Number(Value.kT)); //Stiffness KT
                else if (index == 4) gooList.Add(new GH_Number(Value.f1)); //Force F1
                else if (index == 5) gooList.Add(new GH_Number(Value.mu)); //Mu
                else if (index == 6) gooList.Add(new GH_Number(Value.r)); //R
                else if (index == 7) gooList.Add(new GH_Number(Value.horizontalStiffness)); //Horizontal stiffness
                else if (index == 8) gooList.Add(new GH_Number(Value.ksi)); //Damping coefficient
                else if (index == 9) gooList.Add(new GH_Number(Value.verticalStiffness)); //Vertical stiffness

            }
            else if (parSpringType == ESpringParType.SPT_WARPING)
            {
                // This type has only two slots, the name and wF.
                if (index == 0) gooList.Add(new GH_String(Value.name)); //Name
                else if (index == 1) gooList.Add(new GH_Number(Value.wF)); //wF
            }
            else if (parSpringType == ESpringParType.SPT_NONLINNODAL)
            {
            }


            // The nonlinear nodal spring type produces an empty list for every index.
            return gooList;
        }
    }
}
