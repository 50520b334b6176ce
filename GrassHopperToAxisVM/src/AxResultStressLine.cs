/*
 * Reads the stress results of one beam, truss or rib line from an AxisVM model and turns each
 * cross-section record into a per-section result holding the min/max values, the mean shears and
 * the per-stress-point values. StoreResults checks the line type and picks the API call by result
 * case type (load case, combination, envelope or critical). It then hands the returned record
 * array to FillDictWithResults and the position array to FillSectionPosXList, in that order,
 * because positions are attached to the per-section results that the first step creates. Both
 * steps work on axResultList, which the extremum and value getters then index by section. The
 * all-lines class builds instances of this class and calls the two fill methods directly, without
 * calling StoreResults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper;
using AxisVM;
namespace GrassHopperToAxisVM
{ 
    public partial class Structs
    {
        public partial class AxResultStressLine : AxResultValue
        {
            /// <summary>
            /// The all-lines class looks up this key through ResultHandler.GetByKey to create one
            /// instance of this class per line.
            /// </summary>
            public override string Key { get => "LineStress"; }
            /// <summary>
            /// Passed to the stresses API as IndependentStressPoints before the envelope and
            /// critical calls.
            /// </summary>
            public ELongBoolean independentStressPt = ELongBoolean.lbFalse;
            /// <summary>
            /// Set in StoreResults from the model line, or from the first record in
            /// FillDictWithResults when it is still null; it is copied into every per-section
            /// result.
            /// </summary>
            public ENUM_LineType lineType = null;
            /// <summary>
            /// Number shown for truss lines; it stays 0 until FillDictWithResults reads a truss
            /// record.
            /// </summary>
            int trussID = 0;
            /// <summary>
            /// Lines collection used by FillDictWithResults to read a truss line's name; the
            /// all-lines class sets it on the instances it creates.
            /// </summary>
            public IAxisVMLines axLines = null;
            /// <summary>
            /// The single line read in StoreResults; it is null on instances filled by the
            /// all-lines class, where the name is looked up through axLines by itemID instead.
            /// </summary>
            public IAxisVMLine axLine = null;

            public AxResultStressLine()
            {
                resultInterface.t = GHAxResultInterface.rtStress;
                itemType.t = GHAxItemType.itLine;
                axAPIResultEnumType = typeof(ELineStress);
                // ELineStress keys describe values for the whole section, while GHAxLineStressSCP
                // keys describe lists with one entry per stress calculation point;
                // FillDictWithResults stores results under exactly these keys.
                resCompDesciptions = new Dictionary<Enum, String>
                { { ELineStress.ltsSMin , "Minimum of axial stress in the cross-section [kN/m^2]" },
                                         { ELineStress.ltsSMax , "Maximum of axial stress in the cross-section [kN/m^2]" },
                                         { ELineStress.ltsVMin , "Mimimum of shear stress in the cross-section [kN/m^2]" },
                                         { ELineStress.ltsVMax , "Maximum of shear stress in the cross-section [kN/m^2]" },
                                         { ELineStress.ltsSoMin , "Minimum of von Mises stress in the cross-section [kN/m^2]" },
                                         { ELineStress.ltsSoMax , "Maximum of von Mises stress in the cross-section [kN/m^2]" },
                                         { ELineStress.ltsVymean , "Mean shear stress in local y direction [kN/m^2]" },
                                         { ELineStress.ltsVzmean , "Mean shear stress in local z direction [kN/m^2]" },
                                         { GHAxLineStressSCP.scpSCP_ID , "ID of stress calculation point (indeces start from 1)" },
                                         { GHAxLineStressSCP.scpS_SCP , "Axial stress in SCP [kN/m^2]" },
                                         { GHAxLineStressSCP.scpV_SCP , "Shear stress in SCP [kN/m^2]" },
                                         { GHAxLineStressSCP.scpSo_SCP , "Von Mises stress in SCP [kN/m^2]" },
                                         { GHAxLineStressSCP.scpSeff_SCP , "Nonlinear effective stress in SCP [kN/m^2]" },
                                         { GHAxLineStressSCP.scpFy_SCP , "Nonlinear actual yield strength in SCP [kN/m^2]" },
                                         { GHAxLineStressSCP.scpUtil_SCP , "Nonlinear utilization in SCP [-]" }
                };
            }

            //method needs to be overriden in subclasses
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                // A negative ID means no component: Clone passes -1 in that case, and the
                // all-lines class passes -1 for load case and combination results.
                Enum enumResComp = (resultComponentEnumID < 0) ? null : (ELineStress)resultComponentEnumID;
                return new AxResultStressLine() { itemID = itemID, axResultCase = axResultCase, axResultComponent = enumResComp };
            }

            //member: "extreme" value
            public override void StoreResults(IAxisVMModel axModel)
            {
                axLines = axModel.Lines;
                // itemID is used directly as the index into the model's Lines collection.
                axLine = axLines[itemID];

                ELineType lType = axLine.LineType;
                // The type is recorded before the check below, so a rejected line still carries
                // it.
                lineType = new ENUM_LineType(lType);

                // Only beam, truss and rib lines are read; any other type records an error and
                // returns, leaving axResultList empty.
                if (!(lType == ELineType.LT_BEAM || lType == ELineType.LT_TRUSS || lType == ELineType.LT_RIB))
                {
                    AddError(null, "Line Stress", string.Format("Invalid line type '{0}' at Line #{1}. (Valid types: truss, beam, rib.)", CamelCaseStringTools.GetWordWithoutPrefix(lType), itemID));
                    return;
                }

                IAxisVMResults axResult = axModel.Results;
                IAxisVMStresses axStresses = axResult.Stresses;

                // Identifying Result Case
                ENUM_ResultType rType = axResultCase.GetResultCaseType(); //by loadcase, comb and env
                if (rType == null)
                {
                    AddError(null, "Line Stress", "Type of the result case could not be identified.");
                    return;
                }
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;   // linear or nonlinear
                int lcOrCombOrEnvID = axResultCase.lcOrEnvID;// LoadCase ID / Load Combination ID / Envelope Element ID
                // A level, shape or time value of 0 or less becomes 1, e.g. 0 gives 1.
                int shapeOrTimeEnumIntVal = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                // Both output arrays are sized to the line's section count for this analysis type,
                // and the API writes into them by ref.
                int resSize = axLine.get_SectionCount(analysisType);
                Array valueListOut = new RLineStressValues[resSize];
                Array posXListOut = new double[resSize];

                ELineStress eRes;

                switch (rType.t)
                {
                    case EResultType.rtLoadCase:
                        // load case results
                        var getRes = axStresses.GetLineStressesByLoadCaseId(
                        itemID,
                        lcOrCombOrEnvID,
                        shapeOrTimeEnumIntVal,
                        analysisType,
                        ref valueListOut,
                        ref posXListOut
                        );
                        // A return value of 0 or less is a failure; the error is recorded with its
                        // EStressesError member, and the method still goes on to fill from
                        // whatever the arrays hold.
                        if (!(getRes > 0))
                        {
                            AddError(Converter.GetErrorEnumMember<EStressesError>(getRes), "Line Stress", string.Format("Line #{0}: get stresses by load case ID has failed.", itemID));
                        }
                        break;

                    case EResultType.rtLoadCombination:
                        // load combination results
                        var getRes1 = axStresses.GetLineStressesByLoadCombinationId(
                            itemID,
                            lcOrCombOrEnvID,
                            shapeOrTimeEnumIntVal,
                            analysisType,
                            ref valueListOut,
                            ref posXListOut);
                        if (!(getRes1 > 0))
                        {
                            AddError(Converter.GetErrorEnumMember<EStressesError>(getRes1), "Line Stress", string.Format("Line #{0}: get stresses by load combination ID has failed.", itemID));
                        }
                        break;

                    case EResultType.rtEnvelope:
                        // envelope results
                        if (axResultComponent == null) return;

                        // Envelope results need one component; without one the method has already
                        // returned with nothing stored. The envelope is chosen through
                        // EnvelopeUID, and the independent-point flag is set on the shared
                        // stresses object before the call, because the call takes neither as an
                        // argument.
                        eRes = (ELineStress)axResultComponent;
                        axStresses.EnvelopeUID = axResultCase.lcOrEnvUID;
                        axStresses.IndependentStressPoints = independentStressPt;
                        var getRes2 = axStresses.GetEnvelopeLineStresses(
                            itemID, axResultCase.minMaxType.t, analysisType, eRes,
                             ref valueListOut,
                             ref posXListOut);
                        if (!(getRes2 > 0))
                        {
                            AddError(Converter.GetErrorEnumMember<EStressesError>(getRes2), "Line Stress", string.Format("Line #{0}: get envelope stresses has failed.", itemID));
                        }
                        break;

                    case EResultType.rtCritical:
                        // critical combination results
                        if (axResultComponent == null) return;

                        // Critical results also need a component; no envelope UID is set here, and
                        // the combination type is passed in the call instead.
                        eRes = (ELineStress)axResultComponent;
                        axStresses.IndependentStressPoints = independentStressPt;
                        var getRes3 = axStresses.GetCriticalLineStresses(
                            itemID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, eRes,
                            ref valueListOut,
                             ref posXListOut);
                        if (!(getRes3 > 0))
                        {
                            AddError(Converter.GetErrorEnumMember<EStressesError>(getRes3), "Line Stress", string.Format("Line #{0}: get stresses for critical combination has failed.", itemID));
                        }
                        break;
                }

                // Filling runs results before positions, since FillSectionPosXList attaches
                // positions to the entries that FillDictWithResults adds.
                if (valueListOut == null || posXListOut == null) return;

                FillDictWithResults(valueListOut);
                FillSectionPosXList(posXListOut);
            }

            //member: data-list of results
            public override bool FillDictWithResults(object recordArray)
            {
                // Anything that is not an array is rejected with false and nothing is added.
                Array valuesListOut = recordArray as Array;
                if (valuesListOut == null) return false;

                // The work on the first record runs once: the line type, the truss test and the
                // truss number are taken from the first record only, and reused for every later
                // record of the same line.
                bool firstOne = false;
                bool isAdditionalSCP = false;
                foreach (RLineStressValues val in valuesListOut)
                {
                    if (!firstOne)
                    {
                        if (lineType == null) lineType = new ENUM_LineType(val.lsvLineType);
                        // Truss records get the single-point, axial-only layout in the else branch
                        // below.
                        isAdditionalSCP = val.lsvLineType == ELineType.LT_TRUSS;
                        if (axLines != null && isAdditionalSCP)
                        {
                            // When axLine is null, as on instances created by the all-lines class,
                            // the name is read from axLines by itemID, e.g. a name "12" gives
                            // truss number 12.
                            string trussIDString = axLine == null ? axLines[itemID].Name : axLine.Name;
                            // The truss number is the line's name parsed as an integer. A
                            // non-numeric name falls back to the API ID.
                            trussID = int.TryParse(trussIDString, out int parsedTrussID) ? parsedTrussID : itemID; // truss name in Trusses window.
                        }
                        firstOne = true;
                    }

                    // One local result per section record is added to axResultList in record
                    // order, so list index k is section k; FillSectionPosXList and the getters
                    // rely on this.
                    AxResultLocal localResult = new AxResultLocal(this);
                    localResult.lineType = lineType;
                    int scpCount = val.lsvPointCount;
                    localResult.scpCount = scpCount;

                    // Parallel lists in which index k holds stress calculation point k+1.
                    List<double> ids = new List<double>();
                    List<double> scp_ss = new List<double>();
                    List<double> scp_vs = new List<double>();
                    List<double> scp_sos = new List<double>();
                    List<double> scp_seffs = new List<double>();
                    List<double> scp_fys = new List<double>();
                    List<double> scp_utils = new List<double>();

                    // Points 1 to scpCount are mapped to the record's numbered fields; the switch
                    // covers points 1 to 9.
                    for (int scp = 1; scp <= scpCount; scp++)
                    {
                        ids.Add(scp);
                        switch (scp)
                        {
                            case 1:
                                scp_ss.Add(val.lsvS1);
                                scp_vs.Add(val.lsvV1);
                                scp_sos.Add(val.lsvSo1);
                                scp_seffs.Add(val.lsvSeff1);
                                scp_fys.Add(val.lsvfy1);
                                scp_utils.Add(val.lsvKih1);
                                break;
                            case 2:
                                scp_ss.Add(val.lsvS2);
                                scp_vs.Add(val.lsvV2);
                                scp_sos.Add(val.lsvSo2);
                                scp_seffs.Add(val.lsvSeff2);
                                scp_fys.Add(val.lsvfy2);
                                scp_utils.Add(val.lsvKih2);
                                break;
                            case 3:
                                scp_ss.Add(val.lsvS3);
                                scp_vs.Add(val.lsvV3);
                                scp_sos.Add(val.lsvSo3);
                                scp_seffs.Add(val.lsvSeff3);
                                scp_fys.Add(val.lsvfy3);
                                scp_utils.Add(val.lsvKih3);
                                break;
                            case 4:
                                scp_ss.Add(val.lsvS4);
                                scp_vs.Add(val.lsvV4);
                                scp_sos.Add(val.lsvSo4);
                                scp_seffs.Add(val.lsvSeff4);
                                scp_fys.Add(val.lsvfy4);
                                scp_utils.Add(val.lsvKih4);
                                break;
                            case 5:
                                scp_ss.Add(val.lsvS5);
                                scp_vs.Add(val.lsvV5);
                                scp_sos.Add(val.lsvSo5);
                                scp_seffs.Add(val.lsvSeff5);
                                scp_fys.Add(val.lsvfy5);
                                scp_utils.Add(val.lsvKih5);
                                break;
                            case 6:
                                scp_ss.Add(val.lsvS6);
                                scp_vs.Add(val.lsvV6);
                                scp_sos.Add(val.lsvSo6);
                                scp_seffs.Add(val.lsvSeff6);
                                scp_fys.Add(val.lsvfy6);
                                scp_utils.Add(val.lsvKih6);
                                break;
                            case 7:
                                scp_ss.Add(val.lsvS7);
                                scp_vs.Add(val.lsvV7);
                                scp_sos.Add(val.lsvSo7);
                                scp_seffs.Add(val.lsvSeff7);
                                scp_fys.Add(val.lsvfy7);
                                scp_utils.Add(val.lsvKih7);
                                break;
                            case 8:
                                scp_ss.Add(val.lsvS8);
                                scp_vs.Add(val.lsvV8);
                                scp_sos.Add(val.lsvSo8);
                                scp_seffs.Add(val.lsvSeff8);
                                scp_fys.Add(val.lsvfy8);
                                scp_utils.Add(val.lsvKih8);
                                break;
                            case 9:
                                scp_ss.Add(val.lsvS9);
                                scp_vs.Add(val.lsvV9);
                                scp_sos.Add(val.lsvSo9);
                                scp_seffs.Add(val.lsvSeff9);
                                scp_fys.Add(val.lsvfy9);
                                scp_utils.Add(val.lsvKih9);
                                break;
                        }
                    }

                    // firstOne is always true by this point, so the branch depends only on whether
                    // the line is a truss.
                    if (firstOne && !isAdditionalSCP)
                    {
                        double vymean = val.lsvVymean;
                        double vzmean = val.lsvVzmean;
                        int sMinSCP = val.lsvSmin;
                        int sMaxSCP = val.lsvSmax;
                        int vMinSCP = val.lsvVmin;
                        int vMaxSCP = val.lsvVmax;
                        int soMinSCP = val.lsvSomin;
                        int soMaxSCP = val.lsvSomax;

                        // The record's min/max fields are 1-based point numbers, hence the -1:
                        // e.g. lsvSmin = 3 reads scp_ss[2], which is lsvS3. Extremes are stored as
                        // one-element lists, and the per-point lists are stored whole.
                        localResult.resultValueLists.Add(ELineStress.ltsSMin, new List<double>() { scp_ss[sMinSCP - 1] });//MIN
                        localResult.resultValueLists.Add(ELineStress.ltsSMax, new List<double>() { scp_ss[sMaxSCP - 1] });//MAX
                        localResult.resultValueLists.Add(ELineStress.ltsVMin, new List<double>() { scp_vs[vMinSCP - 1] });
                        localResult.resultValueLists.Add(ELineStress.ltsVMax, new List<double>() { scp_vs[vMaxSCP - 1] });
                        localResult.resultValueLists.Add(ELineStress.ltsSoMin, new List<double>() { scp_sos[soMinSCP - 1] });
                        localResult.resultValueLists.Add(ELineStress.ltsSoMax, new List<double>() { scp_sos[soMaxSCP - 1] });
                        localResult.resultValueLists.Add(ELineStress.ltsVymean, new List<double>() { vymean });
                        localResult.resultValueLists.Add(ELineStress.ltsVzmean, new List<double>() { vzmean });
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpSCP_ID, ids);
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpS_SCP, scp_ss);
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpV_SCP, scp_vs);
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpSo_SCP, scp_sos);
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpSeff_SCP, scp_seffs);
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpFy_SCP, scp_fys);
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpUtil_SCP, scp_utils);
                    }
                    else
                    {

                        // Truss: only the axial stress of the first point is used. Shears are 0,
                        // von Mises equals |S|, the nonlinear values are 0, and every list has one
                        // entry. At least one point is needed, since index 0 is read.
                        localResult.resultValueLists.Add(ELineStress.ltsSMin, new List<double>() { scp_ss[0] });//MIN
                        localResult.resultValueLists.Add(ELineStress.ltsSMax, new List<double>() { scp_ss[0] });//MAX
                        localResult.resultValueLists.Add(ELineStress.ltsVMin, new List<double>() { 0 });
                        localResult.resultValueLists.Add(ELineStress.ltsVMax, new List<double>() { 0 });
                        localResult.resultValueLists.Add(ELineStress.ltsSoMin, new List<double>() { Math.Abs(scp_ss[0]) });
                        localResult.resultValueLists.Add(ELineStress.ltsSoMax, new List<double>() { Math.Abs(scp_ss[0]) });
                        localResult.resultValueLists.Add(ELineStress.ltsVymean, new List<double>() { 0 });
                        localResult.resultValueLists.Add(ELineStress.ltsVzmean, new List<double>() { 0 });
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpSCP_ID, new List<double>() { ids[0] });
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpS_SCP, new List<double>() { scp_ss[0] });
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpV_SCP, new List<double>() { 0 });
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpSo_SCP, new List<double>() { Math.Abs(scp_ss[0]) });
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpSeff_SCP, new List<double>() { 0 });
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpFy_SCP, new List<double>() { 0 });
                        localResult.resultValueLists.Add(GHAxLineStressSCP.scpUtil_SCP, new List<double>() { 0 });
                    }
                    axResultList.Add(localResult);
                }
                return true;
            }

            //member: data-list of positions
            public override bool FillSectionPosXList(Array posXArray)
            {
                // Positions are assigned in order to the per-section results; returns false if
                // there are more positions than results, and fewer positions leave the remaining
                // results unchanged.
                int item_counter = 0;
                foreach (double posX in posXArray)
                {
                    if (item_counter >= axResultList.Count) return false;
                    AxResultLocal local = axResultList[item_counter] as AxResultLocal;
                    local.sectionPosX = posX;
                    item_counter++;
                }
                return true;
            }

            public override GH_Path GetExtremumPath()
            {
                // Each section's value of the object's own component is collected; the null
                // argument means GetResultComponentValue falls back to axResultComponent.
                List<double> ressi = new List<double>();
                double ttt, minmaxVal;
                bool Is_MIN;
                int ext_index;
                for (int partix = 0; partix < axResultList.Count; partix++)
                {
                    ttt = GetResultComponentValue(new GH_Path(partix), null);
                    ressi.Add(ttt);
                }

                // MMT_MIN selects the smallest value and any other type selects the largest; an
                // empty axResultList makes Min and Max throw.
                Is_MIN = (axResultCase.minMaxType.t == EMinMaxType.MMT_MIN);
                ext_index = -1;
                if (Is_MIN)
                {
                    minmaxVal = ressi.Min();
                        // FindIndex returns the first match on ties, e.g. values [5, 9, 9] with
                        // max give index 1.
                        ext_index = ressi.FindIndex(x => x == minmaxVal);
                }else
                {
                    minmaxVal = ressi.Max();
                    ext_index = ressi.FindIndex(x => x == minmaxVal);
                }
                return new GH_Path(ext_index);
            }

            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                // The object's own component takes precedence over the argument; the argument is
                // used only when none is set.
                Enum resComp = axResultComponent == null ? resultComponent : axResultComponent;
                int[] pathParamValues = path.Indices;      //always 1 length int array
                // The first path index selects the section; the local result holds a single
                // section, so it gets an empty path.
                double ans = ((AxResultLocal)axResultList[pathParamValues[0]]).GetResultComponentValue(new GH_Path(), resComp);
                return ans;
            }

            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                // The clone keeps the case, the component and the settings, but its list is
                // cleared so that it holds only the chosen section's extreme value.
                AxResultValue extreme = Clone();
                extreme.isExtremeValue = true;
                extreme.axResultList.Clear();
                int[] pathParamValues = path.Indices;
                AxResultValue srsv = axResultList[pathParamValues[0]].GetExtremeResultValue(new GH_Path());
                extreme.axResultList.Add(srsv);
                return extreme;
            }

        }
    }
}
