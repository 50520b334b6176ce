/*
 * Describes material design parameters that are read from an AxisVM material and turned into
 * Grasshopper inputs. MaterialData holds one entry picked from the material database: a design
 * code, a name and an index. AxMatParameter is the shared base class. Each subclass constructor
 * fixes the value type, the MatParam key and the labels, and each subclass overrides
 * GetValueFromDatabase to copy one field of an AxisVMMaterial onto the instance. SetupIGHParam and
 * SetupIGHGoo then build a Grasshopper parameter and a matching goo from that state. Clone
 * rebuilds the correct subclass through CreateNewInstance and then copies the shared properties
 * onto it.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Parameters = Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using AxisVM;
using System.Linq.Expressions;

using Structs = GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    //Class to store data about materials retrieved from AxisVMApplication database
    //Used in Components.MaterialFromDatabase
    public class MaterialData
    {
        public ENationalDesignCode designCode;
        public string name;
        /// <summary>
        /// Equals ignores index. It only appears in ToString and is carried over by Clone.
        /// </summary>
        public int index;

        public MaterialData(ENationalDesignCode designCode, string name, int index)
        {
            this.designCode = designCode;
            this.name = name;
            this.index = index;
        }

        /// <summary>
        /// Leaves index at the int default of 0, so ToString prints 0 for entries built with this
        /// overload.
        /// </summary>
        public MaterialData(ENationalDesignCode designCode, string name)
        {
            this.designCode = designCode;
            this.name = name;
        }

        /// <summary>
        /// Compares only the design code and the exact, case-sensitive name, so two entries with
        /// different indexes still count as equal. Neither argument may be null, because both are
        /// dereferenced.
        /// </summary>
        public static bool Equals(MaterialData a, MaterialData b) { return (a.designCode == b.designCode) && (a.name == b.name); }

        public MaterialData Clone()
        {
            // A null name stays null rather than going through string.Copy, which throws on null.
            string n = null;
            if (name != null) { n = string.Copy(name); }
            return new MaterialData(designCode, n, index);
        }

        public override string ToString()
        {
            // Example: index 3 is written as "3: " followed by the design code text from
            // ENUM_NationalDesignCode, " / " and the name.
            return string.Format(
                "{0}: {1} / {2}",
                index,
                new Structs.ENUM_NationalDesignCode(designCode).ToString(),
                name
                );
        }
    }

    //AxMatParameter Abstract Parent Class
    public abstract class AxMatParameter
    {
        /* PRIVATE ATTRIBUTES */
        protected Type _type;
        /// <summary>
        /// Each subclass constructor replaces this base value of MatParam.all with the key of the
        /// one material property that subclass reads.
        /// </summary>
        protected MatParam _defaultName;

        /// <summary>
        /// Each subclass returns a fresh instance of its own type. This lets the base-class Clone
        /// produce the correct subclass, with Type and DefaultName already set by its constructor.
        /// </summary>
        protected abstract AxMatParameter CreateNewInstance();
        /// <summary>
        /// Implementations read one field of axMat, store it on this instance and return it. Most
        /// return 0.0 when the material's MaterialType is not the one the field belongs to.
        /// </summary>
        public abstract double GetValueFromDatabase(AxisVMMaterial axMat);

        public Type Type { get => _type; }
        public MatParam DefaultName { get => _defaultName; }

        public string Name { get; set; }
        public string Nickname { get; set; }
        public string Description { get; set; }
        public bool IsOptional { get; set; }

        public int Index { get; set; } //It's used to store the index of the parameter in the original AxMatProps struct

        /// <summary>
        /// Type decides which of these three is used: BoolValue for bool, DoubleValue for double,
        /// and TimberType for the timber-type subclass.
        /// </summary>
        public bool BoolValue { get; set; }
        public double DoubleValue { get; set; }
        public ETimberType TimberType { get; set; }

        /// <summary>
        /// Copied onto the Access of the parameter that SetupIGHParam creates; it defaults to item
        /// access.
        /// </summary>
        public GH_ParamAccess GHParamAccess { get; set; }

        protected AxMatParameter()
        {
            // Type stays null until a subclass sets it. With a null Type, SetupIGHParam falls
            // through to the timber-type parameter.
            _type = null;
            _defaultName = MatParam.all;

            Name = "";
            Nickname = "";
            Description = "";
            IsOptional = false;

            // Index stays -1 until a caller assigns a position. GetHashCode returns this value.
            Index = -1;

            BoolValue = false;
            DoubleValue = 0.0;
            // Uses the default from Structs, so TimberType is defined even for parameters that
            // hold a double.
            TimberType = Structs.ENUM_TimberType.Default.t;
            GHParamAccess = GH_ParamAccess.item;
        }

        /// <summary>
        /// Checks Type in the order bool, double, string. Any other type, including null, becomes
        /// an ENUM_TimberTypeParameter seeded with TimberType. The labels, the optional flag and
        /// the access mode are then copied onto whichever parameter was created.
        /// </summary>
        public virtual IGH_Param SetupIGHParam()
        {
            IGH_Param p;

            if (Type == typeof(System.Boolean)) { p = new Parameters.Param_Boolean(); }
            else if (Type == typeof (System.Double)) { p = new Parameters.Param_Number(); }
            else if (Type == typeof(System.String)) { p = new Parameters.Param_String(); }
            else { p = new ENUM_TimberTypeParameter(TimberType); }
            p.Name = Name;
            p.NickName = Nickname;
            p.Description = Description;
            p.Optional = IsOptional;
            p.Access = GHParamAccess;

            return p;
        }

        /// <summary>
        /// A bool Type gives GH_Boolean and a double Type gives GH_Number. Every other Type, string
        /// included, gives ENUM_TimberType built from TimberType.
        /// </summary>
        public virtual IGH_Goo SetupIGHGoo()
        {
            IGH_Goo g;

            if (Type == typeof(System.Boolean)) { g = new GH_Boolean(BoolValue); }
            else if (Type == typeof(System.Double)) { g = new GH_Number(DoubleValue); }
            else { g = new ENUM_TimberType(TimberType); }

            return g;
        }

        /// <summary>
        /// The base class returns only Name; the subclasses override this to add the value and
        /// usually a unit.
        /// </summary>
        public override string ToString() => Name;

        public override bool Equals(object obj)
        {
            // The runtime subclass must match exactly, so two different parameter kinds are never
            // equal even if their values agree.
            if (obj == null || !(this.GetType().Equals(obj.GetType())))
            {
                return false;
            }
            else
            {
                double dTol = 0.0001;

                AxMatParameter that = (AxMatParameter)obj;
                // These lines dereference this instance's Type, Name, Nickname and Description, so
                // none of them may be null here.
                bool typeEqual = Type.Equals(that.Type);
                bool defNameEqual = DefaultName.Equals(that.DefaultName);
                bool s1 = Name.Equals(that.Name);
                bool s2 = Nickname.Equals(that.Nickname);
                bool s3 = Description.Equals(that.Description);
                bool boolParamEqual = BoolValue == that.BoolValue;
                // Doubles count as equal within an inclusive tolerance of 0.0001. Example:
                // 25.00005 equals 25.0, but 25.0002 does not, because it exceeds 25.0001. Index,
                // IsOptional and GHParamAccess are not compared.
                bool doubleParamEqual = (DoubleValue <= that.DoubleValue + dTol) && (DoubleValue >= that.DoubleValue - dTol);
                bool timberTypeEqual = TimberType.Equals(that.TimberType);

                return typeEqual && defNameEqual && s1 && s2 && s3 && boolParamEqual &&doubleParamEqual && timberTypeEqual;
            }
        }

        public override int GetHashCode()
        {
            return this.Index;
        }



        //Clone method for a single AxMatParameter, because Grasshopper's List<T>.Duplicate method will want deep copies of every Material parameter
        public AxMatParameter Clone()
        {
            // The fresh subclass instance already has its Type and DefaultName from its
            // constructor, so only the settable properties need copying.
            AxMatParameter newParam = this.CreateNewInstance();
            //Clone every attribute
            newParam.Name = string.Copy(this.Name);
            newParam.Nickname = string.Copy(this.Nickname);
            newParam.Description = string.Copy(this.Description);
            newParam.BoolValue = this.BoolValue;
            newParam.DoubleValue = this.DoubleValue;
            newParam.TimberType = this.TimberType;
            newParam.Index = this.Index;
            //GH_ParamAccess is an enum, so any design have to be copied
            newParam.GHParamAccess = this.GHParamAccess;
            newParam.IsOptional = this.IsOptional;
            return newParam;
        }

        //Clone into method
        public void CloneInto(AxMatParameter param)
        {
            // Copies onto an existing object and leaves the target's own Type and DefaultName
            // untouched. Null labels on this side become empty strings on the target.
            param.Name = this.Name == null ? "" : string.Copy(this.Name);
            param.Nickname = this.Nickname == null ? "" : string.Copy(this.Nickname);
            param.Description = this.Description == null ? "" : string.Copy(this.Description);
            param.BoolValue = this.BoolValue;
            param.DoubleValue = this.DoubleValue;
            param.TimberType = this.TimberType;
            param.Index = this.Index;
            param.GHParamAccess = this.GHParamAccess;
            param.IsOptional = this.IsOptional;
        }
    }

    //AxMatParameter Children Classes


    public class AxMatParameter_alpha_cc : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_alpha_cc()
        {
            _type = typeof(double);
            _defaultName = MatParam.alpha_cc;

            Name = "Alpha_cc";
            Nickname = "Alpha_cc";
            Description = "Compressive strength reduction factor [-], concrete design parameter. Not used in Swiss SIA26x standard.";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_alpha_cc();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Alfacc is read only for concrete. A steel or timber material yields 0.0, and that
            // 0.0 is also written into DoubleValue.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtConcrete) ? axMat.Alfacc : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            // The trailing newline lets the strings of several parameters be concatenated one per
            // line.
            string x = string.Format("{0}: {1} 1/°C \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_f_ck : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_ck()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_ck;

            Name = "f_ck";
            Nickname = "f_ck";
            Description = "Characteristic compressive strength [kN/m^2], concrete design parameter.";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_ck();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // For a concrete material, Fck is returned as stored. For any other MaterialType the
            // result is 0.0, so a zero cannot tell "not concrete" apart from a stored zero.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtConcrete) ? axMat.Fck : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            // Example: a DoubleValue of 30000 prints as "f_ck: 30000 kN/m^2" followed by a
            // newline.
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_fit : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_fit()
        {
            _type = typeof(double);
            _defaultName = MatParam.fit;

            // Equals compares Name, so this parameter matches only others labelled Phi_t, even
            // though its MatParam key is fit.
            Name = "Phi_t";
            Nickname = "Phi_t";
            Description = "Creep factor of concrete material [-].";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_fit();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Concrete-only, like alpha_cc and f_ck; any other material gives 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtConcrete) ? axMat.Fit : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_k_cr : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_k_cr()
        {
            _type = typeof(double);
            _defaultName = MatParam.k_cr;

            Name = "k_cr";
            Nickname = "k_cr";
            Description = "Crack factor for shear resistance [-].";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_k_cr();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Timber-only: kcr is read when MaterialType is mtTimber, and concrete and steel give
            // 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtTimber) ? axMat.kcr : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_f_rk : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_rk()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_rk;

            Name = "f_rk";
            Nickname = "f_rk";
            Description = "Rolling shear strength [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_rk();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // frk is taken only from timber materials; all other types store and return 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtTimber) ? axMat.frk : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_f_y40 : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_y40()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_y40;

            Name = "f_y40";
            Nickname = "f_y40";
            Description = "Yield strength [kN/m^2] if thickness is between 40 and 100 mm, steel design parameter.";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_y40();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Steel-only: Fy40 is read for mtSteel, and any other material type gives 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtSteel) ? axMat.Fy40 : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_f_y : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_y()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_y;

            Name = "f_y";
            Nickname = "f_y";
            Description = "Yield strength [kN/m^2], steel design parameter.";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_y();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Steel-only, like f_y40; concrete and timber materials give 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtSteel) ? axMat.Fy : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_f_u40 : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_u40()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_u40;

            Name = "f_u40";
            Nickname = "f_u40";
            Description = "Ultimate strength [kN/m^2] if thickness is between 40 and 100 mm, steel design parameter.";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_u40();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Fu40 is copied only when the material is steel; otherwise DoubleValue becomes 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtSteel) ? axMat.Fu40 : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }
    public class AxMatParameter_f_u : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_u()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_u;

            Name = "f_u";
            Nickname = "f_u";
            Description = "Ultimate strength [kN/m^2], steel design parameter.";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_u();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Steel-only; non-steel materials give 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtSteel) ? axMat.Fu : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_gamma_C : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_gamma_C()
        {
            _type = typeof(double);
            _defaultName = MatParam.gamma_c;

            Name = "Gamma_C";
            Nickname = "Gamma_C";
            Description = "Partial factor of the concrete material [-].";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_gamma_C();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // GammaC is read for concrete only; steel and timber give 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtConcrete) ? axMat.GammaC : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            // Printed without a unit, like the other factors that have no dimension.
            string x = string.Format("{0}: {1} \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_g_Rmean_g_mean_ratio : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_g_Rmean_g_mean_ratio()
        {
            _type = typeof(double);
            _defaultName = MatParam.grmean_gmeanRatio;

            // The comma and slash are part of the label itself; the Nickname is the shorter form
            // shown on the parameter.
            Name = "G_R,mean/G_mean";
            Nickname = "G_R,m/G_m";
            Description = "Partial factor of timber materials [-].";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_g_Rmean_g_mean_ratio();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Timber-only; all other material types give 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtTimber) ? axMat.GrmeanGmeanRatio : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_timberType : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_timberType()
        {
            _type = typeof(ETimberType); //ETimberType <-- enum defined in AxisVM
            _defaultName = MatParam.timberType;
            Name = "TimberType";
            Nickname = "Type";
            Description = "Type of timber (hard or soft wood, CLT, GLULAM, LVL etc.).";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_timberType();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Sets TimberType rather than DoubleValue, and does so without checking MaterialType,
            // so a non-timber material still copies whatever TimberType it carries. The return
            // value is the enum's integer value widened to double.
            TimberType = axMat.TimberType;
            return (int)this.TimberType; //Technically it is converted, but should be ok
        }

        public override string ToString()
        {
            // Prints the enum name with its prefix removed by CamelCaseStringTools, rather than
            // the number that GetValueFromDatabase returns.
            string x = Name + ": " + CamelCaseStringTools.GetWordWithoutPrefix(TimberType) + " \n";
            return x;
        }
    }

    public class AxMatParameter_f_vkz : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_vkz()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_vkz;

            Name = "f_vkz";
            Nickname = "f_vkz";
            Description = "Characteristic shear strength (z) [kN/m^2], for LVL materials.";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_vkz();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // fvkz is read for timber only; other material types give 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtTimber) ? axMat.fvkz : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_f_vky : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_vky()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_vky;
            Name = "f_vky";
            Nickname = "f_vky";
            Description = "Characteristic shear strength (y) [kN/m^2], for LVL materials.";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_vky();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Timber-only, the y-direction counterpart of f_vkz.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtTimber) ? axMat.fvky : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }
    public class AxMatParameter_f_vk : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_vk()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_vk;

            Name = "f_vk";
            Nickname = "f_vk";
            Description = "Characteristic shear strength [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_vk();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // This reads the fvkz field, where f_vk is kept; fvky is set only for buildup timber.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtTimber) ? axMat.fvkz : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }
    public class AxMatParameter_f_c90kz : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_c90kz()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_c90kz;

            Name = "f_c90kz";
            Nickname = "f_c90kz";
            Description = "Characteristic compression strength perpendicular to grain (z) [kN/m^2], for LVL materials.";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_c90kz();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // fc90kz is read for timber only; other material types give 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtTimber) ? axMat.fc90kz : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }
    public class AxMatParameter_f_c90ky : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_c90ky()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_c90ky;

            Name = "f_c90ky";
            Nickname = "f_c90ky";
            Description = "Characteristic compression strength perpendicular to grain (y) [kN/m^2], for LVL materials.";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_c90ky();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Timber-only, the y-direction counterpart of f_c90kz.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtTimber) ? axMat.fc90ky : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_f_c90k : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_c90k()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_c90k;

            Name = "f_c90k";
            Nickname = "f_c90k";
            Description = "Characteristic compression strength perpendicular to grain [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_c90k();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            DoubleValue = (axMat.MaterialType == EMaterialType.mtTimber) ? axMat.fc90ky : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }
    public class AxMatParameter_f_c0k : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_c0k()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_c0k;

            Name = "f_c0k";
            Nickname = "f_c0k";
            Description = "Characteristic compression strength parallel to grain [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_c0k();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // fc0k is copied only from timber materials; other types give 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtTimber) ? axMat.fc0k : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }

    public class AxMatParameter_f_t90k : AxMatParameter
    {
        //Default Constructor
        public AxMatParameter_f_t90k()
        {
            _type = typeof(double);
            _defaultName = MatParam.f_t90k;

            Name = "f_t90k";
            Nickname = "f_t90k";
            Description = "Characteristic tensile strength perpendicular to grain [kN/m^2].";
        }

        protected override AxMatParameter CreateNewInstance() => new AxMatParameter_f_t90k();

        public override double GetValueFromDatabase(AxisVMMaterial axMat)
        {
            // Timber-only; concrete and steel give 0.0.
            DoubleValue = (axMat.MaterialType == EMaterialType.mtTimber) ? axMat.ft90k : 0.0;
            return this.DoubleValue;
        }

        public override string ToString()
        {
            string x = string.Format("{0}: {1} kN/m^2 \n", Name, this.DoubleValue);
            return x;
        }
    }

}
