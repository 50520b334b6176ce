/*
 * Base for one material type's property set: each subclass registers its AxMatParameter objects in
 * its constructor, and that order fixes each Index. UpdateInputParams turns the list into inputs
 * of a GH_Mat_Custom component after its fixed inputs. GetValue reads values back by MatParam key
 * for the subclasses' AddAxMatWithProperties, and Clone, Equals and ToString all walk the same
 * list.
 */
using System;
using System.Collections.Generic;
using AxisVM;
using Grasshopper.Kernel;
using System.Linq;
using System.Text;
using Grasshopper;

namespace GrassHopperToAxisVM
{
    public abstract class AxMatProps
    {
        private readonly EMaterialType _matType;
        private readonly List<AxMatParameter> _matParameterList;


        public List<AxMatParameter> MatParameterList
        {
            get
            {
                return _matParameterList;
            }
        }

        public EMaterialType MatType
        {
            get
            {
                return _matType;
            }
        }
        private string _matDesignName = "";

        public string MatDesignName
        {
            get { return _matDesignName; }
            set { _matDesignName = value; }
        }



        public abstract AxMatProps CreateNewInstance(string matDesignName = "");

        public abstract int AddAxMatWithProperties(AxisVM.IAxisVMMaterials axMaterials, string designCode, string name);

        /// <summary>
        /// Sets up an empty list and timber as the default type; the typed constructor chains here
        /// and then overwrites the type.
        /// </summary>
        protected AxMatProps()
        {
            _matParameterList = new List<AxMatParameter>();
            _matType = EMaterialType.mtTimber;
        }

        protected AxMatProps(EMaterialType matType)
            : this()
        {
            _matType = matType;
        }

        public void RegisterMatParameter(AxMatParameter param)
        {
            if (param != null)
            {
                _matParameterList.Add(param);
                // Index is the position at registration, so the fifth registered parameter gets 4;
                // a null argument adds nothing.
                param.Index = _matParameterList.Count - 1;
            }
        }

        /// <summary>
        /// Replaces every input from fixInputCount on with one input per parameter and, when
        /// keepSources is set, rewires the old sources by position. The owner is cast straight to
        /// GH_Mat_Custom.
        /// </summary>
        public void UpdateInputParams(AxGH_Component owner)
        {
            int inputCount = owner.Params.Input.Count;

            List<IGH_Param> sources = new List<IGH_Param>();
            List<int> sourceCount = new List<int>();

            GH_Mat_Custom matComp = ((GH_Mat_Custom)owner);

            int fixNum = matComp.fixInputCount;
            // Goes from the last input down, so each removal leaves the indices still to be
            // visited unchanged.
            for (int i = inputCount - 1; i >= fixNum; i--)
            {
                sources.AddRange(owner.Params.Input[i].Sources);
                sourceCount.Add(owner.Params.Input[i].SourceCount);
                owner.Params.UnregisterInputParameter(owner.Params.Input[i]);
            }

            // Both lists were filled last input first. Once reversed, sourceCount[k] is the wire
            // count of the k-th removed input, and its wires form the k-th consecutive slice of
            // sources.
            sourceCount.Reverse();
            sources.Reverse();
            // Re-register parameters.

            owner.Params.OnParametersChanged();
            owner.OnDisplayExpired(true);

            for (int i = 0; i < MatParameterList.Count; i++)
            {
                AxMatParameter matParameter = MatParameterList[i];
                IGH_Param param = matParameter.SetupIGHParam();

                GH_Mat_Custom matCustom = (owner as GH_Mat_Custom);
                matCustom.useFullNames = Grasshopper.CentralSettings.CanvasFullNames;
                // With canvas full names on, Name and NickName swap, so Poisson's ratio becomes
                // the nickname and Nu becomes the name.
                if (Grasshopper.CentralSettings.CanvasFullNames)
                {
                    String tmpName = param.Name;
                    param.Name = param.NickName;
                    param.NickName = tmpName;
                }



                if (matParameter.Type == typeof(EMaterialType))
                    matCustom.matType = CamelCaseStringTools.GetWordWithoutPrefix(matParameter.TimberType);

                // The input slot is Index plus fixNum, so Index 2 after 3 fixed inputs lands at
                // input 5.
                owner.Params.RegisterInputParam(param, (matParameter.Index + fixNum));
                owner.Params.Input[matParameter.Index + fixNum].Optional = matParameter.IsOptional;
            }

            if (matComp.keepSources && sourceCount.Count > 0)
            {
                // Only inputs that both lists cover are rewired; for example, 9 removed inputs
                // against 5 parameters restore only the first 5 groups.
                int minLength = (sourceCount.Count < MatParameterList.Count) ? sourceCount.Count : MatParameterList.Count;

                for (int i = 0, counter = 0; i < minLength; i++)
                {
                    int end = counter + sourceCount[i];
                    for (int j = counter; j < end; j++)
                    {
                        // Timber type inputs and timber type value lists are not reattached, but
                        // counter still advances so later slices stay aligned.
                        if (owner.Params.Input[MatParameterList[i].Index + fixNum].TypeName != "AxTimberType" && !(sources[j] is GH_ENUM_TimberType_ValueList))
                            owner.Params.Input[MatParameterList[i].Index + fixNum].AddSource(sources[j]);
                        counter++;
                    }
                }
            }

            owner.Params.OnParametersChanged();
            owner.InitialFillNecessityList();
            owner.OnDisplayExpired(true);
        }


        /// <summary>
        /// Looks up the parameter by DefaultName and returns doubles as stored, ETimberType as its
        /// enum number, bool as 1 or 0, and -1 for any other type.
        /// </summary>
        public double GetValue(MatParam paramName)
        {
            AxMatParameter param = MatParameterList.Find(x => x.DefaultName == paramName);
            if (param.Type == typeof(double))
                return param.DoubleValue;
            if (param.Type == typeof(ETimberType))
                return ((int)param.TimberType);
            if (param.Type == typeof(bool))
                return param.BoolValue ? 1 : 0;
            return -1;

        }


        /// <summary>
        /// Two sets are equal when they are the same runtime subclass, have equal design names (two
        /// nulls count as equal), share the same MatType, and hold the same parameters in the same
        /// order, each compared by its Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                var matProp = (AxMatProps)obj;
                bool flag = true;

                flag = flag && ((MatDesignName != null && matProp.MatDesignName != null && MatDesignName.Equals(matProp.MatDesignName))
                    || (MatDesignName == null && matProp.MatDesignName == null));
                flag = flag && MatType.Equals(matProp.MatType);
                flag = flag
                   && MatParameterList.Count == matProp.MatParameterList.Count
                   && (MatParameterList.Count == 0 || Enumerable.SequenceEqual(MatParameterList, matProp.MatParameterList));


                return flag;
            }


        }

        public override int GetHashCode()
        {
            // Equal objects share MatType, so equal objects always get equal hashes.
            return (int)MatType;
        }

        public AxMatProps Clone()
        {
            AxMatProps clone = CreateNewInstance(MatDesignName);
            // The fresh instance registered the same parameters in the same order, so copying
            // index by index pairs each parameter with its counterpart.
            for (int i = 0; i < clone.MatParameterList.Count; i++)
            {
                MatParameterList[i].CloneInto(clone.MatParameterList[i]);
            }
            return clone;
        }

        

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Material code: ").Append(MatDesignName).Append("\n");
            sb.Append("Type: ").Append(CamelCaseStringTools.GetWordWithoutPrefix(MatType)).Append(" \n");
            if (MatParameterList.Count > 0)
            {
                for (int i = 0; i < MatParameterList.Count; i++)
                {
                    AxMatParameter param = MatParameterList[i];

                    // bool and ETimberType parameters always print; any other parameter is hidden
                    // only when it is optional and its DoubleValue is exactly 0.
                    if ((param.Type == typeof(bool) || param.Type == typeof(ETimberType)) ||
                        !(param.IsOptional && param.DoubleValue == 0))
                    {
                        sb.Append(param.ToString());
                    }

                }

            }

            return sb.ToString();

        }

        public virtual string ToString(AxisVM.ENationalDesignCode ndc) => ToString();
    }
}
