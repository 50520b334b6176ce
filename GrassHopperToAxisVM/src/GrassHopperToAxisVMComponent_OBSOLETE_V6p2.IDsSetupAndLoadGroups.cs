/*
 * Connects to a hidden AxisVM application, opens or creates a model, and caches its object
 * collections in the fields below. It also converts between AxisVM indices and UIDs and writes
 * link elements, load groups and load combinations into the model. Initialize must run first: it
 * starts the application, waits for it to load, loads or creates the model, caches the collection
 * handles, and then reads what the model already holds. The ID helpers and the Fill/Draw methods
 * read those cached handles. The Fill/Draw methods write the returned AxisVM id back onto each
 * input item and return clones of the items.
 */
using AxisVM;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace GrassHopperToAxisVM
{
    // Obsolete version of this component
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V6p2 : AxGH_Component
    {
        /// <summary>
        /// Every handle stays null until Initialize runs. axApp is set in
        /// InitializeAxisVMApplication, axModels and axModel in LoadModel, and the rest in
        /// InitializeModelContents. Any method that uses one of them before then fails on a null
        /// reference.
        /// </summary>
        AxisVMApplication axApp;
        AxisVMModels axModels;
        AxisVMModel axModel;
        AxisVMNodes axNodes;
        AxisVMLines axLines;
        AxisVMCrossSections axCrossSections;
        AxisVMMaterials axMaterials;
        AxisVMMembers axMembers;
        AxisVMLoads axLoads;
        AxisVMLoadCases axLoadcases;
        AxisVMNodalSupports axNodalSupports;
        AxisVMNodesSupports axNodesSupports;
        AxisVMSurfaces axSurfaces;
        AxisVMDomains axDomains;
        AxisVMCalculation axCalculation;
        AxisVMWindows axWindows;
        AxisVMLoadGroups axLoadGroups;
        AxisVMLoadCombinations axLoadCombinations;
        IAxisVMLineSupports axLineSupports;
        IAxisVMSurfaceSupports axSurfaceSupports;
        IAxisVMDomainSupports axDomainSupports;
        IAxisVMLoadPanels axLoadPanels;
        IAxisVMRigidBodies axRigidBodies;
        IAxisVMReferences axReferences;
        AxisVMEdgeConnections axEdgeConnections;
        AxisVMDiaphragm axDiaphragms;
        AxisVMLinkElements axLinkElements;
        AxisVMXLAMpanels axXLAMPanels;
        AxisVMSpringParams axSpringParams;
        AxisVMWindLoad axWindLoad;
        AxisVMSettings axSettings;
        AxisVMObjectCreator axObjectCreator;
        AxisVMStoreys axStoreys;
        AxisVMMembersSupports axMembersSupports;

        /// <summary>
        /// Copies one line's spring settings into an AxisVM line attribute record. The record is
        /// passed by ref so the caller's record receives the changes. A seismic isolator gets only
        /// its isolator index and D2, and its SpringCharacteristics are left as they were. Any
        /// other spring type gets six spring-characteristic ids instead. Each id that is zero or
        /// negative becomes 0, so a scX.axisid of -1 gives x = 0.
        /// </summary>
        void SetLineSpring(Structs.AxisLine settings, ref RLineAttr_V161 attr)
        {
            attr.LineType = settings.lineType.t;
            attr.SpringType = settings.springType.t;

            if (attr.SpringType == ESpringDirection.ESD_SEISMIC_ISOLATOR)
            {
                attr.SeismicIsolatorIndex = settings.seismicIsolatorIndex;
                attr.IsolatorD2 = settings.isolatorD2;
            }
            else
            {
                attr.SpringCharacteristics = new RSpringCharacteristics
                {
                    x = settings.springCharacteristics.scX.axisid > 0 ? settings.springCharacteristics.scX.axisid : 0,
                    y = settings.springCharacteristics.scY.axisid > 0 ? settings.springCharacteristics.scY.axisid : 0,
                    z = settings.springCharacteristics.scZ.axisid > 0 ? settings.springCharacteristics.scZ.axisid : 0,
                    xx = settings.springCharacteristics.scXX.axisid > 0 ? settings.springCharacteristics.scXX.axisid : 0,
                    yy = settings.springCharacteristics.scYY.axisid > 0 ? settings.springCharacteristics.scYY.axisid : 0,
                    zz = settings.springCharacteristics.scZZ.axisid > 0 ? settings.springCharacteristics.scZZ.axisid : 0
                };
            }
        }

        /// <summary>
        ///  Add AXIS IDs to members
        /// </summary>
        /// <param name="source"></param>
        public List<Structs.AxisMember> UpdateIDs(List<Structs.AxisMember> source)
        {
            // The members are changed in place, and the same list is returned. Each member's
            // stored UIDs are translated to current model indices before its index lists are
            // cleared and refilled. UIDs that no longer resolve are dropped, so an ID list can end
            // up shorter than its UID list.
            foreach (Structs.AxisMember mem in source)
            {

                List<int> pointIDTemp = GetPointIDsFromUIDs(mem.axisUID_point);
                List<int> lineIDTemp = GetLineIDsFromUIDs(mem.axisUID_line);
                List<int> surfaceIDTemp = GetMeshSurfaceIDsFromUIDs(mem.axisUID_meshSurface);
                List<int> domainIDTemp = GetDomainIDsFromUIDs(mem.axisUID_domain);
                List<int> membersTemp = GetMemberIDsFromUIDs(mem.axisUID_member);

                // reset IDs
                mem.ClearPointIDs();
                mem.ClearLineIDs();
                mem.ClearMeshSurfaceIDs();
                mem.ClearDomainIDs();
                mem.ClearMemberIDs();

                // set the current IDs
                mem.AddPointIDs(pointIDTemp.ToArray());
                mem.AddLineIDs(lineIDTemp.ToArray());
                mem.AddMeshSurfaceIDs(surfaceIDTemp.ToArray());
                mem.AddDomainIDs(domainIDTemp.ToArray());
                mem.AddMemberIDs(membersTemp.ToArray());

            }
            return source;
        }

        /// <summary>
        ///  Clear AXIS IDs in members (necessery step before sending)
        /// </summary>
        /// <param name="source"></param>
        public List<Structs.AxisMember> ClearIDs(List<Structs.AxisMember> source)
        {
            // Empties only the index lists and keeps the UIDs, so UpdateIDs can later rebuild the
            // indices from them.
            foreach (Structs.AxisMember mem in source)
            {
                // reset IDs
                mem.ClearPointIDs();
                mem.ClearLineIDs();
                mem.ClearMeshSurfaceIDs();
                mem.ClearDomainIDs();
                mem.ClearMemberIDs();
            }
            return source;
        }

        /// <summary>
        ///  Clear AXIS UIDs in members (necessery step before sending)
        /// </summary>
        /// <param name="source"></param>
        public List<Structs.AxisMember> ClearUIDs(List<Structs.AxisMember> source)
        {
            // Empties the UID lists only. The index lists are left untouched.
            foreach (Structs.AxisMember mem in source)
            {
                // reset IDs
                mem.ClearPointUIDs();
                mem.ClearLineUIDs();
                mem.ClearMeshSurfaceUIDs();
                mem.ClearDomainUIDs();
                mem.ClearMemberUIDs();
            }
            return source;
        }

        /// <summary>
        /// Maps AxisVM node indices to UIDs one for one. A null array gives an empty list. Each
        /// element is unboxed to int, so an array holding anything other than ints throws
        /// InvalidCastException.
        /// </summary>
        public List<int> GetPointUIDs(Array input)
        {
            List<int> pointUIDTemp = new List<int>();
            if (input == null)
            {
                return pointUIDTemp;
            }
            foreach (int point in input)
            {
                pointUIDTemp.Add(axNodes.get_UID(point));
            }
            return pointUIDTemp;
        }
        /// <summary>
        /// Reverse lookup from UIDs to current node indices. Only positive results are kept, so
        /// UIDs that are missing from the model are silently skipped. Unlike GetPointUIDs, the
        /// input must not be null, because foreach over null throws.
        /// </summary>
        public List<int> GetPointIDsFromUIDs(List<int> input)
        {
            List<int> pointIDTemp = new List<int>();
            foreach (int point in input)
            {
                if (axNodes.get_IndexOfUID(point) > 0)
                {
                    pointIDTemp.Add(axNodes.get_IndexOfUID(point));
                }
            }
            return pointIDTemp;
        }
        /// <summary>
        /// Same mapping as GetPointUIDs, for line indices. Null input gives an empty list.
        /// </summary>
        public List<int> GetLineUIDs(Array input)
        {
            List<int> lineUIDTemp = new List<int>();
            if (input == null)
            {
                return lineUIDTemp;
            }
            foreach (int line in input)
            {
                lineUIDTemp.Add(axLines.get_UID(line));
            }
            return lineUIDTemp;
        }
        /// <summary>
        /// Same lookup as GetPointIDsFromUIDs, for lines. Unresolved UIDs (index of zero or less)
        /// are dropped.
        /// </summary>
        public List<int> GetLineIDsFromUIDs(List<int> input)
        {
            List<int> lineIDTemp = new List<int>();
            foreach (int line in input)
            {
                if (axLines.get_IndexOfUID(line) > 0)
                {
                    lineIDTemp.Add(axLines.get_IndexOfUID(line));
                }
            }
            return lineIDTemp;
        }
        /// <summary>
        /// Same mapping, for surface indices. Null input gives an empty list.
        /// </summary>
        public List<int> GetMeshSurfaceUIDs(Array input)
        {
            List<int> surfaceUIDTemp = new List<int>();
            if (input == null)
            {
                return surfaceUIDTemp;
            }
            foreach (int surface in input)
            {
                surfaceUIDTemp.Add(axSurfaces.get_UID(surface));
            }
            return surfaceUIDTemp;
        }
        /// <summary>
        /// Same lookup, for surfaces. Unresolved UIDs are dropped.
        /// </summary>
        public List<int> GetMeshSurfaceIDsFromUIDs(List<int> input)
        {
            List<int> meshSurfaceIDTemp = new List<int>();
            foreach (int surface in input)
            {
                if (axSurfaces.get_IndexOfUID(surface) > 0)
                {
                    meshSurfaceIDTemp.Add(axSurfaces.get_IndexOfUID(surface));
                }
            }
            return meshSurfaceIDTemp;
        }
        /// <summary>
        /// Same mapping, for domain indices. Null input gives an empty list.
        /// </summary>
        public List<int> GetDomainUIDs(Array input)
        {
            List<int> domainUIDTemp = new List<int>();
            if (input == null)
            {
                return domainUIDTemp;
            }
            foreach (int domain in input)
            {
                domainUIDTemp.Add(axDomains.get_UID(domain));
            }
            return domainUIDTemp;
        }
        /// <summary>
        /// Same lookup, for domains. Unresolved UIDs are dropped.
        /// </summary>
        public List<int> GetDomainIDsFromUIDs(List<int> input)
        {
            List<int> domainIDTemp = new List<int>();
            foreach (int domain in input)
            {
                if (axDomains.get_IndexOfUID(domain) > 0)
                {
                    domainIDTemp.Add(axDomains.get_IndexOfUID(domain));
                }
            }
            return domainIDTemp;
        }
        /// <summary>
        /// Member version of the UID-to-index lookup. The index is fetched once and reused rather
        /// than queried twice.
        /// </summary>
        public List<int> GetMemberIDsFromUIDs(List<int> input)
        {
            List<int> memberIDTemp = new List<int>();
            foreach (int member in input)
            {
                int mi = axMembers.get_IndexOfUID(member);
                if (mi > 0)
                {
                    memberIDTemp.Add(mi);
                }
            }
            return memberIDTemp;
        }

        /// <summary>
        /// Appends an entry to errorList. LoadModel calls this with a null error enum, so the error
        /// argument may be null here.
        /// </summary>
        public override void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
        }

        /// <summary>
        /// The order is required. The application must exist before the wait, the model must be
        /// loaded before its collections are cached, and the caches must be set before
        /// FillModelData reads them. FillModelData runs whenever filename is not null. That
        /// includes an empty string and a path that did not exist, in which case it reads the newly
        /// created model.
        /// </summary>
        public void Initialize(string filename)
        {
            /// start AXIS VM
            this.InitializeAxisVMApplication();
            this.CheckLoadingOfAxisVMApplication();

            /// check if given AXIS file path is exist, load model from it. If the filepath is unexisted, the create a dummy model and save as the given path.
            this.LoadModel(filename);


            /// set model contents
            this.InitializeModelContents();

            /// fill the model in the DLL with the model data
            if (filename != null)
                this.FillModelData();
        }

        /// <summary>
        /// Creates a new AxisVM COM application instance, hidden (Visible = 0) and with
        /// CloseOnLastReleased set to 0. The instance is stored in appData, and axApp is aliased to
        /// the same object.
        /// </summary>
        private void InitializeAxisVMApplication()
        {
            this.appData = new Structs.AxisAppData();
            this.appData.axApp = new AxisVMApplicationClass
            {
                CloseOnLastReleased = 0,
                AskCloseOnLastReleased = ELongBoolean.lbTrue,
                Visible = 0,
            };
            this.axApp = appData.axApp;
        }
        private void CheckLoadingOfAxisVMApplication()
        {
            // Blocks the calling thread, polling every 100 ms until the application reports itself
            // loaded. There is no time limit.
            while (axApp.Loaded != ELongBoolean.lbTrue)
            {
                Thread.Sleep(100);
            }
        }
        private void LoadModel(string filename)
        {
            // If the file exists, it is loaded into model slot 1, since the model collection is
            // indexed from 1. A failed load only adds a warning and leaves ModelFilePath
            // unchanged.
            this.axModels = axApp.Models;

            if (File.Exists(filename))
            {
                this.axModel = this.axModels[1];
                ELongBoolean check = axModel.LoadFromFile(filename);
                if (check == ELongBoolean.lbFalse)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM model could not be loaded. Double-check the file path, please.");
                }
                else
                {
                    appData.ModelFilePath = filename;
                }
            }
            else
            {
                // New() returns the index of the model it adds, and that index selects the model.
                // The new model is saved to filename only when a non-empty path is given. A failed
                // save is recorded in errorList rather than thrown.
                this.axModel = this.axModels[this.axModels.New()];
                if (filename != null && filename != "")
                {
                    ELongBoolean check = axModel.SaveToFile(filename, 0);
                    if (check == ELongBoolean.lbFalse)
                        this.AddError(null, "Save model", "Model could not be saved to " + filename + ".");
                    else
                        appData.ModelFilePath = filename;
                }
                if (filename == null || filename == "")
                    appData.ModelFilePath = "";

                // This reset of cached materials, cross sections, errors, ID/UID lists and
                // sent-item lists happens only when a new model is created. Loading an existing
                // file keeps them as they were.
                appData.matlsInModel.Clear();
                appData.crsInModel.Clear();
                appData.xlamPanelsInModel.Clear();
                errorList.Clear();
                pointIDs.Clear();
                lineIDs.Clear();
                lineIDsAll.Clear();
                meshSurfaceIDs.Clear();
                domainIDs.Clear();
                pointUIDs.Clear();
                lineUIDs.Clear();
                lineUIDsAll.Clear();
                meshSurfaceUIDs.Clear();
                domainUIDs.Clear();

                points_sent.Clear();
                lines_sent.Clear();
                meshSurfaces_sent.Clear();
                meshDomains_sent.Clear();
                meshEdges_sent.Clear();
                lc_sent.Clear();
                lg_sent.Clear();
                lco_sent.Clear();
                lp_sent.Clear();
                domains_sent.Clear();
                supports_sent.Clear();
                rigidbodies_sent.Clear();
                edgeconnections_sent.Clear();
                diaphragms_sent.Clear();
                references_sent.Clear();
                links_sent.Clear();
                springChars_sent.Clear();
                meshSettings_sent.Clear();
                storeys_sent.Clear();

            }
        }
        private void InitializeModelContents()
        {
            // Caches each collection of the current model so that later methods can reach it
            // without going through axModel.
            this.axNodes = axModel.Nodes;
            this.axLines = axModel.Lines;
            this.axMembers = axModel.Members;
            this.axMaterials = axModel.Materials;
            this.axCrossSections = axModel.CrossSections;
            this.axLoads = axModel.Loads;
            this.axLoadcases = axModel.LoadCases;
            this.axNodalSupports = axModel.NodalSupports;
            this.axNodesSupports = axModel.NodesSupports;
            this.axSurfaces = axModel.Surfaces;
            this.axCalculation = axModel.Calculation;
            this.axWindows = axModel.Windows;
            this.axDomains = axModel.Domains;
            this.axLoadGroups = axModel.LoadGroups;
            this.axLoadCombinations = axModel.LoadCombinations;
            this.axLineSupports = axModel.LineSupports;
            this.axDomainSupports = axModel.DomainSupports;
            this.axSurfaceSupports = axModel.SurfaceSupports;
            this.axLoadPanels = axModel.LoadPanels;
            this.axRigidBodies = axModel.RigidBodies;
            this.axReferences = axModel.References;
            this.axEdgeConnections = axModel.EdgeConnections;
            this.axDiaphragms = axModel.Diaphragm;
            this.axLinkElements = axModel.LinkElements;
            this.axXLAMPanels = axModel.XLAMpanels;
            this.axSpringParams = axModel.SpringParams;
            this.axWindLoad = axModel.WindLoad;
            this.axSettings = axModel.Settings;
            // Turns off the model setting NodeBreaksUnmeshedMember as soon as the settings object
            // is fetched.
            this.axSettings.NodeBreaksUnmeshedMember = ELongBoolean.lbFalse;
            // The object creator comes from the application, not from the model.
            this.axObjectCreator = this.appData.axApp.ObjectCreator;
            this.axStoreys = axModel.Storeys;
            this.axMembersSupports = axModel.MembersSupports;

        }

        /// <summary>
        /// Fill the given model in the component with the data inside the model. 
        /// </summary>
        public void FillModelData()
        {
            // Records how many nodes, lines, surfaces and domains the model already holds. Their
            // UIDs are appended for indices 1 through Count. None of the lists filled here are
            // cleared first, so a second call adds duplicate entries.
            this.nodeCountInFile = this.axNodes.Count;
            this.lineCountInFile = this.axLines.Count;
            this.surfaceCountInFile = this.axSurfaces.Count;
            this.domainCountInFile = this.axDomains.Count;

            for (int i = 1; i <= this.nodeCountInFile; i++)
                this.pointUIDsInFile.Add(this.axNodes.get_UID(i));
            for (int i = 1; i <= this.lineCountInFile; i++)
                this.lineUIDsInFile.Add(this.axLines.get_UID(i));
            for (int i = 1; i <= this.surfaceCountInFile; i++)
                this.surfaceUIDsInFile.Add(this.axSurfaces.get_UID(i));
            for (int i = 1; i <= this.domainCountInFile; i++)
                this.domainUIDsInFile.Add(this.axDomains.get_UID(i));

            // Each material and cross section is listed with its 1-based index in the model. Cross
            // sections get an empty string as their second argument.
            for (int i = 1; i <= this.axMaterials.Count; i++)
            {
                appData.matlsInModel.Add(new MaterialData(this.axMaterials.get_Item(i).NationalDesignCode, this.axMaterials.get_Item(i).Name, i));
            }
            for (int i = 1; i <= this.axCrossSections.Count; i++)
            {
                appData.crsInModel.Add(new CrossSectionData(this.axCrossSections.get_Item(i).CrossSectionShapeEx, "", this.axCrossSections.get_Item(i).Name, i));
            }

        }

        /// <summary>
        /// Sends node-to-node and line-to-line link elements to AxisVM. The id that AxisVM returns
        /// is written onto each input item, and clones of the processed items are returned. Items
        /// of any other link type match neither branch and are left out of the result.
        /// </summary>
        public List<Structs.AxLink> DrawLinkElements(List<AxLink> links)
        {
            List<Structs.AxLink> newLinks = new List<Structs.AxLink>();

            foreach (AxLink l in links)
            {
                // Skips a link that has no line id. A line-to-line link is also skipped when its
                // slave line, master start link or master end link has no id.
                if (l.Value.line.axisid_line.Count == 0 ||
                    (l.Value.linkType.t == ELineType.LT_LL_LINK &&
                     (l.Value.slaveLine.axisid_line.Count == 0 ||
                      l.Value.masterStartLink.axisid_line.Count == 0 ||
                      l.Value.masterEndLink.axisid_line.Count == 0)))
                {
                    continue;
                }

                RStiffnesses stiff = new RStiffnesses()
                {
                    x = l.Value.stiffnesses.x,
                    y = l.Value.stiffnesses.y,
                    z = l.Value.stiffnesses.z,
                    xx = l.Value.stiffnesses.xx,
                    yy = l.Value.stiffnesses.yy,
                    zz = l.Value.stiffnesses.zz,
                };

                // Nonlinearity values are converted through int, so they map onto
                // ELineNonLinearity by numeric value, not by name.
                RNonLinearity nlin = new RNonLinearity()
                {
                    x = (ELineNonLinearity)(int)l.Value.nonlinearity.x,
                    y = (ELineNonLinearity)(int)l.Value.nonlinearity.y,
                    z = (ELineNonLinearity)(int)l.Value.nonlinearity.z,
                    xx = (ELineNonLinearity)(int)l.Value.nonlinearity.xx,
                    yy = (ELineNonLinearity)(int)l.Value.nonlinearity.yy,
                    zz = (ELineNonLinearity)(int)l.Value.nonlinearity.zz,
                };

                RResistances res = new RResistances()
                {
                    x = l.Value.resistances.x,
                    y = l.Value.resistances.y,
                    z = l.Value.resistances.z,
                    xx = l.Value.resistances.xx,
                    yy = l.Value.resistances.yy,
                    zz = l.Value.resistances.zz,
                };

                if (l.Value.linkType.t == ELineType.LT_NN_LINK)
                {
                    // Only the first id of the line is used. A reference id of zero or less
                    // becomes 0.
                    RNNLinkElementRec linkrec = new RNNLinkElementRec
                    {
                        LineId = l.Value.line.axisid_line[0],
                        SystemGLR = l.Value.csys.t,
                        MasterPoint = l.Value.masterPoint,
                        RefZId = l.Value.reference.axisid > 0 ? l.Value.reference.axisid : 0,
                        PositionType = l.Value.positionType.t,
                        Position = l.Value.position,
                        Stiffnesses = stiff
                    };
                    // Resistances and nonlinearity are attached to a node-to-node link only when
                    // it is flagged nonlinear.
                    if (l.Value.isNonlinear)
                    {
                        linkrec.Resistances = res;
                        linkrec.NonLinearity = nlin;
                    }

                    // A return of zero or less is an error code, and it is converted to an
                    // ELinkElementError for the report. The clone is still added to the result,
                    // carrying that non-positive axisid.
                    l.Value.axisid = axLinkElements.AddNN(ref linkrec);
                    if (l.Value.axisid <= 0)
                        AddError(Converter.GetErrorEnumMember<ELinkElementError>(l.Value.axisid), "Node to Node Link Element", "Node to Node Link Element(s) have not been sent.");

                    newLinks.Add(l.Value.Clone());
                }
                if (l.Value.linkType.t == ELineType.LT_LL_LINK)
                {
                    // Line-to-line links always carry resistances and nonlinearity, whatever
                    // isNonlinear says. The first id of each of the four lines is used.
                    RLLLinkElementRec linkrec = new RLLLinkElementRec
                    {
                        MasterLine = l.Value.line.axisid_line[0],
                        SlaveLine = l.Value.slaveLine.axisid_line[0],
                        MasterStartLink = l.Value.masterStartLink.axisid_line[0],
                        MasterEndLink = l.Value.masterEndLink.axisid_line[0],
                        PositionType = l.Value.positionType.t,
                        Position = l.Value.position,
                        Stiffnesses = stiff,
                        Resistances = res,
                        NonLinearity = nlin
                    };

                    l.Value.axisid = axLinkElements.AddLL(ref linkrec);
                    if (l.Value.axisid <= 0)
                        AddError(Converter.GetErrorEnumMember<ELinkElementError>(l.Value.axisid), "Line to Line Link Element", "Line to Line Link Element(s) have not been sent.");

                    newLinks.Add(l.Value.Clone());
                }
            }

            return newLinks;
        }

        /// <summary>
        /// Null entries are skipped. Group and combination types are converted by enum name through
        /// ToString and Enum.Parse. A name that does not exist in the AxisVM enum throws
        /// ArgumentException.
        /// </summary>
        public List<Structs.AxLoadGroup> LoadGroupFill(List<AxLoadGroup> lgs)
        {
            List<Structs.AxLoadGroup> newLgs = new List<Structs.AxLoadGroup>();

            for (int j = 0; j < lgs.Count; j++)
            {
                if (lgs[j] == null)
                {
                    continue;
                }

                lgs[j].Value.axisid = axLoadGroups.Add(lgs[j].Value.nameID,
                    (ELoadGroupType)Enum.Parse(typeof(ELoadGroupType), lgs[j].Value.lgt.t.ToString()),
                    lgs[j].Value.simultan ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                    (EGroupCombinationType)Enum.Parse(typeof(EGroupCombinationType), lgs[j].Value.lgct.t.ToString()));

                // A negative result is taken to mean the group could not be added, for example
                // because one with that name already exists. The groups are then searched by name,
                // and the last match wins. If nothing matches, axisid keeps the negative code. A
                // result of exactly 0 does not trigger the search.
                if (lgs[j].Value.axisid < 0)
                {
                    for (int i = 1; i <= axLoadGroups.Count; i++)
                    {
                        if (axLoadGroups[i].Name.Equals(lgs[j].Value.nameID))
                        {
                            lgs[j].Value.axisid = i;
                        }
                    }
                }

                newLgs.Add(lgs[j].Value.Clone());
            }

            return newLgs;
        }

        /// <summary>
        /// Null combinations are skipped. For each combination, its load cases are resolved to
        /// current indices, and only the factors of the cases that were found are passed on.
        /// </summary>
        public List<Structs.AxLoadCombination> LoadCombinationFill(List<AxLoadCombination> lcos)
        {
            List<Structs.AxLoadCombination> newLcos = new List<Structs.AxLoadCombination>();

            for (int j = 0; j < lcos.Count; j++)
            {
                if (lcos[j] == null)
                {
                    continue;
                }

                List<int> ids = new List<int>();
                List<int> kept = new List<int>();
                // k counts every position in loadcases, null entries included, so that it stays
                // aligned with the factors array. For example, with cases [A, null, C] and factors
                // [1.35, 1.5, 1.0], where A and C are found at indices 4 and 7, ids becomes [4,
                // 7], kept becomes [0, 2], and the factors sent are [1.35, 1.0].
                int k = -1;
                foreach (Structs.AxLoadCase lc in lcos[j].Value.loadcases)
                {
                    k++;
                    if (lc == null)
                    {
                        continue;
                    }

                    // Load cases are matched by UID rather than index, because indices shift when
                    // items are deleted or renumbered while UIDs stay fixed. Cases that are not
                    // found are left out of the id array and reported, and their factors are left
                    // out with them.
                    int i = axLoadcases.get_IndexOfUID(lc.axisUID);
                    // The non-positive lookup result is passed in as the error code.
                    if (i <= 0)
                        AddError(Converter.GetErrorEnumMember<ELoadCasesError>(i), "Load Combination", "Load case called '" + lc.lcName + " has not been found in the model.'");
                    else
                    {
                        ids.Add(i);
                        kept.Add(k);
                    }
                }

                // The factors are filtered by position against kept, so factors and ids have the
                // same length when they are sent.
                var check = axLoadCombinations.Add(lcos[j].Value.nameID, (ECombinationType)Enum.Parse(typeof(ECombinationType), lcos[j].Value.lct.t.ToString()), lcos[j].Value.factors.Where((f, n) => kept.Contains(n)).ToArray(), ids.ToArray());
                // A result of zero or less is treated as a failure. The combinations are searched
                // by name, and the last match supplies the index and UID. The error is reported
                // only if no combination with that name exists.
                if (check <= 0)
                {
                    bool recorded = false;
                    for (int i = 1; i <= axLoadCombinations.Count; i++)
                    {
                        if (axLoadCombinations.get_Name(i).Equals(lcos[j].Value.nameID))
                        {
                            lcos[j].Value.axisid = i;
                            lcos[j].Value.axisUID = axLoadCombinations.get_UID(i);
                            recorded = true;
                        }
                    }
                    if (!recorded)
                        AddError(Converter.GetErrorEnumMember<ELoadCombinationsError>(check), "Load Combination", "Load combination called '" + lcos[j].Value.nameID + " has not been created.'");
                }
                else
                {
                    // On success the returned value is the new combination's index, and its UID is
                    // read back at once so later lookups can use it.
                    lcos[j].Value.axisid = check;
                    lcos[j].Value.axisUID = axLoadCombinations.get_UID(check);
                }

                newLcos.Add(lcos[j].Value.Clone());
            }

            return newLcos;
        }

    }
}
