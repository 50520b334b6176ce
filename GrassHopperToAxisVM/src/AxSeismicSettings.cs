/*
 * Holds the settings for one seismic analysis and writes them into an AxisVM model.
 * SetUpLoadCasesAndLoads creates the standard seismic cases under a prefix and saves the model if
 * it has changes. It then resolves the base load case or combination to an ID, writes the seismic
 * parameters, configures the horizontal and the optional vertical spectrum, and creates the
 * standard seismic loads; each failed step is recorded through AddError and the method carries on.
 * RCSettingsMatch reads the parameters back from the model and compares them with these fields,
 * and GetLCs supplies the base ID, with combination IDs numbered after all load cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static GrassHopperToAxisVM.Structs;
using AxisVM;
using System.Text;
using Rhino;
namespace GrassHopperToAxisVM
{
    public class AxSeismicSettings : Structs.AxAnalysisSettings
    {
        /// <summary>
        /// Starts at -100 and is replaced by the group ID that CreateStandardSeismicCases returns,
        /// or by the model's group ID when RCSettingsMatch succeeds; Equals compares it and
        /// GetHashCode returns it.
        /// </summary>
        public int SeismicGroupID { get; private set; }

        /// <summary>
        /// Passed to CreateStandardSeismicCases as the name prefix, and RCSettingsMatch requires
        /// the name of the run case or combination to contain it.
        /// </summary>
        public string prefix = "EQ";

        /// <summary>
        /// When set, this takes precedence over loadCombination in SetUpLoadCasesAndLoads, GetLCs
        /// and ToString.
        /// </summary>
        public Structs.AxLoadCase loadCase = null;

        /// <summary>
        /// Used only when loadCase is null; its ID is shifted past all load cases, so a combination
        /// at index 2 in a model with 4 load cases becomes ID 6.
        /// </summary>
        public Structs.AxLoadCombination loadCombination = null;

        /// <summary>
        /// Written to RSeismicParams_V153.ksiV and compared with the model value in
        /// RCSettingsMatch.
        /// </summary>
        public double ksiV = 0.0;

        public double qd = 0.0;

        /// <summary>
        /// ToString shows this only when the horizontal spectrum has qFactorDifferent set, although
        /// it is always written to the model and compared.
        /// </summary>
        public double qdy = 0.0;

        /// <summary>
        /// When null, no horizontal spectrum is configured and ToString reports that the default
        /// applies.
        /// </summary>
        public Structs.AxSeismicSpectrum horizontalSpectrum = null;

        /// <summary>
        /// The vertical spectrum is written to the model only when this flag is true and
        /// verticalSpectrum is non-null.
        /// </summary>
        public bool enableVerticalSpectrum = false;

        public Structs.AxSeismicSpectrum verticalSpectrum = null;

        public bool considerTorsion = false;

        /// <summary>
        /// Written to the model and compared in RCSettingsMatch only when considerTorsion is true.
        /// </summary>
        public double eccCoeff = 0.0;

        /// <summary>
        /// The three wrapped enums expose their AxisVM value through the t member, which is what
        /// gets written and compared.
        /// </summary>
        public Structs.ENUM_ModalCombType modalCombType = new Structs.ENUM_ModalCombType(0);
        
        public Structs.ENUM_SeismicCombType seismicCombType = new Structs.ENUM_SeismicCombType(2);

        public double eta = 1.0;

        public Structs.ENUM_SeismicLimitState seismicLimitState = new Structs.ENUM_SeismicLimitState(0);

        public AxSeismicSettings()
        {
            // Type and main form tab are fixed here, so Clone and New get them only through this
            // constructor.
            _type = GHAxAnalysisType.seismic;
            _mainFormTab = EMainFormTab.MFT_LOAD;
            SeismicGroupID = -100;
        }

        /// <summary>
        /// Returns an instance with default field values, unlike Clone, which carries over every
        /// field.
        /// </summary>
        public override Structs.AxAnalysisSettings New()
        {
            return new AxSeismicSettings();
        }

        public override Structs.AxAnalysisSettings Clone()
        {
            // Reference-typed fields are copied through their own Clone methods, so the copy
            // shares no spectrum, load case or enum wrapper with the original; SeismicGroupID can
            // be assigned here because its private setter is visible inside the class.
            return new AxSeismicSettings
            {
                prefix = prefix == null ? null : string.Copy(prefix),
                SeismicGroupID = SeismicGroupID,
                loadCase = loadCase == null ? null : loadCase.Clone(),
                loadCombination = loadCombination == null ? null : loadCombination.Clone(),
                ksiV = ksiV,
                qd = qd,
                qdy = qdy,
                horizontalSpectrum = horizontalSpectrum == null ? null : horizontalSpectrum.Clone(),
                enableVerticalSpectrum = enableVerticalSpectrum,
                verticalSpectrum = verticalSpectrum == null ? null : verticalSpectrum.Clone(),
                considerTorsion = considerTorsion,
                eccCoeff = eccCoeff,
                modalCombType = modalCombType == null ? null : modalCombType.Clone(),
                seismicCombType = seismicCombType == null ? null : seismicCombType.Clone(),
                eta = eta,
                seismicLimitState = seismicLimitState == null? null: seismicLimitState.Clone()
        };
        }

        public override bool Equals(object obj)
        {
            // Exact runtime type equality is required, so an instance of a derived type never
            // equals an AxSeismicSettings.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                bool isEquals = base.Equals(obj);
                AxSeismicSettings axS = (AxSeismicSettings)obj;

                // Each reference pair counts as equal when both are null or both are non-null and
                // Equals returns true; a null on one side only makes the result false.
                isEquals = isEquals && ((prefix != null && axS.prefix != null && prefix.Equals(axS.prefix)) ||
                    (prefix == null && axS.prefix == null));

                isEquals = isEquals && ((loadCase != null && axS.loadCase != null && loadCase.Equals(axS.loadCase)) || (loadCase == null && axS.loadCase == null));
                isEquals = isEquals && ((loadCombination != null && axS.loadCombination != null && loadCombination.Equals(axS.loadCombination)) || (loadCombination == null && axS.loadCombination == null));


                isEquals = isEquals && ((horizontalSpectrum != null && axS.horizontalSpectrum != null && horizontalSpectrum.Equals(axS.horizontalSpectrum)) || (horizontalSpectrum == null && axS.horizontalSpectrum == null));
                isEquals = isEquals && ((verticalSpectrum != null && axS.verticalSpectrum != null && verticalSpectrum.Equals(axS.verticalSpectrum)) || (verticalSpectrum == null && axS.verticalSpectrum == null));

                isEquals = isEquals && ((modalCombType != null && axS.modalCombType != null && modalCombType.Equals(axS.modalCombType)) || (modalCombType == null && axS.modalCombType == null));
                isEquals = isEquals && ((seismicCombType != null && axS.seismicCombType != null && seismicCombType.Equals(axS.seismicCombType)) || (seismicCombType == null && axS.seismicCombType == null));

                isEquals = isEquals && ((seismicLimitState != null && axS.seismicLimitState != null && seismicLimitState.Equals(axS.seismicLimitState)) || (seismicLimitState == null && axS.seismicLimitState == null));
                
                // Doubles are compared with ==, so values that differ by rounding are unequal.
                isEquals = isEquals && ksiV == axS.ksiV;

                isEquals = isEquals && qd == axS.qd;
                isEquals = isEquals && qdy == axS.qdy;
                isEquals = isEquals && enableVerticalSpectrum == axS.enableVerticalSpectrum;

                isEquals = isEquals && considerTorsion == axS.considerTorsion;
                isEquals = isEquals && eccCoeff == axS.eccCoeff;

                isEquals = isEquals && eta == axS.eta;


                isEquals = isEquals && SeismicGroupID == axS.SeismicGroupID;
                return isEquals;
            }
        }
        public override int GetHashCode()
        {
            // Only SeismicGroupID feeds the hash; Equals also compares that ID, so equal instances
            // always hash alike.
            return SeismicGroupID;
        }
        public override string ToString()
        {
            StringBuilder myStr = new StringBuilder();

            myStr.Append("Prefix: " + prefix + " \n");
            // Only one source is named: the load case when present, otherwise the combination,
            // matching the precedence used when the model is set up.
            if (loadCase != null)
            {
                
                myStr.Append("LC name: " + loadCase.lcName + " \n");
            }
            else if (loadCombination != null)
            {
                myStr.Append("LComb name: " + loadCombination.nameID + " \n");
            }

            if (horizontalSpectrum == null)
            {
                myStr.Append("Default horizontal spectrum applied \n");
            }
            myStr.Append("Displ. behaviour factor: \n").Append(String.Format("q_d: {0} \n", qd));

            if (horizontalSpectrum != null)
            {
                if (horizontalSpectrum.qFactorDifferent)
                    myStr.Append("Displ. behaviour factor Y: \n").Append(String.Format("q_dY: {0}", qdy));
                myStr.Append("Horizontal spectrum: \n").Append(horizontalSpectrum).AppendLine();
            }
            // Mirrors the condition under which SetUpLoadCasesAndLoads writes the vertical
            // spectrum.
            if (enableVerticalSpectrum && verticalSpectrum != null)
                myStr.Append("Vertical spectrum: \n").Append(verticalSpectrum).AppendLine();

            if (considerTorsion)
            {
                myStr.Append("Consider torsion").AppendLine();
                myStr.Append(String.Format("Acc. ecc. coeff: {0} \n", eccCoeff));
            }
            else
            {
                myStr.Append("Torsion not considered").AppendLine();
            }
            myStr.Append(String.Format("Modal comb. type: {0} \n", modalCombType));
            myStr.Append(String.Format("Visc. damping: {0} \n", ksiV));
            myStr.Append(String.Format("Seismic comp. combination: {0} \n", seismicCombType));
            myStr.Append(String.Format("Seismic limit state (ITA): {0} \n", seismicLimitState));
            return myStr.ToString();
        }
        /// <summary>
        /// Walks the load cases from index 1 and deletes each seismic one, stopping once the number
        /// of successful deletions reaches the number of seismic group IDs the model reports;
        /// failed deletions are recorded and skipped.
        /// </summary>
        public void DeleteSeismicLoadCasesAndGroups(IAxisVMModel axModel)
        {
            IAxisVMLoadCases axLoadCases = axModel.LoadCases;
            Array SeismicGroupIds;
            // A null array means the model reported no seismic groups, and nothing is deleted.
            axLoadCases.SeismicGroupIds(out SeismicGroupIds);
            if (SeismicGroupIds != null)
            {
                int sgiLength = SeismicGroupIds.Length;
                int seismicGroups = 0;
                // i holds the current case count and is refreshed after each deletion, since
                // deleting shifts later cases down by one index.
                for (int i = axLoadCases.Count, j = 1; j <= i; j++)
                    if (axLoadCases.get_LoadCaseType(j) == AxisVM.ELoadCaseType.lctSeismic)
                    {
                        int success = axLoadCases.Delete_V153(j, ELongBoolean.lbTrue, ELongBoolean.lbTrue);
                        if (success < 0)
                            AddError(Converter.GetErrorEnumMember<AxisVM.ELoadCasesError>(success), "Seismic Load Cases and Load Groups", string.Format("Deletion of seismic load cases and load groups has failed. Name: {0}", axLoadCases.get_Name(j)), "");
                        else if (success > 0) { i = axLoadCases.Count; seismicGroups++; j--; }
                    
                        if (seismicGroups == sgiLength) break;
                    }

            }
        }

        public override Structs.ENUM_AnalysisType GetAnalysisType(bool seismicLinST = false)
        {
            // The seismicLinST argument is ignored; seismic analysis is always reported as linear.
            _isLinearAnalysis = true;
            return new Structs.ENUM_AnalysisType(AxisVM.EAnalysisType.eATSeismic);
        }
        /// <summary>
        /// Left empty; the seismic cases and loads are created together in SetUpLoadCasesAndLoads,
        /// which also needs the second-order flag and a file path.
        /// </summary>
        public override void SetUpLoads(IAxisVMModel axModel)
        {
        }
        public override void SetUpLoadCases(IAxisVMModel axModel)
        {
        }


        public void SetUpLoadCasesAndLoads(IAxisVMModel axModel, bool secondOrder, string filePath)
        {
            // Errors from earlier runs are cleared first, so after the call the list holds only
            // this run's failures.
            _errorList.Clear();
            IAxisVMLoadCases axloadCases = axModel.LoadCases;
            IAxisVMLoads axLoads = axModel.Loads;
            // A non-positive return is treated as an error code and mapped to an ECalculationError
            // member.
            SeismicGroupID = axloadCases.CreateStandardSeismicCases(prefix);
            if (SeismicGroupID <= 0)
            {
                AddError(Converter.GetErrorEnumMember<ECalculationError>(SeismicGroupID), "Seismic Settings", "Seismic group has not been created.", "");
            }
            // After the refresh the model is saved if it reports unsaved changes, so the seismic
            // cases exist in the file at filePath before parameters and spectra are set.
            axModel.Refresh();
            if(axModel.NeedsSaving == ELongBoolean.lbTrue)
            {
                ELongBoolean success = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                if (success != ELongBoolean.lbTrue)
                    AddError(null, "Save model", string.Format("Saving model before setting up seismic load cases has not been successful to the given path: {0}.", filePath), "");
            }

            // Stays 0 when neither a load case nor a combination is given, or when the combination
            // lookup fails, and is then reported as an invalid ID below.
            int lcID = 0;

            if (loadCase != null)
                lcID = axloadCases.get_IndexOfUID(loadCase.axisUID);
            else if (loadCombination != null)
            {
                AxisVMLoadCombinations axlcS = axModel.LoadCombinations;
                int lcComb = (axlcS as IAxisVMLoadCombinations).get_IndexOfUID(loadCombination.axisUID);
                if (lcComb <= 0) AddError(Converter.GetErrorEnumMember<ELoadCombinationsError>(lcComb), "Seismic Settings", string.Format("Load combination called '{0}' has not been found.", loadCombination.nameID), "");
                else lcID = lcComb + axloadCases.Count;
            }

            if (lcID <= 0)
            {
                string lcName = loadCase != null ? loadCase.lcName : loadCombination.nameID;
                AddError(Converter.GetErrorEnumMember<ELoadCasesError>(lcID), "Seismic Settings", string.Format("Invalid load case or load combination ID. Name: {0}", lcName), "");
            }

            // The parameters point at the group just created and at the base case or combination;
            // VibrType follows the secondOrder argument.
            RSeismicParams_V153 sParams = new RSeismicParams_V153();
            sParams.GroupID = SeismicGroupID;
            sParams.LoadCaseLoadCombination = lcID;
            sParams.VibrType = secondOrder? EVibrationType.vtSecondOrder : EVibrationType.vtFirstOrder;
            sParams.SeismicCombType = seismicCombType.t;
            sParams.qd = qd;
            sParams.ksiV = ksiV;
            sParams.ModalCombType = modalCombType.t;
            sParams.Torsion = considerTorsion ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
            sParams.Eta = eta;
            sParams.qdy = qdy;
            sParams.SeismicLimitState = seismicLimitState.t;

            RSeismicParams_V153 sParams1 = sParams;
            // The eccentricity coefficient is written only when torsion is on, so the model's own
            // value is left unchanged otherwise.
            if (considerTorsion)
                sParams1.ExcCoeff = eccCoeff;
            // A non-positive result means the parameters were rejected, and the error is recorded.
            int result1 = axloadCases.SetSeismicParams_V153(ref sParams1);
            if(result1 <= 0)
                AddError(Converter.GetErrorEnumMember<ELoadCasesError>(result1), "Seismic Settings", "Seismic load parameters have not been set.", "");

            // The spectrum source is chosen in order: a non-empty file path first, then explicit
            // points when pointsX has entries, and otherwise the parametric data from
            // FillRSpectrumData_V153.
            if (horizontalSpectrum != null)
            {
                int sHprogress = axloadCases.SeismicSpectrumH(SeismicGroupID, out AxisVMSpectrum axSSH);
                if(sHprogress <= 0)
                    AddError(Converter.GetErrorEnumMember<ELoadCasesError>(sHprogress), "Seismic Spectrum", "Getting the horizontal seismic spectrum have resulted in an error.", "");
                
                if(horizontalSpectrum.filePath != null && horizontalSpectrum.filePath != "")
                {
                    int success = axSSH.LoadFromFile(horizontalSpectrum.filePath);
                    if(success <= 0)
                        AddError(Converter.GetErrorEnumMember<ESpectrumError>(success), "Seismic Spectrum", "Horizontal seismic spectrum has not been loaded from file.", "");
                }
                else if (horizontalSpectrum.pointsX.Count > 0)
                {
                    Array spectrumPoints = horizontalSpectrum.GetSpectrumPoints().ToArray();
                    int resultH = axSSH.SetPoints(spectrumPoints);
                    if(resultH <= 0)
                        AddError(Converter.GetErrorEnumMember<ESpectrumError>(resultH), "Seismic Spectrum", "Custom horizontal seismic spectrum has not been set.", "");
                }
                else
                {
                    RSpectrumData_V153 spectrumDataH = horizontalSpectrum.FillRSpectrumData_V153();
                    int resultH = axSSH.SetSpectrumData_V153(ref spectrumDataH);
                    if (resultH <= 0)
                        AddError(Converter.GetErrorEnumMember<ESpectrumError>(resultH), "Seismic Spectrum", "Parametric horizontal seismic spectrum has not been set.", "");
                }
            }

            // The vertical spectrum follows the same file, points, parametric order as the
            // horizontal one, using the vertical spectrum object of the same group.
            if (enableVerticalSpectrum && verticalSpectrum != null)
            {
                int sVprogress = axloadCases.SeismicSpectrumV(SeismicGroupID, out AxisVMSpectrum axSSV);
                if (sVprogress <= 0)
                    AddError(Converter.GetErrorEnumMember<ELoadCasesError>(sVprogress), "Seismic Spectrum", "Getting the vertical seismic spectrum have resulted in an error.", "");

                if (verticalSpectrum.filePath != null && verticalSpectrum.filePath != "")
                {
                    int success = axSSV.LoadFromFile(verticalSpectrum.filePath);
                    if (success <= 0)
                        AddError(Converter.GetErrorEnumMember<ESpectrumError>(success), "Seismic Spectrum", "Vertical seismic spectrum has not been loaded from file.", "");
                }
                else if (verticalSpectrum.pointsX.Count > 0)
                {
                    Array spectrumPoints = verticalSpectrum.GetSpectrumPoints().ToArray();
                    int resultV = axSSV.SetPoints(spectrumPoints);
                    if (resultV <= 0)
                        AddError(Converter.GetErrorEnumMember<ESpectrumError>(resultV), "Seismic Spectrum", "Custom vertical seismic spectrum has not been set.", "");
                }
                else
                {
                    RSpectrumData_V153 spectrumDataH = verticalSpectrum.FillRSpectrumData_V153();
                    int resultV = axSSV.SetSpectrumData_V153(ref spectrumDataH);
                    if (resultV <= 0)
                        AddError(Converter.GetErrorEnumMember<ESpectrumError>(resultV), "Seismic Spectrum", "Parametric vertical seismic spectrum has not been set.", "");
                }
            }

            // The standard seismic loads are created last, after the group's parameters and
            // spectra have been set.
            int success1 = axLoads.CreateStandardSeismicLoads_V153(SeismicGroupID);
            if(success1 <= 0)
                AddError(Converter.GetErrorEnumMember<ELoadsError>(success1), "Seismic Load", "Standard seismic loads have not been created.", "");
        }
        public override bool RCSettingsMatch(IAxisVMModel axModel, int rcID, int lcID = 0)
        {
            //Checks the load case or combination name and checks if the seismic parameters and spectra of the run load case match the wanted settings.
            IAxisVMLoadCombinations axlcS = axModel.LoadCombinations;
            IAxisVMLoadCases axlcs = axModel.LoadCases;
            int lcAxCount = axlcs.Count;
            // The expected base ID is taken from GetLCs, with the same combination offset used
            // when the parameters were written.
            int lcID1 = GetLCs(axModel, lcAxCount)[0];

            // IDs up to the load-case count name a load case and larger IDs name a combination;
            // the ID is passed to the combination lookup unchanged.
            string lcName = lcID <= lcAxCount ? axlcs.get_Name(lcID) : axlcS.get_Name(lcID);
            bool result = lcName.Contains(prefix);
            // The parameters are read from the seismic group that the run case belongs to, not
            // from SeismicGroupID.
            int seisGroupID = axlcs.get_SeismicGroupID(lcID);
            RSeismicParams_V153 sParams = new RSeismicParams_V153();
            axlcs.GetSeismicParams_V153(seisGroupID, ref sParams);
            result = result && sParams.LoadCaseLoadCombination.Equals(lcID1);
            result = result && sParams.SeismicCombType.Equals(seismicCombType.t);

            // Doubles are compared exactly, so a value rounded by the model makes the match fail.
            result = result && sParams.qd.Equals(qd);
            result = result && sParams.ksiV.Equals(ksiV); 
            result = result && sParams.ModalCombType.Equals(modalCombType.t);
            result = result && (sParams.Torsion == ELongBoolean.lbTrue).Equals(considerTorsion);

            result = result && sParams.Eta.Equals(eta);
            result = result && sParams.qdy.Equals(qdy);

            result = result && sParams.SeismicLimitState.Equals(seismicLimitState.t);
            // The eccentricity coefficient is compared only when torsion is considered, which
            // matches when it is written.
            if (considerTorsion)
                result = result && sParams.ExcCoeff.Equals(eccCoeff);

            // Each spectrum that is present checks itself against the same seismic group.
            if (horizontalSpectrum != null)
                result = result && horizontalSpectrum.RCSettingsMatch(axModel, seisGroupID);

            if (verticalSpectrum != null)
                result = result && verticalSpectrum.RCSettingsMatch(axModel, seisGroupID);

            // On a match the model's group ID is adopted, so later calls use the group of the
            // existing results.
            if (result)
                SeismicGroupID = seisGroupID;

            return result;
        }

        public override List<int> GetLCs(IAxisVMModel axModel, int axLCCount)
        {
            // Holds at most one ID and is empty when neither a load case nor a combination is set.
            List<int> lIDs = new List<int>();
            if(loadCase != null)
                lIDs.Add(axModel.LoadCases.get_IndexOfUID(loadCase.axisUID));
            else if(loadCombination != null)
                lIDs.Add((axModel.LoadCombinations as IAxisVMLoadCombinations).get_IndexOfUID(loadCombination.axisUID) + axLCCount);

            return lIDs;
        }
        /// <summary>
        /// Left empty for seismic settings.
        /// </summary>
        public override void RunAnalysis(IAxisVMApplication axApp, string filePath)
        {
        }
    }
}
