/*
 * Runs a seismic analysis as a sequence of sub-analyses: a vibration analysis, then seismic
 * storeys and seismic loads built from its results, then a linear static analysis. RunAnalysis
 * drives that order and gathers the errors of each sub-settings object into its own error list. It
 * stops after the vibration step when no vibration result cases exist. RCSettingsMatch compares an
 * AxisVM result case against every seismic setting and keeps a match count for each one.
 */
using AxisVM;
using System;
using System.Collections.Generic;
using System.Linq;


namespace GrassHopperToAxisVM
{
    using static GrassHopperToAxisVM.Structs;

    public class AxSeismicAssy : Structs.AxAnalysisSettings
    {
        public AxVibrationSettings vibrationSettings;
        public AxLinsST_Settings linST_Settings;
        public List<Structs.AxSeismicStorey> seismicStoreys = new List<Structs.AxSeismicStorey>();
        public List<AxSeismicSettings> seismicSettings = new List<AxSeismicSettings>();

        /// <summary>
        /// Not read or written by any method here.
        /// </summary>
        public List<bool> storeysMatchAxModel = new List<bool>();
        /// <summary>
        /// One counter per entry of seismicSettings, raised by one on a match and lowered by one
        /// otherwise; RCSettingsMatch indexes it in step with seismicSettings, so it must have at
        /// least as many entries.
        /// </summary>
        public List<int> settingMatchAxModel = new List<int>();
        // CONSTRUCTOR
        public AxSeismicAssy() : base()
        {
            // declare type
            _type = GHAxAnalysisType.seismicAssy;

            // declare active AXISVM tab
            _mainFormTab = EMainFormTab.SA_MST_FORM_TAB;
        }

        // METHODS
        public override Structs.AxAnalysisSettings New()
        {
            return new AxSeismicAssy();
        }
        public override Structs.AxAnalysisSettings Clone()
        {
            List<Structs.AxSeismicStorey> newSeismicStoreyList = seismicStoreys.Select(t => t.Clone()).ToList();
            List<AxSeismicSettings> newSeismicSettingList = seismicSettings.Select(t => (AxSeismicSettings)t.Clone()).ToList();

            // The two match lists are not carried over, so a clone starts with them empty.
            return new AxSeismicAssy()
            {
                vibrationSettings = vibrationSettings == null ? null : (AxVibrationSettings)vibrationSettings.Clone(),
                seismicStoreys = newSeismicStoreyList,
                seismicSettings = newSeismicSettingList,
                linST_Settings = linST_Settings == null ? null : (AxLinsST_Settings)linST_Settings.Clone()
            };
        }
        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            bool isEqual = base.Equals(obj);

            AxSeismicAssy tmp = (AxSeismicAssy)obj;
            isEqual = isEqual && ((vibrationSettings != null && tmp.vibrationSettings != null && vibrationSettings.Equals(tmp.vibrationSettings)) || (vibrationSettings == null && tmp.vibrationSettings == null));
            isEqual = isEqual && ((seismicStoreys != null && tmp.seismicStoreys != null && seismicStoreys.SequenceEqual(tmp.seismicStoreys)) || (seismicStoreys == null && tmp.seismicStoreys == null));
            isEqual = isEqual && ((seismicSettings != null && tmp.seismicSettings != null && seismicSettings.SequenceEqual(tmp.seismicSettings)) || (seismicSettings == null && tmp.seismicSettings == null));
            isEqual = isEqual && ((linST_Settings != null && tmp.linST_Settings != null && linST_Settings.Equals(tmp.linST_Settings)) || (linST_Settings == null && tmp.linST_Settings == null));
            return isEqual;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Without seismicLinST the type follows the vibration settings (first- or second-order
        /// vibration); with it, the linear static step is used.
        /// </summary>
        public override Structs.ENUM_AnalysisType GetAnalysisType(bool seismicLinST = true)
        {
            if (!seismicLinST)
            {
                // When the linear static flag is false, vibrationSettings must be set, and its
                // second-order flag decides both the returned type and the linearity flag.
                _isLinearAnalysis = !this.vibrationSettings.secondOrder;
                return new Structs.ENUM_AnalysisType(_isLinearAnalysis ? EAnalysisType.EAT_Vibration : EAnalysisType.VIBRATION_2ND_ORDER);
            }
            else
            {
                _isLinearAnalysis = true;
                return new Structs.ENUM_AnalysisType(EAnalysisType.EAT_LinearStatic);
            }
        }

        // DEPRECATED
        public override void SetUpLoads(IAxisVMModel axModel)
        {
        }
        public override void SetUpLoadCases(IAxisVMModel axModel)
        {
        }

        //SETUP FROM RECORD
        public override bool RCSettingsMatch(IAxisVMModel axModel, int rcID, int lcID = 0)
        {
            // Result cases need a positive load case ID; anything else is reported as no match.
            if (lcID <= 0) return false;

            bool match = true;
            AxisVMLoadCases axLCs = axModel.LoadCases;
            int groupID = axLCs.get_SeismicGroupID(lcID);

            // Only load cases that belong to a seismic group are checked; other load cases are
            // accepted as a match.
            if (groupID > 0)
            {
                for (int i = 0; i < this.seismicSettings.Count; i++)
                {
                    //tab: seismic
                    match = this.seismicSettings[i].RCSettingsMatch(axModel, rcID, lcID);
                    if (!match) this.settingMatchAxModel[i]--;
                    else this.settingMatchAxModel[i] += 1;
                }
            }
            else
            {
                match = true;
            }

            return match;

        }


        // RUN ANALYSIS
        public override void RunAnalysis(IAxisVMApplication axApp, string filePath)
        {
            // clear local error bin
            _errorList.Clear();

            //Access model
            IAxisVMModel axModel = axApp.Models[1];

            //Vibration
            axApp.MainFormTab = vibrationSettings.MainFormTab;
            vibrationSettings.RunAnalysis(axApp, filePath);
            _errorList.AddRange(vibrationSettings.ErrorList);
            // With no vibration result cases the storeys and seismic loads are not built and the
            // linear static step is skipped as well.
            if (vibrationSettings.GetResultCaseCount(axModel) == 0)
            {
                AddError(null, "Seismic analysis", String.Format("Vibration results are not available, therefore the seismic storeys, load cases and load groups have not been created."), "");
                
            }
            else
            {
                //switch to Seismic
                axApp.MainFormTab = EMainFormTab.MFT_LOAD;

                //AxSeismicStoreys            
                AxisVMSeismicStoreys axSeismicStoreys = axModel.SeismicStoreys;
                // Existing storeys are cleared first so that only the storeys defined here remain;
                // a negative code is mapped to an error name.
                int result = axSeismicStoreys.Clear();
                if (result < 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(result), "Seismic Storey", "Deletion of seismic storeys has failed.", "");
                
                foreach (Structs.AxSeismicStorey ss in this.seismicStoreys)
                {
                    // A non-positive return is an error code for the storey that was not created.
                    int success = ss.Create(axSeismicStoreys);
                    if (success <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<ESeismicStoreysError>(success), "Seismic Storey", "Seismic storey has not been created.", "");
                    }
                    else if (axSeismicStoreys.HasEmptyStorey == ELongBoolean.lbTrue) 
                    {
                        // Empty storeys are removed right after a storey is created, and a note
                        // names the storey that was just added.
                        int delendSucc = axSeismicStoreys.DeleteEmptyStoreys();
                        if(delendSucc > 0) 
                            AddError(null, "Seismic Storey", "Note: seismic storey called '" 
                                + ss.name + "' was empty and it has been deleted from the model.", "");
                    }
                }
                //AxSeismicSettings
                if (this.seismicSettings.Count > 0) this.seismicSettings[0].DeleteSeismicLoadCasesAndGroups(axModel);//has to be here, otherwise it crashes
                for (int i = 0; i < this.seismicSettings.Count; i++)
                {
                    // A setting whose load case or combination is not in the vibration selection
                    // is only warned about; its loads are still set up below.
                    if(this.seismicSettings[i].loadCase != null)
                        if (this.vibrationSettings.loadCaseList.Exists(x => x.axisUID == this.seismicSettings[i].loadCase.axisUID) == false)
                            AddError(null, "Seismic Loads", "Vibration results may not exist for the selected load case called '" + this.seismicSettings[i].loadCase.lcName + "'.", "");

                    if (this.seismicSettings[i].loadCombination != null)
                        if (this.vibrationSettings.loadCombList.Exists(x => x.axisUID == this.seismicSettings[i].loadCombination.axisUID) == false)
                            AddError(null, "Seismic Loads", "Vibration results may not exist for the selected load combination called '" + this.seismicSettings[i].loadCombination.nameID + "'.", "");

                    // Passes the vibration second-order flag so the seismic loads follow the same
                    // vibration analysis order.
                    this.seismicSettings[i].SetUpLoadCasesAndLoads(axModel, this.vibrationSettings.secondOrder, filePath);
                    _errorList.AddRange(this.seismicSettings[i].ErrorList);
                }

                // switch back to main form tab
                axApp.MainFormTab = this.MainFormTab;

                //Linear Static Analysis
                linST_Settings.RunAnalysis(axApp, filePath);
                _errorList.AddRange(linST_Settings.ErrorList);
            }
        }
    }
}
