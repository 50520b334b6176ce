/*
 * Abstract description of one cross-section input: its Grasshopper name, nickname, description,
 * access and optionality, plus a default value held in one of several typed slots. The Type
 * property selects the slot. SetupIGHParam and SetupIGHGoo map Type to a matching Grasshopper
 * parameter and goo carrying that default. Bool, double, ECrossSectionProcess and Material are
 * matched explicitly, and any other Type, null included, falls to the cross-section branch.
 * Subclasses supply CreateNewInstance, which Clone calls before copying the shared fields, and
 * GetValueFromDatabase, which returns a number for an AxisVM cross section.
 */
using System;
using System.ComponentModel;
using GrassHopperToAxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using AxisVM;
using static GrassHopperToAxisVM.Structs;
using Rhino.UI;
using static Grasshopper.Kernel.GH_InstanceDescription;


namespace GrassHopperToAxisVM
{
    public abstract class CSParameter
    {
        /// <summary>
        /// Chooses which value slot and which Grasshopper parameter type apply. The base
        /// constructor leaves it null, and a null Type takes the cross-section branch in both Setup
        /// methods.
        /// </summary>
        protected Type _type;
        protected CSParam _defaultName;

        public Type Type { get => _type; }

        public CSParam DefaultName { get => _defaultName; }
        public string Name { get; set; }
        public string Nickname { get; set; }
        public string Description { get; set; }
        public bool IsOptional { get; set; }
        /// <summary>
        /// Starts at -1 and is also returned as the hash code.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Only the slot matching Type is used by the Setup methods; the others keep their
        /// defaults.
        /// </summary>
        public bool BoolValue { get; set; }
        public double DoubleValue { get; set; }
        public ECrossSectionProcess CSProcessValue { get; set; }
        public Structs.Material MaterialValue { get; set; }
        public int MaterialIndex { get; set; }
        public Structs.CrossSection CSValue { get; set; }
        public int CSIndex { get; set; }

        protected CSParameter()
        {
            this._type = null;
            this._defaultName = CSParam.all;
            this.Name = "";
            this.Nickname = "";
            this.Description = "";
            this.IsOptional = false;
            this.Index = -1;
            this.BoolValue = false;
            this.DoubleValue = 0;
            this.CSProcessValue = Structs.ENUM_CrossSectionProcess.Default.t;
            this.MaterialValue = null;
            this.MaterialIndex = 0;
            this.CSValue = null;
            this.CSIndex = 0;
            // Defaults to single-item access; list or tree access has to be assigned afterwards.
            this.GHParamAccess = GH_ParamAccess.item;
        }

        public GH_ParamAccess GHParamAccess { get; set; }

        public virtual IGH_Param SetupIGHParam()
        {
            IGH_Param result;

            if (this.Type == typeof(bool))
            {
                result = new Param_Boolean();
            }
            else if (this.Type == typeof(double))
            {
                result = new Param_Number();
            }
            else if (this.Type == typeof(ECrossSectionProcess))
            {
                // This parameter is built with the current CSProcessValue passed to its
                // constructor, whereas the other branches use parameterless constructors.
                result = new ENUM_CrossSectionProcessParameter(this.CSProcessValue);
            }
            else if (this.Type == typeof(Structs.Material))
            {
                result = new MaterialParameter();
            }
            else // cross section
            {
                result = new CrossSectionParameter();
            }


            // Every branch ends with the same descriptive fields, optionality and access copied
            // onto the new parameter.
            result.Name = this.Name;
            result.NickName = this.Nickname;
            result.Description = this.Description;
            result.Optional = this.IsOptional;
            result.Access = this.GHParamAccess;

            return result;
        }

        public virtual IGH_Goo SetupIGHGoo()
        {
            IGH_Goo result;

            // The branch order must stay the same as in SetupIGHParam, so the goo type matches the
            // parameter type built for the same Type.
            if (this.Type == typeof(bool))
            {
                result = new GH_Boolean(this.BoolValue);
            }
            else if (this.Type == typeof(double))
            {
                result = new GH_Number(this.DoubleValue);
            }
            else if (this.Type == typeof(ECrossSectionProcess))
            {
                result = new ENUM_CrossSectionProcess(this.CSProcessValue);
            }
            else if (this.Type == typeof(Structs.Material))
            {
                result = new Material();
                ((Material) result).Value = this.MaterialValue.Clone();
            }
            else  //cross section
            {
                result = new CrossSection();
                ((CrossSection) result).Value = this.CSValue.Clone();
            }
            return result;
        }

        public override string ToString() => this.Name;

        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }

            // Doubles match within plus or minus 0.0001, so 1.00005 equals 1.0 but 1.0002 does
            // not. Material and cross-section values match when both are null, or when both are
            // set and Equals holds. Index, MaterialIndex, CSIndex, IsOptional and GHParamAccess
            // are not compared.
            double e = 0.0001;
            CSParameter other = (CSParameter)obj;
            return this.Type.Equals(other.Type) &&
                   this.DefaultName.Equals(other.DefaultName) &&
                   this.Name.Equals(other.Name) &&
                   this.Nickname.Equals(other.Nickname) &&
                   this.Description.Equals(other.Description) &&
                   this.BoolValue == other.BoolValue &&
                   (
                    this.DoubleValue <= (other.DoubleValue + e) &&
                    this.DoubleValue >= (other.DoubleValue - e)
                   ) &&
                   (
                    (this.MaterialValue == null && other.MaterialValue == null) ||
                    ((this.MaterialValue != null && other.MaterialValue != null) && (this.MaterialValue.Equals(other.MaterialValue)))
                   ) &&
                   (
                    (this.CSValue == null && other.CSValue == null) ||
                    ((this.CSValue != null && other.CSValue != null) && (this.CSValue.Equals(other.CSValue)))
                   ) &&
                   this.CSProcessValue.Equals(other.CSProcessValue);
        }

        public override int GetHashCode() => Index;

        /// <summary>
        /// Clone copies neither _type nor _defaultName, so the returned object keeps whatever
        /// values this factory gives it.
        /// </summary>
        protected abstract CSParameter CreateNewInstance();
        /// <summary>
        /// Each subclass defines which number is read from axCS.
        /// </summary>
        public abstract double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS);

        public CSParameter Clone()
        {
            CSParameter result = this.CreateNewInstance();

            // string.Copy gives the clone its own string instances; the strings are immutable
            // either way.
            result.Name = string.Copy(this.Name);
            result.Nickname = string.Copy(this.Nickname);
            result.Description = string.Copy(this.Description);
            result.BoolValue = this.BoolValue;
            result.DoubleValue = this.DoubleValue;
            result.CSProcessValue = this.CSProcessValue;
            // The null-conditional keeps a null Material or cross section null in the clone rather
            // than throwing.
            result.MaterialValue = this.MaterialValue?.Clone();
            result.MaterialIndex = this.MaterialIndex;
            result.CSValue = this.CSValue?.Clone();
            result.CSIndex = this.CSIndex;
            result.Index = this.Index;
            result.GHParamAccess = this.GHParamAccess;
            result.IsOptional = this.IsOptional;

            return result;
        }

        /// <summary>
        /// Writes the same fields as Clone into an existing object. The target's own Type and
        /// DefaultName stay as they were.
        /// </summary>
        public void CloneInto(CSParameter param)
        {
            param.Name = string.Copy(this.Name);
            param.Nickname = string.Copy(this.Nickname);
            param.Description = string.Copy(this.Description);
            param.BoolValue = this.BoolValue;
            param.DoubleValue = this.DoubleValue;
            param.CSProcessValue = this.CSProcessValue;
            param.MaterialValue = this.MaterialValue?.Clone();
            param.MaterialIndex = this.MaterialIndex;
            param.CSValue = this.CSValue?.Clone();
            param.CSIndex = this.CSIndex;
            param.Index = this.Index;
            param.GHParamAccess = this.GHParamAccess;
            param.IsOptional = this.IsOptional;
        }
    }
}
