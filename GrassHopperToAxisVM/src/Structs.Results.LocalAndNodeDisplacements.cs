/*
 * Holds per-item analysis results and turns them into text and Grasshopper data trees, through two
 * result classes that share the AxResultValue contract. AxResultLocal holds values that are
 * already loaded, keyed by enum member, either as single numbers or as lists.
 * AxResultDisplacementNode loads nodal displacements from the AxisVM model itself, choosing the
 * API call by result-case type. A caller creates an instance with CreateNewInstance, fills it with
 * StoreResults, may replace it by an extreme copy through GetExtremeResultValue and
 * StoreCombinationString, and finally asks for GetColumnHeaders and ConvertToGHStructure. The
 * dictionary insertion order is the branch order, so headers and data branches line up only
 * because both walk the same keys.
 */
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System;
using System.Text;
using static AxisVM.EDisplacement;

namespace GrassHopperToAxisVM
{
  public partial class Structs
  {
    public partial class AxResultLocal : AxResultValue
    {
      /// <summary>
      /// Looks up one component as a number. A component fixed on the instance wins over the
      /// argument, so the argument only matters when the instance holds every component. The branch
      /// is chosen by axAPIResultEnumType and the enum is unboxed to that type, so one of the two
      /// must be a member of that enum. Line stress reads the first list entry only. A result type
      /// that no branch matches yields 0.0.
      /// </summary>
      public override double GetResultComponentValue(GH_Path path, System.Enum resultComponent = null)
      {
        System.Enum resCompEnum = axResultComponent == null ? resultComponent : axResultComponent;
        double doubleVal = 0.0;
        if (axAPIResultEnumType == typeof(ELineForce))
        {
          doubleVal = resultValues[(ELineForce)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(ENodalSupportForce))
        {
          doubleVal = resultValues[(ENodalSupportForce)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(ELineSupportForce))
        {
          doubleVal = resultValues[(ELineSupportForce)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(ESpringForce))
        {
          doubleVal = resultValues[(ESpringForce)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(ELineStress))
        {
          // Line stresses are stored as lists, one value per stress point, and only index 0 is
          // used here.
          doubleVal = resultValueLists[(ELineStress)resCompEnum][0];
        }
        else if (axAPIResultEnumType == typeof(GHAxCSOptResults))
        {
          doubleVal = resultValues[(GHAxCSOptResults)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(ESurfaceStress))
        {
          doubleVal = resultValues[(ESurfaceStress)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(EXLAMSurfaceStress))
        {
          doubleVal = resultValues[(EXLAMSurfaceStress)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(EXLAMSurfaceEfficiency))
        {
          doubleVal = resultValues[(EXLAMSurfaceEfficiency)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(ELinkElementForce))
        {
          doubleVal = resultValues[(ELinkElementForce)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(EEdgeConnectionForce))
        {
          doubleVal = resultValues[(EEdgeConnectionForce)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(ESurfaceForce))
        {
          doubleVal = resultValues[(ESurfaceForce)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(ESurfaceSupportForce))
        {
          doubleVal = resultValues[(ESurfaceSupportForce)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(GHAxCrackWidth))
        {
          doubleVal = resultValues[(GHAxCrackWidth)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(GHAxReinforcementValues))
        {
          doubleVal = resultValues[(GHAxReinforcementValues)resCompEnum];
        }
        else if (axAPIResultEnumType == typeof(EShearCapacity))
        {
          doubleVal = resultValues[(EShearCapacity)resCompEnum];
        }
        return doubleVal;
      }

      /// <summary>
      /// The path is not used. The copy comes from Clone, so flagging it as extreme leaves this
      /// instance unchanged.
      /// </summary>
      public override AxResultValue GetExtremeResultValue(GH_Path path)
      {
        AxResultValue extResVal = Clone();
        extResVal.isExtremeValue = true;
        return extResVal;
      }

      /// <summary>
      /// Makes no API call here. The combination text must already be set when the values are
      /// stored, and it is copied as is.
      /// </summary>
      public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
      {
        extremeCombination = combination;
      }

      /// <summary>
      /// Gives one leading column, then one column per result key in dictionary order, then an
      /// optional Combination column. The leading column is chosen in the same precedence as the
      /// leading value in ConvertToGHStructure: sectioned items first, then surface stress
      /// position, then link section.
      /// </summary>
      public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
      {
        var headerList = new List<string>();
        if (ResultHandler.ItemsWithSections.Contains(itemType.t)) headerList.Add("Section");
        else if (surfStressPos != null) headerList.Add("Position");
        else if (linkSection != null) headerList.Add("NodeID");
        var resultHeaders = new List<string>();
        // Single values take precedence over lists, matching the order used in
        // ConvertToGHStructure.
        if (resultValues.Count > 0) resultHeaders = resultValues.Keys.Select(x => CamelCaseStringTools.GetWordWithoutPrefix(x.ToString())).ToList();
        else if (resultValueLists.Count > 0) resultHeaders = resultValueLists.Keys.Select(x => CamelCaseStringTools.GetWordWithoutPrefix(x.ToString())).ToList();
        headerList.AddRange(resultHeaders);
        // An empty string counts the same as null, so no Combination column is added for it.
        if (extremeCombination != null && extremeCombination != "") headerList.Add("Combination");
        return headerList;
      }

      /// <summary>
      /// Appends one item to the given tree. A leading identifier goes to the item's own path, then
      /// each result key gets its own sub-branch path+i. For example, path {2;7} with three values
      /// writes them to {2;7;0}, {2;7;1} and {2;7;2}. With no values at all, a fresh empty
      /// structure is returned and the passed tree is not touched.
      /// </summary>
      public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
      {
        if (resultValueLists.Count == 0 && resultValues.Count == 0) return new GH_Structure<IGH_Goo>();
        bool itemTypeWithSection = ResultHandler.ItemsWithSections.Contains(itemType.t);
        if (itemTypeWithSection)
        {
          // Sectioned items (see ResultHandler.ItemsWithSections) lead with the position along the
          // line instead of an ID.
          ghs.Append(new GH_Number(sectionPosX), path);
        }
        else if (vertexType != null)
        {
          ghs.Append(new GH_Integer(itemID), path);
        }
        else if (surfStressPos != null)
        {
          ghs.Append(new GH_String(surfStressPos.ToString()), path);
        }
        else if (linkSection != null)
        {
          ghs.Append(new GH_Integer(itemID), path);
        }

        var resultPath = new GH_Path();
        if (resultValues.Count > 0)
        {
          // Builds the numbers in key order, so resultList[i] is the value of the i-th inserted
          // key.
          var resultList = resultValues.Keys.Select(x => new GH_Number(resultValues[x])).ToList();
          for (int i = 0; i < resultValues.Count; i++)
          {
            resultPath = path.AppendElement(i);
            // When reinforcement results include the status key, positions 4 to 7 are shown as
            // status words rather than numbers. The stored double is cast to int, then to
            // EReinforcementStatus, and the prefix is stripped. This relies on the i-th key having
            // the enum value i.
            if (resultValues.Keys.Contains(GHAxReinforcementValues.rvAsbxStatus) && (i >= 4 && i <= 7))
            {
              string stringAsbxStatus = CamelCaseStringTools.GetWordWithoutPrefix((EReinforcementStatus)(int)resultValues[(GHAxReinforcementValues)i]);
              ghs.Append(new GH_String(stringAsbxStatus), resultPath);
            }
            else
            {
              ghs.Append(resultList[i], resultPath);
            }
          }
        }
        else if (resultValueLists.Count > 0)
        {
          // Lists are numbered by enumeration order, and each whole list goes into one branch, so
          // a branch holds one value per stress point.
          int i = 0;
          foreach (System.Enum key in resultValueLists.Keys)
          {
            var valList = resultValueLists[key].ConvertAll(x => new GH_Number(x));
            resultPath = path.AppendElement(i);
            ghs.AppendRange(valList, resultPath);
            i += 1;
          }
        }
        // The combination name goes to a path derived from the last result branch with
        // Increment(-1). resultPath is still an empty path if neither dictionary had entries,
        // which the early return above rules out.
        if (isExtremeValue)
        {
          ghs.Append(new GH_String(extremeCombination), resultPath.Increment(-1));
        }
        return ghs;
      }

      /// <summary>
      /// Builds a separate copy of the result. Nested descriptors are cloned, strings copied, the
      /// result list cloned item by item, and both dictionaries rebuilt, so later changes to the
      /// clone, such as the extreme flag, do not reach this instance.
      /// </summary>
      public override AxResultValue Clone()
      {
        int intComponentID = 0;
        if (axAPIResultEnumType == typeof(ELineForce))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(ELineForce)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(ESpringForce))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(ESpringForce)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(ELineStress))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(ELineStress)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(ENodalSupportForce))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(ENodalSupportForce)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(ELineSupportForce))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(ELineSupportForce)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(GHAxCSOptResults))
        {
          intComponentID = axResultComponent == null ? (int)GHAxCSOptResults.opt_OptUtilization : (int)(GHAxCSOptResults)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(ESurfaceStress))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(ESurfaceStress)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(EXLAMSurfaceStress))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(EXLAMSurfaceStress)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(EXLAMSurfaceEfficiency))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(EXLAMSurfaceEfficiency)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(ELinkElementForce))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(ELinkElementForce)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(EEdgeConnectionForce))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(EEdgeConnectionForce)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(ESurfaceForce))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(ESurfaceForce)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(ESurfaceSupportForce))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(ESurfaceSupportForce)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(GHAxCrackWidth))
        {
          intComponentID = axResultComponent == null ? (int)GHAxCrackWidth.cwAsx : (int)(GHAxCrackWidth)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(GHAxReinforcementValues))
        {
          intComponentID = axResultComponent == null ? (int)GHAxReinforcementValues.rvAsbx : (int)(GHAxReinforcementValues)axResultComponent;
        }
        else if (axAPIResultEnumType == typeof(EShearCapacity))
        {
          intComponentID = axResultComponent == null ? 0 : (int)(EShearCapacity)axResultComponent;
        }

        var clone = new AxResultLocal(resultInterface, axAPIResultEnumType, itemID)
        {
          isExtremeValue = isExtremeValue,
          axResultCase = axResultCase?.Clone(),
          axResultComponent = axResultComponent,
          sectionPosX = sectionPosX,
          lineType = lineType?.Clone(),
          surfStressPos = surfStressPos?.Clone(),
          vertexType = vertexType?.Clone(),
          linkSection = linkSection?.Clone(),
          scpCount = scpCount,
          crossSection = crossSection?.Clone(),
          combination = combination == null ? null : string.Copy(combination),
          extremeCombination = extremeCombination == null ? null : string.Copy(extremeCombination),
        };
        // Sub-results are cloned one by one instead of sharing references.
        clone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
        // Each key is converted to an int and cast back to its concrete enum type, so the new
        // dictionary keys compare equal to the originals. A key whose type matches no branch is
        // left out of the clone.
        var cloneResultValues = new Dictionary<System.Enum, double>();
        foreach (var kvp in resultValues)
        {
          int comp = Convert.ToInt32(kvp.Key);
          if (kvp.Key.GetType() == typeof(ELineForce))
          {
            cloneResultValues.Add((ELineForce)comp, kvp.Value);
          }
          else if (kvp.Key.GetType() == typeof(ESpringForce))
          {
            cloneResultValues.Add((ESpringForce)comp, kvp.Value);
          }
          else if (kvp.Key.GetType() == typeof(ENodalSupportForce))
          {
            cloneResultValues.Add((ENodalSupportForce)comp, kvp.Value);
          }
          else if (kvp.Key.GetType() == typeof(ELineSupportForce))
          {
            cloneResultValues.Add((ELineSupportForce)comp, kvp.Value);
          }
          else if (kvp.Key.GetType() == typeof(GHAxCSOptResults))
          {
            cloneResultValues.Add((GHAxCSOptResults)comp, kvp.Value);
          }
          else if (kvp.Key.GetType() == typeof(ESurfaceStress))
          {
            cloneResultValues.Add((ESurfaceStress)comp, kvp.Value);
          }
          else if (kvp.Key.GetType() == typeof(EXLAMSurfaceStress))
          {
            cloneResultValues.Add((EXLAMSurfaceStress)comp, kvp.Value);
          }
          else if (kvp.Key.GetType() == typeof(EXLAMSurfaceEfficiency))
          {
            cloneResultValues.Add((EXLAMSurfaceEfficiency)comp, kvp.Value);
          }
          else if (kvp.Key.GetType() == typeof(ELinkElementForce))
          {
            cloneResultValues.Add((ELinkElementForce)comp, kvp.Value);
          }
          else if (kvp.Key.GetType() == typeof(EEdgeConnectionForce))
          {
            cloneResultValues.Add((EEdgeConnectionForce)comp, kvp.Value);
          }
          else if (kvp.Key.GetType() == typeof(ESurfaceForce))
          {
            cloneResultValues.Add((ESurfaceForce)comp, kvp.Value);
          }
          else if (kvp.Key.GetType() == typeof(ESurfaceSupportForce))
          {
            cloneResultValues.Add((ESurfaceSupportForce)comp, kvp.Value);
          }
          else if (axAPIResultEnumType == typeof(GHAxCrackWidth))
          {
            cloneResultValues.Add((GHAxCrackWidth)comp, kvp.Value);
          }
          else if (axAPIResultEnumType == typeof(GHAxReinforcementValues))
          {
            cloneResultValues.Add((GHAxReinforcementValues)comp, kvp.Value);
          }
          else if (axAPIResultEnumType == typeof(EShearCapacity))
          {
            cloneResultValues.Add((EShearCapacity)comp, kvp.Value);
          }
        }
        clone.resultValues = cloneResultValues;

        var cloneResultValueLists = new Dictionary<System.Enum, List<double>>();
        foreach (var kvp in resultValueLists)
        {
          // ConvertAll with an identity function gives a new list, so the clone's lists can be
          // changed independently.
          var valList = kvp.Value.ConvertAll(x => x);
          int comp = Convert.ToInt32(kvp.Key);
          // Only line stress and stress-point keys are carried over; list keys of any other enum
          // type are left out of the clone.
          if (kvp.Key.GetType() == typeof(ELineStress))
          {
            cloneResultValueLists.Add((ELineStress)comp, valList);
          }
          else if (kvp.Key.GetType() == typeof(GHAxLineStressSCP))
          {
            cloneResultValueLists.Add((GHAxLineStressSCP)comp, valList);
          }
        }
        clone.resultValueLists = cloneResultValueLists;
        return clone;
      }

      public override string ToString()
      {
        // returns the results for a single item
        StringBuilder sb = new StringBuilder();
        // The section header is written for any non-negative position unless the line type is
        // Surface. A null lineType also passes this check, because the null-conditional gives
        // null, which is not the Surface code.
        if (sectionPosX >= 0.0 && lineType?.t != ENUM_LineType.Surface.t)
        {
          string secPosString = Converter.MyDoubleToString(sectionPosX);
          sb.Append(string.Format("Section at {0}, {1} \n", secPosString, resultInterface));
        }
        else if (surfStressPos != null)
        {
          sb.Append(surfStressPos.ToString() + "\n");
        }
        // Lists take precedence here, unlike the header and tree methods, which check single
        // values first.
        if (resultValueLists.Count > 0)
        {
          var keys = resultValueLists.Keys.ToList();
          foreach (System.Enum key in keys)
          {
            var valList = resultValueLists[key].ConvertAll(x => Converter.MyDoubleToString(x));
            foreach (string val in valList)
            {
              // Stress-point lists are kept in the data but never printed.
              if (key.GetType() != typeof(GHAxLineStressSCP))
              {
                sb.Append(CamelCaseStringTools.GetWordWithoutPrefix(key) + ": ");
                sb.Append(val + " \n");
              }
            }
          }
        }
        else if (resultValues.Count > 0)
        {
          var keys = resultValues.Keys.ToList();
          foreach (System.Enum key in keys)
          {
            sb.Append(CamelCaseStringTools.GetWordWithoutPrefix(key) + ": ");
            string val = Converter.MyDoubleToString(resultValues[key]);
            sb.Append(val + " \n");
          }
        }
        // Extreme results end with the governing combination, set off by blank lines.
        if (isExtremeValue)
        {
          sb.AppendLine();
          sb.Append("Case: ").Append(extremeCombination).AppendLine();
          sb.AppendLine();
        }
        return sb.ToString();
      }
    }

    public partial class AxResultDisplacementNode : AxResultValue
    {
      public override string Key { get; } = "NodeDisplacement";
      /// <summary>
      /// The -1 default marks a node result, and GetColumnHeaders and ConvertToGHStructure use the
      /// item type to decide whether this field or itemID comes first.
      /// </summary>
      public double sectionPosX = -1; // position of the local result, [0?1] on each line, [-1] in case of node displacement
      public string extremeCombination = null;
      /// <summary>
      /// Filled through a ref parameter by the AxisVM displacement calls, or from the result-case
      /// names in StoreCombinationString. A non-null value means that lookup has already happened.
      /// </summary>
      private string combination = null; // internal use

      /// <summary>
      /// Filled only by FillDictWithResults. Keys are EDisplacement members in a fixed order.
      /// </summary>
      public Dictionary<System.Enum, double> resultValues = new Dictionary<System.Enum, double>(); // single value

      /// <summary>
      /// Creates an empty template that describes the result type. The descriptions map each
      /// EDisplacement component to its meaning and unit. Real result instances come from
      /// CreateNewInstance.
      /// </summary>
      public AxResultDisplacementNode()
      {
        this.resultInterface.t = GHAxResultInterface.rtDisplacement;
        this.itemType.t = GHAxItemType.itNode;
        
        this.axAPIResultEnumType = typeof(EDisplacement);
        this.resCompDesciptions = new Dictionary<System.Enum, string>()
        {
          { DS_UX, "Displacement in global x direction [m]" },
          { DS_UY, "Displacement in global y direction [m]" },
          { DS_UZ, "Displacement in global z direction [m]" },
          { DS_FIX, "Rotation about the global x direction [rad]" },
          { DS_FIY, "Rotation about the global y direction [rad]" },
          { DS_FIZ, "Rotation about the global z direction [rad]" },
          { DS_TOTAL_U, "Resultant displacement (global) [m]" },
          { DS_TOTAL_FI, "Resultant rotation (global) [rad]" },
        };
      }
      /// <summary>
      /// IDs below 1 give a null component, which means all components. Any other ID is cast
      /// straight to EDisplacement without a range check, so 3 becomes the member whose value is 3.
      /// </summary>
      public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
      {
        System.Enum resultComponent;
        if (resultComponentEnumID < 1) resultComponent = null;
        else resultComponent = (EDisplacement)resultComponentEnumID;
        return new AxResultDisplacementNode
        {
          itemID = itemID,
          axResultCase = axResultCase,
          axResultComponent = resultComponent,
        };
      }

      /// <summary>
      /// Reads one node's displacements for the stored result case. Load cases and combinations
      /// return all components at once. Envelopes and critical combinations need a single
      /// component, because AxisVM picks the governing combination for that component. The
      /// combination name comes back through the ref argument and is kept in combination.
      /// </summary>
      public override void StoreResults(AxisVM.IAxisVMModel axModel)
      {
        IAxisVMResults res = axModel.Results;
        IAxisVMDisplacements displ = res.Displacements;
        var vType = axResultCase.GetResultCaseType();
        if (vType == null)
        {
          // Returns before FillDictWithResults is reached, so the instance stays empty and
          // ConvertToGHStructure will return an empty structure for it.
          AddError(null, "Node Displacement", "Type of the result case could not be identified.");
          return;
        }
        var analysisType = axResultCase.GetAnalysisType().t;
        int id = axResultCase.lcOrEnvID;
        // A level, shape or time of 0 or less is sent as 1, so a case without steps still asks for
        // the first one.
        int shapeOrTimeStep = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
        var nodDispVals = new RDisplacementValues(); // get results
        switch (vType.t)
        {
          case EResultType.rtLoadCase:
            int errCodeL = displ.GetNodalDisplacementByLoadCaseId(itemID, id, shapeOrTimeStep, analysisType, ELongBoolean.lbFalse, ref nodDispVals, ref combination);
            // An error code of 0 or less is reported, but the switch still falls through to
            // FillDictWithResults with the locally created values object.
            if (errCodeL <= 0)
              AddError(Converter.GetErrorEnumMember<EDisplacementsError>(errCodeL), "Nodal Displacement", string.Format("Node #{0}: get displacements by load case ID has failed.", itemID));
            break;
          case EResultType.rtLoadCombination:
            int errCodeLC = displ.GetNodalDisplacementByLoadCombinationId(itemID, id, shapeOrTimeStep, analysisType, ELongBoolean.lbFalse, ref nodDispVals, ref combination);
            if (errCodeLC <= 0)
              AddError(Converter.GetErrorEnumMember<EDisplacementsError>(errCodeLC), "Nodal Displacement", string.Format("Node #{0}: get displacements by load combination ID has failed.", itemID));
            break;
          case EResultType.rtEnvelope:
            // An envelope needs a single component, so a request for all components stores
            // nothing.
            if (axResultComponent == null) return;
            EDisplacement strainEnv = (EDisplacement)axResultComponent;
            // The envelope is selected by UID on the shared Displacements object before the call,
            // so this order must be kept.
            displ.EnvelopeUID = axResultCase.lcOrEnvUID;
            int errCodeEnv = displ.GetEnvelopeNodalDisplacement(itemID, axResultCase.minMaxType.t, analysisType, ELongBoolean.lbFalse, strainEnv, ref nodDispVals, ref combination);
            if (errCodeEnv <= 0)
              AddError(Converter.GetErrorEnumMember<EDisplacementsError>(errCodeEnv), "Nodal Displacement", string.Format("Node #{0}: get envelope displacements has failed.", itemID));
            break;
          case EResultType.rtCritical:
            if (axResultComponent == null) return;
            EDisplacement strainCLC = (EDisplacement)axResultComponent;
            // The combination type is passed as well, to choose the kind of critical combination.
            int errCodeCrit = displ.GetCriticalNodalDisplacement(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, ELongBoolean.lbFalse, strainCLC, ref nodDispVals, ref combination);
            if (errCodeCrit <= 0)
              AddError(Converter.GetErrorEnumMember<EDisplacementsError>(errCodeCrit), "Nodal Displacement", string.Format("Node #{0}: get displacements for critical combination has failed.", itemID));
            break;
        }
        // Runs after every case that did not return early. A result-case type that matches no case
        // still fills the dictionary from the empty values object.
        FillDictWithResults(nodDispVals); // fill dictionaries with results
      }

      /// <summary>
      /// Accepts only RDisplacementValues and reports false for anything else. Dictionary.Add
      /// throws on an existing key, so each instance can be filled only once. A second StoreResults
      /// on the same object would fail.
      /// </summary>
      public override bool FillDictWithResults(object results)
      {
        if (results is RDisplacementValues rDispVal)
        {
          // The insertion order fixes the branch index of each component: DS_UX is 0 and DS_TOTAL_FI is 7.
          // Headers and data branches both rely on it.
          resultValues.Add(DS_UX, rDispVal.ex);
          resultValues.Add(DS_UY, rDispVal.ey);
          resultValues.Add(DS_UZ, rDispVal.ez);
          resultValues.Add(DS_FIX, rDispVal.Fx);
          resultValues.Add(DS_FIY, rDispVal.Fy);
          resultValues.Add(DS_FIZ, rDispVal.Fz);
          resultValues.Add(DS_TOTAL_U, rDispVal.eR);
          resultValues.Add(DS_TOTAL_FI, rDispVal.fR);
          return true;
        }
        return false;
      }

      /// <summary>
      /// Unboxes to EDisplacement, so the chosen component must not be null. The lookup throws if
      /// the dictionary was never filled.
      /// </summary>
      public override double GetResultComponentValue(GH_Path path, System.Enum resultComponent = null)
      {
        System.Enum resCompEnum = axResultComponent == null ? resultComponent : axResultComponent;
        return resultValues[(EDisplacement)resCompEnum];
      }

      public override AxResultValue GetExtremeResultValue(GH_Path path)
      {
        AxResultValue extResVal = Clone();
        extResVal.isExtremeValue = true;
        return extResVal;
      }

      /// <summary>
      /// Sets the combination name shown for an extreme value. If StoreResults already captured a
      /// name, it is reused without calling the API again. Otherwise load cases and combinations
      /// use their own names, and envelopes and critical combinations query AxisVM again only to
      /// get the name back through the ref argument.
      /// </summary>
      public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
      {
        if (combination == null)
        {
          IAxisVMResults res = axModel.Results;
          IAxisVMDisplacements displ = res.Displacements;
          var vType = axResultCase.GetResultCaseType();
          if (vType == null)
          {
            AddError(null, "Node Displacement", "Type of the result case could not be identified.");
            return;
          }
          var analysisType = axResultCase.GetAnalysisType().t;
          int id = axResultCase.lcOrEnvID;
          int shapeOrTimeStep = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
          var nodDispVals = new RDisplacementValues(); // get results
          switch (vType.t)
          {
            case EResultType.rtLoadCase:
              // String.Copy gives the instance its own string object instead of sharing the one
              // held by the result case.
              combination = string.Copy(axResultCase.loadCaseName);
              break;
            case EResultType.rtLoadCombination:
              combination = string.Copy(axResultCase.loadCombName);
              break;
            case EResultType.rtEnvelope:
              // With no component the method returns before extremeCombination is assigned, so it
              // keeps its previous value.
              if (axResultComponent == null) return;
              EDisplacement strainEnv = (EDisplacement)axResultComponent;
              displ.EnvelopeUID = axResultCase.lcOrEnvUID;
              int errCodeEnv = displ.GetEnvelopeNodalDisplacement(itemID, axResultCase.minMaxType.t, analysisType, ELongBoolean.lbFalse, strainEnv, ref nodDispVals, ref combination);
              if (errCodeEnv <= 0)
                AddError(Converter.GetErrorEnumMember<EDisplacementsError>(errCodeEnv), "Nodal Displacement", string.Format("Node #{0}: get envelope displacements has failed.", itemID));
              break;
            case EResultType.rtCritical:
              if (axResultComponent == null) return;
              EDisplacement strainCLC = (EDisplacement)axResultComponent;
              int errCodeCrit = displ.GetCriticalNodalDisplacement(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, ELongBoolean.lbFalse, strainCLC, ref nodDispVals, ref combination);
              if (errCodeCrit <= 0)
                AddError(Converter.GetErrorEnumMember<EDisplacementsError>(errCodeCrit), "Nodal Displacement", string.Format("Node #{0}: get displacements for critical combination has failed.", itemID));
              break;
          }
        }
        // Reached after every case that did not return early, including a failed API call, in
        // which case the copied value may still be null.
        extremeCombination = combination;
      }

      /// <summary>
      /// Sectioned items get one Section column. Nodes get ResultCase and NodeID, matching the
      /// result-case string and node ID that ConvertToGHStructure writes ahead of the values.
      /// </summary>
      public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
      {
        var headerList = new List<string>();
        if (ResultHandler.ItemsWithSections.Contains(itemType.t))
        {
          headerList.Add("Section");
        }
        else
        {
          headerList.Add("ResultCase");
          headerList.Add("NodeID");
        }

        // Component names keep dictionary order, so each header lines up with its branch index.
        var resultHeaders = resultValues.Keys.Select(x => CamelCaseStringTools.GetWordWithoutPrefix(x.ToString(), 2)).ToList();
        headerList.AddRange(resultHeaders);
        if (extremeCombination != null && extremeCombination != "") headerList.Add("Combination");
        return headerList;
      }

      /// <summary>
      /// Lays out node results as a table per result case. For a node, path {3;12} writes the case
      /// name once to {3}, the node ID to {3;0}, and component i to {3;0;i}. The next node under
      /// case 3 appends to the same branches, so {3;0} becomes the ID column and {3;0;i} the column
      /// for component i.
      /// </summary>
      public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
      {
        if (resultValues.Count == 0) return new GH_Structure<IGH_Goo>();

        // if the itemType is the storing itemType (nodes); inside a line/member, the line/member writes the result case
        if (itemType.t == this.itemType.t)
        {
          // The result case is written only by the first item under a parent path. The existence
          // and count check keeps later nodes from writing it again.
          var parentPath = path.CullElement();
          if (!(ghs.PathExists(parentPath) && ghs.get_Branch(parentPath).Count > 0))
            ghs.Append(new GH_String(axResultCase.ToString()), parentPath);
        }

        // the local resVal is with the same itemType like the input itemType -> they share the same key in the dictionary
        // if itemType of the result value is a node -> add the nodeID -> tree becomes ResultcaseNumber.NodeID
        double secPos = 0.0;
        var currentPath = path;
        bool itemTypeWithSection = ResultHandler.ItemsWithSections.Contains(itemType.t);
        if (itemTypeWithSection)
        {
          secPos = sectionPosX;
        }
        else
        {
          // All nodes of one result case are merged into branch 0 under the parent, so the last
          // path element is dropped on purpose.
          currentPath = path.CullElement().AppendElement(0);
          // For nodes the leading number is the ID, stored as a double in a GH_Number, while
          // sectioned items use their position.
          secPos = itemID;
        }
        ghs.Append(new GH_Number(secPos), currentPath);
        // Values come out in insertion order, DS_UX to DS_TOTAL_FI.
        var resultList = resultValues.Keys.Select(x => new GH_Number(resultValues[x])).ToList();
        var resultPath = new GH_Path();
        for (int i = 0; i < resultValues.Count; i++)
        {
          resultPath = currentPath.AppendElement(i);
          ghs.Append(resultList[i], resultPath);
        }
        // Uses the last result branch, as AxResultLocal does. For nodes this is the same derived
        // path for every node of the case.
        if (isExtremeValue)
        {
          ghs.Append(new GH_String(extremeCombination), resultPath.Increment(-1));
        }
        return ghs;
      }
    }
  }
}
