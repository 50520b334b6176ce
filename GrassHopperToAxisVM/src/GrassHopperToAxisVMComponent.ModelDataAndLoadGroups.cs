/*
 * Caches the AxisVM model's collections in fields, records what an opened model already holds, and
 * writes Grasshopper load groups and load combinations into that model. InitializeModelContents
 * has to run once axModel and appData.axApp are set, because FillModelData, LoadGroupFill and
 * LoadCombinationFill read only the cached fields. FillModelData stores the counts and UIDs of
 * existing nodes, lines, surfaces and domains, plus the materials and cross sections, walking each
 * collection with 1-based indices. Both fill methods call Add, recover the index of an existing
 * entry by name when Add does not return a usable index, and return clones of the updated values.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using Color = System.Drawing.Color;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent : AxGH_Component
    {
        /// <summary>
        /// Copies each collection reference from axModel into a field of the same role so later
        /// methods need no further lookups on the model.
        /// </summary>
        void InitializeModelContents()
        {
            axNodes = axModel.Nodes;
            axLines = axModel.Lines;
            axMembers = axModel.Members;
            axMaterials = axModel.Materials;
            axCrossSections = axModel.CrossSections;
            axLoads = axModel.Loads;
            axLoadcases = axModel.LoadCases;
            axNodalSupports = axModel.NodalSupports;
            axNodesSupports = axModel.NodesSupports;
            axSurfaces = axModel.Surfaces;
            axCalculation = axModel.Calculation;
            axWindows = axModel.Windows;
            axDomains = axModel.Domains;
            axLoadGroups = axModel.LoadGroups;
            axLoadCombinations = axModel.LoadCombinations;
            axLineSupports = axModel.LineSupports;
            axDomainSupports = axModel.DomainSupports;
            axSurfaceSupports = axModel.SurfaceSupports;
            axLoadPanels = axModel.LoadPanels;
            axRigidBodies = axModel.RigidBodies;
            axReferences = axModel.References;
            axEdgeConnections = axModel.EdgeConnections;
            axDiaphragms = axModel.Diaphragm;
            axLinkElements = axModel.LinkElements;
            axXLAMPanels = axModel.XLAMpanels;
            axSpringParams = axModel.SpringParams;
            axWindLoad = axModel.WindLoad;
            axSettings = axModel.Settings;
            // Sets NodeBreaksUnmeshedMember to false on the model settings during initialization,
            // before either fill method adds anything.
            axSettings.NodeBreaksUnmeshedMember = ELongBoolean.lbFalse;

            // The object creator is taken from the application object in appData, not from
            // axModel.
            axObjectCreator = appData.axApp.ObjectCreator;

            axStoreys = axModel.Storeys;
            axMembersSupports = axModel.MembersSupports;
            axMovingLoads = axModel.MovingLoads;
            axCustomParts = axModel.CustomParts;
        }
        /// <summary>
        /// Appends to the UID and material/cross-section lists without clearing them, so they
        /// reflect the model only if they start empty.
        /// </summary>
        public void FillModelData()
        {
            nodeCountInFile = axNodes.Count;
            lineCountInFile = axLines.Count;
            surfaceCountInFile = axSurfaces.Count;
            domainCountInFile = axDomains.Count;

            // AxisVM collection indices start at 1, so each loop runs from 1 up to and including
            // Count.
            for (int i = 1; i <= nodeCountInFile; i++)
                this.pointUIDsInFile.Add(axNodes.get_UID(i));
            for (int i = 1; i <= lineCountInFile; i++)
                this.lineUIDsInFile.Add(axLines.get_UID(i));
            for (int i = 1; i <= surfaceCountInFile; i++)
                this.surfaceUIDsInFile.Add(axSurfaces.get_UID(i));
            for (int i = 1; i <= domainCountInFile; i++)
                this.domainUIDsInFile.Add(axDomains.get_UID(i));

            for (int i = 1; i <= axMaterials.Count; i++)
            {
                // The loop index i is stored as the material's index in the model.
                appData.matlsInModel.Add(new MaterialData(
                    axMaterials[i].NationalDesignCode,
                    axMaterials[i].Name,
                    i
                    ));
            }
            for (int i = 1; i <= axCrossSections.Count; i++)
            {
                // The second argument is passed as an empty string; shape, name and 1-based index
                // come from the model.
                appData.crsInModel.Add(new CrossSectionData(
                    axCrossSections[i].CrossSectionShapeEx,
                    "",
                    axCrossSections[i].Name,
                    i
                    ));
            }
        }

        /// <summary>
        /// Keeps the first segment and the last two, joined by "\...", once the path has more than
        /// four backslash-separated parts; for example "C:\a\b\c\d.3dm" has five parts and becomes
        /// "C:\...\c\d.3dm", while "C:\a\b.3dm" is returned unchanged.
        /// </summary>
        public string ShortFilePathForDlgs(string filepath)
        {
            string[] list1 = filepath.Split('\\');
            List<string> substrings = new List<string>();
            foreach (string s in list1)
                substrings.Add(s);
            string shortened;
            if (substrings.Count > 4)
                shortened = substrings[0] + @"\..." + @"\" + substrings[substrings.Count - 2] + @"\" + substrings[substrings.Count - 1];
            else
                shortened = filepath;
            return shortened;
        }


        /// <summary>
        /// Null entries are skipped, so the returned list can be shorter than the input.
        /// </summary>
        public List<Structs.AxLoadGroup> LoadGroupFill(List<AxLoadGroup> lgs)
        {
            List<Structs.AxLoadGroup> currLGS = new List<Structs.AxLoadGroup>();
            for (int i = 0; i < lgs.Count; i++)
            {
                if (lgs[i] == null)
                    continue;
                // The enum values are converted by name through ToString and Enum.Parse, so each
                // name must match an AxisVM enum member or Enum.Parse throws.
                lgs[i].Value.axisid = axLoadGroups.Add(
                    lgs[i].Value.nameID,
                    (ELoadGroupType)Enum.Parse(typeof(ELoadGroupType), lgs[i].Value.lgt.t.ToString()),
                    lgs[i].Value.simultan == true ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                    (EGroupCombinationType)Enum.Parse(typeof(EGroupCombinationType), lgs[i].Value.lgct.t.ToString())
                    );
                // A negative result is treated as a failed Add, and the index is looked up by
                // name; with several matches the last one wins, and with none axisid keeps the
                // negative value.
                if (lgs[i].Value.axisid < 0)
                {
                    for (int j = 1; j <= axLoadGroups.Count; j++)
                    {
                        if (axLoadGroups[j].Name.Equals(lgs[i].Value.nameID))
                        {
                            lgs[i].Value.axisid = j;
                        }
                    }
                }
                // The clone is taken after axisid is written, so the returned copy carries the
                // model index.
                currLGS.Add(lgs[i].Value.Clone());
            }
            return currLGS;
        }

        /// <summary>
        /// Resolves each load case by UID, adds the combination with the surviving cases, and
        /// writes the resulting index and UID back onto the input value.
        /// </summary>
        public List<Structs.AxLoadCombination> LoadCombinationFill(List<AxLoadCombination> lcos)
        {
            List<Structs.AxLoadCombination> currLCOS = new List<Structs.AxLoadCombination>();
            for (int i = 0; i < lcos.Count; i++)
            {
                if (lcos[i] == null)
                    continue;

                List<int> lcaseIDS = new List<int>();
                List<int> keptFactorIdx = new List<int>();
                // lcIdx is incremented before the null check so it counts every position,
                // including skipped ones, and keeps factors aligned with their cases.
                int lcIdx = -1;
                foreach (var lc in lcos[i].Value.loadcases)
                {
                    lcIdx++;
                    if (lc == null)
                        continue;

                    int lc_id = axLoadcases.get_IndexOfUID(lc.axisUID);
                    // An index of zero or below means the UID is not in the model; that case is
                    // reported and left out, and its factor is left out with it.
                    if (lc_id <= 0)
                        AddError(Converter.GetErrorEnumMember<ELoadCasesError>(lc_id), "Load Combination",
                            "Load case called '" + lc.lcName + " has not been found in the model.'", "");
                    else
                    {
                        lcaseIDS.Add(lc_id);
                        keptFactorIdx.Add(lcIdx);
                    }
                }
                // Factors are filtered by the kept positions; for cases [A, null, C] with factors
                // [1.35, 1.5, 1.0], positions 0 and 2 are kept, giving factors [1.35, 1.0] paired
                // with the IDs of A and C.
                var lCombo_id = axLoadCombinations.Add(
                    lcos[i].Value.nameID,
                    (ECombinationType)Enum.Parse(typeof(ECombinationType), lcos[i].Value.lct.t.ToString()),
                    lcos[i].Value.factors.Where((f, k) => keptFactorIdx.Contains(k)).ToArray(),
                    lcaseIDS.ToArray()
                    );

                // A non-positive result leads to a search by name; the last match supplies both
                // index and UID, and only when nothing matches is an error reported with the code
                // Add returned.
                if (lCombo_id <= 0)
                {
                    bool comboFound = false;
                    for (int j = 1; j <= axLoadCombinations.Count; j++)
                    {
                        if (axLoadCombinations.get_Name(j).Equals(lcos[i].Value.nameID))
                        {
                            lcos[i].Value.axisid = j;
                            lcos[i].Value.axisUID = axLoadCombinations.get_UID(j);
                            comboFound = true;
                        }
                    }
                    if (comboFound is false)
                        AddError(Converter.GetErrorEnumMember<ELoadCombinationsError>(lCombo_id),
                            "Load Combination",
                            "Load combination called '" + lcos[i].Value.nameID + " has not been created.'", "");
                }
                else
                {
                    // On success the returned index is used directly and the UID is read back from
                    // the model at that index.
                    lcos[i].Value.axisid = lCombo_id;
                    lcos[i].Value.axisUID = axLoadCombinations.get_UID(lCombo_id);
                }
                currLCOS.Add(lcos[i].Value.Clone());
            }
            return currLCOS;
        }
    }
}
