/*
 * Abstract base for a parametric cross-section. Each subclass picks an AxisVM shape in its
 * constructor and registers its CSParameter objects, and the registration order fixes the
 * component input each one takes. UpdateInputParams rebuilds the owning component's inputs from
 * that list and can carry wires over from the old inputs. GetValue turns any registered parameter
 * into a double, which subclasses pass to AxisVM in DrawParametricsCS or ReplaceParametricCS.
 * Clone relies on CreateNewInstance building a fresh object with the same parameter layout, then
 * copies values across by position.
 */
using AxisVM;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Parametric Cross-section - containing all its parameters (name, value) and settings
    /// </summary>
    public abstract class ParametricCS
    {
        #region Properties / Fields

        /// <summary>
        /// Kept in registration order; a parameter's position plus one is its input slot on the
        /// component.
        /// </summary>
        private readonly List<CSParameter> _csParameterList;
        public List<CSParameter> CSParameterList => _csParameterList;

        private readonly ECrossSectionShapeEx _shape;
        public ECrossSectionShapeEx Shape => _shape;

        public abstract Bitmap Sketch { get; }

        private readonly bool _isComposite;
        public bool IsComposite => _isComposite;

        #endregion Properties / Fields

        #region Constructor

        // Constructor for children purpose
        protected ParametricCS()
        {
            _csParameterList = new List<CSParameter>();
            _shape = default(ECrossSectionShapeEx);
            _isComposite = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the list exists before a subclass
        /// registers anything.
        /// </summary>
        protected ParametricCS(ECrossSectionShapeEx shape) : this()
        {
            _shape = shape;
            // Only these five shapes set IsComposite; every other shape, ICST_2I included, stays
            // false.
            if ((shape == ECrossSectionShapeEx.COMPOSITE_2IX) ||
                (shape == ECrossSectionShapeEx.COMPOSITE_BOX) ||
                (shape == ECrossSectionShapeEx.COMPOSITE_ROUND) ||
                (shape == ECrossSectionShapeEx.COMPOSITE_PIPE) ||
                (shape == ECrossSectionShapeEx.COMPOSITE_QUAD))
            {
                _isComposite = true;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Must return the same subclass with the same parameters in the same order, because Clone
        /// copies values by list position.
        /// </summary>
        public abstract ParametricCS CreateNewInstance();

        // Register a new parameter
        public void RegisterCSParameter(CSParameter param)
        {
            // A null parameter is ignored and takes no slot.
            if (param != null)
            {
                _csParameterList.Add(param);
                // Index is 1-based: the first parameter gets 1, the second 2. This matches the
                // input slots after slot 0, which holds the type selector.
                param.Index = _csParameterList.Count;
            }
        }

        // remove all gh_param, then fill the component parameters with cs param
        public void UpdateInputParams(GH_Component owner)
        {

            // save the sources of the inputs
            int nbComponentParameter = owner.Params.Input.Count;
            // Sources of inputs 1 and up are collected flat, and sourcesCountList records how many
            // belong to each input so they can be split again later.
            List<IGH_Param> sourcesList = new List<IGH_Param>();
            List<int> sourcesCountList = new List<int>();
            // Throws InvalidCastException unless owner is a GH_CS_Parametric; keepSources,
            // useFullNames and csProcessEnumValue live on that type.
            GH_CS_Parametric instance = (GH_CS_Parametric)owner;

            // Runs downward so that unregistering an input does not shift the slots still to
            // visit; slot 0 is never removed.
            for (int i = nbComponentParameter - 1; i >= 1; i--)
            {
                // take all the parameters from number 1 
                // (all but the ParametricCS parameter located at index 0, because we don't want to delete it)
                sourcesList.AddRange(owner.Params.Input[i].Sources);
                sourcesCountList.Add(owner.Params.Input[i].SourceCount);

                owner.Params.UnregisterInputParameter(owner.Params.Input[i]);
            }
            // sources are place in the same order as their parameter
            sourcesCountList.Reverse(); // but sources are stored in reverse orders
            // Example: inputs 1 and 2 with sources [a, b] and [c] are collected as c, a, b with
            // counts [1, 2]. Reversing gives b, a, c with counts [2, 1], so input 1's block comes
            // first again, with its own sources in reverse order.
            sourcesList.Reverse(); // so we reverse them
            owner.Params.OnParametersChanged();
            owner.OnDisplayExpired(true);

            // generate the new gh_params and register them 
            for (int i = 0; i < CSParameterList.Count; i++)
            {
                // Get the cs_param.
                // Setup an IGH_Param base on this parameter(type of the control, nick name, description, etc).
                // Register the IGH_Param to the component at the corresponding index
                // (it generates an input for UI interface (input)
                CSParameter csParam = CSParameterList[i];
                // Builds the Grasshopper input for this parameter; its TypeName is compared below
                // when wires are restored.
                IGH_Param ghParam = csParam.SetupIGHParam();

                GH_CS_Parametric param = owner as GH_CS_Parametric;
                param.useFullNames = Grasshopper.CentralSettings.CanvasFullNames;
                if (Grasshopper.CentralSettings.CanvasFullNames)
                {
                    // With canvas full names on, Name and NickName are swapped on the new input
                    // only; the CSParameter keeps its names.
                    string tmpName = ghParam.Name;
                    ghParam.Name = ghParam.NickName;
                    ghParam.NickName = tmpName;
                }

                if(csParam.Type == typeof(ECrossSectionProcess))
                {
                    param.csProcessEnumValue = (int)csParam.CSProcessValue;
                }

                // Inserted at the parameter's own 1-based Index, so inputs follow registration
                // order after slot 0.
                owner.Params.RegisterInputParam(ghParam, csParam.Index);
                owner.Params.Input[csParam.Index].Optional = csParam.IsOptional;
            }

            if(instance.keepSources)
            {
                if (sourcesCountList.Count > 0) 
                {
                    // Wires come back only for as many parameters as both lists cover; for
                    // example, 4 old inputs and 3 new parameters restore wires for the first 3.
                    int nbSource = (sourcesCountList.Count < CSParameterList.Count) ? sourcesCountList.Count : CSParameterList.Count;

                    for (int indexParam = 0, indexSource = 0; indexParam < nbSource; indexParam++)
                    {
                        // for each of the newly created param (after the typeselector)
                        // assign its sources
                        for (int indexCounter = indexSource + sourcesCountList[indexParam], indexSourceList = indexSource; indexSourceList < indexCounter; indexSourceList++)
                        {
                            // check if the source has an adapted type
                            if (owner.Params.Input[CSParameterList[indexParam].Index].TypeName == sourcesList[indexSourceList].TypeName)
                                owner.Params.Input[CSParameterList[indexParam].Index].AddSource(sourcesList[indexSourceList]);
                            // Example: counts [2, 1] send sourcesList[0] and [1] to the first new
                            // input and sourcesList[2] to the second. A source whose TypeName
                            // differs is skipped, but it still advances the offset.
                            indexSource++;
                        }
                    }
                }
            }

            owner.Params.OnParametersChanged();
            owner.OnDisplayExpired(true);

        }

        // return the value of a specified param depending on type
        public double GetValue(CSParam paramName)
        {
            // Matches DefaultName, not Name. The parameter must be registered, because Find
            // returns null otherwise and reading Type would then throw.
            CSParameter tmpParam = CSParameterList.Find(x => x.DefaultName == paramName);

            // Every type becomes a double: doubles as they are, the process enum as its integer,
            // booleans as 1 or 0, materials and cross-sections as their index. Any other type
            // gives -1.
            if (tmpParam.Type == typeof(double)) return tmpParam.DoubleValue;
            else if (tmpParam.Type == typeof(ECrossSectionProcess)) return (int)tmpParam.CSProcessValue;
            else if (tmpParam.Type == typeof(bool)) return tmpParam.BoolValue ? 1 : 0;
            else if (tmpParam.Type == typeof(Structs.Material)) return tmpParam.MaterialIndex;
            else if (tmpParam.Type == typeof(Structs.CrossSection)) return tmpParam.CSIndex;
            else return -1;
        }
        /// <summary>
        /// True only when the runtime types match exactly, the shapes match and the parameter lists
        /// are equal element by element under CSParameter's Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                ParametricCS param = (ParametricCS)obj;
                return Shape.Equals(param.Shape) &&
                    CSParameterList.SequenceEqual(param.CSParameterList);

            }
        }

        /// <summary>
        /// Uses the shape alone, which stays consistent with Equals because equal objects share a
        /// shape.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)Shape;
        }

        /// <summary>
        /// The loop runs over the new instance's count and indexes this list at the same positions,
        /// so both lists must have the same length and order.
        /// </summary>
        public ParametricCS Clone()
        {
            // creat new instance
            ParametricCS param = CreateNewInstance();
            // copy the values of parameters
            for (int i = 0; i < param.CSParameterList.Count; i++)
            {
                CSParameterList[i].CloneInto(param.CSParameterList[i]);
            }
            return param;
        }

        public override string ToString()
        {
            // to help debugging with VM in visual studio
            StringBuilder str = new StringBuilder();
            str.Append("Shape: ").Append(Shape.GetWordWithoutPrefix()).Append(" \n");
            if (CSParameterList.Count > 0)
            {
                for (int i = 0; i < CSParameterList.Count; i++)
                {
                    CSParameter csParam = CSParameterList[i];
                    // A label is written for booleans, processes, parameters holding a material or
                    // cross-section, and any parameter that is required or has a nonzero
                    // DoubleValue.
                    if ((csParam.Type == typeof(bool))
                        || (csParam.Type == typeof(ECrossSectionProcess))
                        || csParam.MaterialValue != null
                        || csParam.CSValue != null
                        || (!csParam.IsOptional || (csParam.DoubleValue != 0)))
                    {
                        str.Append(csParam.Name).Append(": ");
                    }
                    // Doubles print in metres. An optional double left at 0 prints no value, and
                    // if it also holds no material or cross-section, no label either.
                    if ((csParam.Type == typeof(double)) && ((!csParam.IsOptional) || (csParam.DoubleValue != 0)))
                        str.Append(csParam.DoubleValue).Append(" m \n");
                    else if (csParam.Type == typeof(bool))
                        str.Append(csParam.BoolValue).Append(" \n");
                    else if (csParam.Type == typeof(ECrossSectionProcess))
                        str.Append(csParam.CSProcessValue.GetWordWithoutPrefix()).Append(" \n");
                    else if ((csParam.Type == typeof(Structs.Material)) && (csParam.MaterialValue != null))
                        str.Append(csParam.MaterialValue.ToString()).Append("\n");
                    else if ((csParam.Type == typeof(Structs.CrossSection)) && (csParam.CSValue != null))
                        str.Append(csParam.CSValue.csName.ToString()).Append("\n");
                }
            }
            return str.ToString();
        }

        /// <summary>
        /// Subclasses send the current values to AxisVM and return the index AxisVM gives the new
        /// cross-section.
        /// </summary>
        public abstract int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name);
        /// <summary>
        /// Overwrites the cross-section at index with the current values; the composite subclasses
        /// return 0 without calling AxisVM.
        /// </summary>
        public abstract int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name);

        #endregion
    }
}
