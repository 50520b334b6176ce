/*
 * Holds the settings for meshing a set of AxisVM domains and applies them through the AxisVM COM
 * model. The registered members are first turned into model indices, then those domains are
 * selected, and a single meshing call is made with a parameter record built from the fields.
 * FillIDList runs at the start of both DeleteMesh and GenerateMesh, so each operation clears the
 * errors and indices left by the previous run and works on a fresh index list. Failures are
 * collected through AddError rather than thrown. After a failed meshing, the UIDs of the nodes and
 * lines AxisVM reports are kept for later selection. Clone, Equals and ToString cover every
 * setting field.
 */
using Rhino.Geometry;
using AxisVM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static GrassHopperToAxisVM.Structs;
using Rhino.Commands;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Domain meshing settings. In GenerateMesh these fields map one to one onto the fields of
    /// RDomainMeshParameters_V171, with each bool turned into lbTrue or lbFalse.
    /// </summary>
    public class AxDomainMeshSettings : Structs.AxMeshSettings
    {
        /// <summary>
        /// GenerateMesh reads the t field of this wrapper as MeshGeometryType, so it must be set
        /// before meshing; Clone and Equals also accept null.
        /// </summary>
        public Structs.ENUM_DomainMeshGeometryType meshType;
        /// <summary>
        /// Passed to AxisVM as MeshSize; ToString prints it in metres, and GetMeshParam returns it.
        /// </summary>
        public double elementSize;
        public bool fitToPointLoads;
        /// <summary>
        /// Threshold that is used only while fitToPointLoads is true; ToString prints it in kN.
        /// </summary>
        public double minPointLoad;
        public bool fitToLineLoads;
        /// <summary>
        /// Threshold that is used only while fitToLineLoads is true; ToString prints it in kN/m.
        /// </summary>
        public double minLineLoad;
        public bool fitToSurfaceLoads;
        /// <summary>
        /// Threshold that is used only while fitToSurfaceLoads is true; ToString prints it in
        /// kN/m^2.
        /// </summary>
        public double minSurfaceLoad;
        /// <summary>
        /// Its t field becomes MeshType in the parameter record, so it must be set before
        /// GenerateMesh runs.
        /// </summary>
        public Structs.ENUM_DomainMeshType contourDivision;
        /// <summary>
        /// Passed unchanged as QuadMeshQuality.
        /// </summary>
        public int smoothing;
        public bool adjustToColumnHeads;
        public bool meshOnlyUnmeshed;
        public bool domainIntersect;
        public bool keepSettingsUponFail;

        public List<int> errorPointUIDList = new List<int>();   // On meshing error for selecting erroneous points 
        public List<int> errorLineUIDList = new List<int>();   // On meshing error for selecting erroneous lines

        /// <summary>
        /// GenerateMesh sets this to true whenever the COM call returns, even when it reports
        /// errors, and to false only when the call throws.
        /// </summary>
        public bool selectErrorPointsLines = true;  // If there was an error during meshing, AP won't select the points and lines which caused it


        /// <summary>
        /// The base constructor runs first; the item type is then set to domain.
        /// </summary>
        public AxDomainMeshSettings() : base()
        {
            _type = ItemType.domain;
        }
        public override Structs.AxMeshSettings Clone()
        {
            // Each member is cloned through its own Clone into a new list.
            List<AxisMember> axMemberClone_list = this._axMemberList.ConvertAll(t => t.Clone());          // Deep clone

            // The int values are copied into a new list, so a later change to either index list
            // leaves the other as it was.
            List<int> idList_clone = this._idList.ConvertAll(t => t);              // Deep Clone

            AxDomainMeshSettings clone = new AxDomainMeshSettings()
            {
                meshType = (this.meshType == null ? null : this.meshType.Clone()),                 // Shallow clone

                elementSize = this.elementSize,
                fitToPointLoads = this.fitToPointLoads,
                minPointLoad = this.minPointLoad,
                fitToLineLoads = this.fitToLineLoads,
                minLineLoad = this.minLineLoad,
                fitToSurfaceLoads = this.fitToSurfaceLoads,
                minSurfaceLoad = this.minSurfaceLoad,
                contourDivision = ( this.contourDivision == null ? null : this.contourDivision.Clone() ),      // Shallow clone

                smoothing = this.smoothing,
                adjustToColumnHeads = this.adjustToColumnHeads,
                meshOnlyUnmeshed = this.meshOnlyUnmeshed,
                domainIntersect = this.domainIntersect,
                keepSettingsUponFail = this.keepSettingsUponFail
            };

            // The copied members and indices are registered after construction, and startMeshing
            // is copied separately. The error UID lists and selectErrorPointsLines are not copied,
            // so a clone starts with empty lists and true.
            clone.RegisterItems(axMemberClone_list, idList_clone);
            clone.startMeshing = this.startMeshing;

            return clone;
        }

        protected override int FillIDList(IAxisVMModel axModel)
        {
            // Clearing ErrorList here drops the errors of an earlier DeleteMesh or GenerateMesh
            // call before the new run starts.
            ErrorList.Clear();
            IdList.Clear();

            // With no registered members this returns 0, and both callers stop at once.
            if (AxMemberList.Count == 0) return 0;

            IAxisVMDomains axDomains = axModel.Domains;
            // Each member is cast to AxisDomain; one member can carry several domain UIDs, and
            // each is resolved separately.
            foreach (Structs.AxisDomain axDomain in AxMemberList)
            {
                if (axDomain == null)
                {
                    continue;
                }
                foreach (int domainUID in axDomain.axisUID_domain)
                {
                    // Only positive indices are kept, and a UID that resolves to zero or less is
                    // dropped silently. The list follows member order, not index order, and a UID
                    // listed twice gives a duplicate index.
                    int idx = axDomains.get_IndexOfUID(domainUID);
                    if (idx <= 0)
                    {
                        continue;
                    }
                    IdList.Add(idx);
                }
            } //Domains are added into an ID list in their loaded order - e.g.: 1,8,6,2,4,5...

            return IdList.Count;
        }

        public override void DeleteMesh(IAxisVMModel axModel)
        {
            if (FillIDList(axModel) == 0) return;

            IAxisVMDomains axDomains = axModel.Domains;
            foreach (int idx in IdList)
            {
                // Valid indices run from 1 to Count; anything above Count is skipped.
                if (idx > axDomains.Count) continue;

                AxisVMDomain axDomain = axDomains[idx];
                // Domains without a mesh are passed over, so a second delete on the same domains
                // logs no error.
                if (axDomain.MeshExists != ELongBoolean.lbTrue) continue;

                int ret = axDomain.DeleteMesh();
                // A zero or negative return counts as a failure; it is mapped to an EDomainsError
                // member and logged with the domain index.
                if (ret <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(ret), "Domain Mesh", "Mesh deletion failed on domain #" + idx, "");
            }
        }

        public override void GenerateMesh(IAxisVMModel axModel)
        {
            if (FillIDList(axModel) == 0) return;

            // Error UIDs from the previous run are cleared only after the index list has been
            // found non-empty.
            errorPointUIDList.Clear();
            errorLineUIDList.Clear();

            // Each bool maps to lbTrue or lbFalse. meshType and contourDivision must not be null
            // here, because their t fields are read.
            RDomainMeshParameters_V171 pars = new RDomainMeshParameters_V171()
            {
                MeshGeometryType = this.meshType.t,
                MeshSize = this.elementSize,
                IsFitToPointLoad = (this.fitToPointLoads ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                FitToPointLoadValue = this.minPointLoad,
                IsFitToLineLoad = (this.fitToLineLoads ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                FitToLineLoadValue = this.minLineLoad,
                IsFitToSurfaceLoad = (this.fitToSurfaceLoads ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                FitToSurfaceLoadValue = this.minSurfaceLoad,
                MeshType = this.contourDivision.t,
                QuadMeshQuality = smoothing,
                FitToColumnhead = (this.adjustToColumnHeads ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                MeshOnlyUnmeshed = (this.meshOnlyUnmeshed ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                GenDomainIntersection = (this.domainIntersect ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
                KeepGuideLinesAfterFailure = (this.keepSettingsUponFail ? ELongBoolean.lbTrue : ELongBoolean.lbFalse),
            };

            IAxisVMDomains axDomains = axModel.Domains;
            IAxisVMLines axLines = axModel.Lines;
            IAxisVMNodes axNodes = axModel.Nodes;
            // The meshing call acts on the current selection, so each resolved domain is selected
            // here, skipping indices above Count; Refresh follows before meshing.
            foreach (int idx in IdList)
            {
                if (idx > axDomains.Count) continue;
                axDomains.set_Selected(idx, ELongBoolean.lbTrue);
            }
            axModel.Refresh();

            // Output arrays that the COM call fills with the failing domains, points and lines;
            // each one stays null if nothing comes back.
            System.Array errDomIndexList = null, errPointIndexList = null, errLineIndexList = null;
            try
            {
                int ret = axDomains.GenerateMeshOnSelectedDomains_V171(ref pars,
                    ref errDomIndexList, ref errPointIndexList, ref errLineIndexList);
                // Only a negative return is handled as a failure; zero and positive results pass
                // without any entry.
                if (ret < 0)
                {
                    // -101 is logged once as a general error; any other negative result is broken
                    // down through the three output arrays.
                    if (ret == -101)
                        AddError(Converter.GetErrorEnumMember<EGeneralError>(ret), "Domain Mesh", "Mesh generation failed on domain(s)", "");
                    else
                    {
                        // Domain meshing error
                        if (errDomIndexList != null)
                        {
                            // Each entry is handled as an error code: it is mapped to
                            // EDomainsError and also printed in the message.
                            foreach (int err in errDomIndexList)
                                AddError(Converter.GetErrorEnumMember<EDomainsError>(err), "Domain Mesh", "Mesh generation failed on domain(s); error code: " + err, "");
                        }
                        // Node meshing error
                        if (errPointIndexList != null)
                        {
                            StringBuilder sb = new StringBuilder();
                            int i = 1;
                            // Node indices are turned into UIDs for errorPointUIDList, while the
                            // message lists the raw indices separated by commas. Indices 3, 7 and
                            // 9 give "3, 7, 9", and i only marks the first entry.
                            foreach (int err in errPointIndexList)
                            {
                                errorPointUIDList.Add(axNodes.get_UID(err));
                                if (i == 1)
                                {
                                    sb.Append(err.ToString());
                                    i++;
                                }
                                else
                                    sb.Append(", ").Append(err);
                            }
                            // One combined entry, with no enum member and an empty source, covers
                            // all the reported nodes.
                            AddError(null, "", "Nodes causing error during domain meshing: " + sb.ToString(), "");
                        }

                        // AxLine meshing error
                        if (errLineIndexList != null)
                        {
                            StringBuilder sb = new StringBuilder();
                            int i = 1;
                            foreach (int err in errLineIndexList)
                            {
                                // Same handling as for nodes: UIDs go to errorLineUIDList and the
                                // raw indices go to the message.
                                errorLineUIDList.Add(axLines.get_UID(err));
                                if (i == 1)
                                {
                                    sb.Append(err.ToString());
                                    i++;
                                }
                                else
                                    sb.Append(", ").Append(err);
                            }
                            AddError(null, "", "(Lines causing error during domain meshing: " + sb.ToString() + ")", "");
                        }
                    }
                }
                selectErrorPointsLines = true;
            }
            catch (Exception ex)
            {
                // Any exception thrown in the try block lands here. The UID lists may already hold
                // entries added before the throw.
                AddError(null, "", "AXISVM COM exception during meshing of domain(s).\n" +
                    "Restart AXISVM via AXISVM Settings component's NEW input.", "");
                selectErrorPointsLines = false;
            }
        }

        public override bool Equals(object obj)
        {
            // If the passed object is null or not an AxDomainMeshSettings object
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxDomainMeshSettings temp = (AxDomainMeshSettings)obj;

                // base.Equals covers the shared state; every field of this class is then compared
                // as well.
                bool result = base.Equals(obj);
                // Null-safe comparison: equal when both are null, or when both are non-null and
                // Equals holds.
                result = result && ((this.meshType == null && temp.meshType == null) || (this.meshType != null && temp.meshType != null && this.meshType.Equals(temp.meshType)));

                result = result && elementSize == temp.elementSize && fitToPointLoads == temp.fitToPointLoads && minPointLoad == temp.minPointLoad;
                result = result && fitToLineLoads == temp.fitToLineLoads && minLineLoad == temp.minLineLoad && fitToSurfaceLoads == temp.fitToSurfaceLoads;
                result = result && minSurfaceLoad == temp.minSurfaceLoad && smoothing == temp.smoothing && adjustToColumnHeads == temp.adjustToColumnHeads;
                result = result && meshOnlyUnmeshed == temp.meshOnlyUnmeshed && domainIntersect == temp.domainIntersect && keepSettingsUponFail == temp.keepSettingsUponFail;
                result = result && ((this.contourDivision == null && temp.contourDivision == null) || (this.contourDivision != null && temp.contourDivision != null && this.contourDivision.Equals(temp.contourDivision)));

                // The error UID lists and the selection flag are compared too, so two instances
                // with the same settings differ once one of them has had a failed meshing.
                result = result && this.errorPointUIDList.SequenceEqual(temp.errorPointUIDList) && this.errorLineUIDList.SequenceEqual(temp.errorLineUIDList);
                result = result && this.selectErrorPointsLines == temp.selectErrorPointsLines;
                return result;
            }
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            StringBuilder fitsb = new StringBuilder();

            str.Append(base.ToString());

            str.Append("Mesh type: ").Append(meshType).Append(" \n");
            str.Append("Element size: ").Append(elementSize).Append(" m \n");
            // The "No fit to: " prefix is written whenever any of the three fits is off, followed
            // by a comma-joined list. With point loads off, line loads on and surface loads off,
            // the output has a "Fit to |line loads|" line and then "No fit to: point loads,
            // surface loads". With all three on, only " \n" is added.
            bool noFit = !fitToPointLoads || !fitToLineLoads || !fitToSurfaceLoads;
            if (noFit) fitsb.Append("No fit to: ");

            // numLoads counts the entries already written, so only later entries get a leading ",
            // ".
            int numLoads = 0;
            if (fitToPointLoads) str.Append("Fit to |point loads| >= ").Append(minPointLoad).Append("kN \n");
            else { fitsb.Append("point loads"); numLoads++; }
            if (fitToLineLoads) str.Append("Fit to |line loads| >= ").Append(minLineLoad).Append("kN/m \n");
            else
            {
                if (numLoads == 0) fitsb.Append("line loads");
                else fitsb.Append(", line loads");
                numLoads++;
            }
            if (fitToSurfaceLoads) str.Append("Fit to |surface loads| >= ").Append(minSurfaceLoad).Append("kN/m^2 \n");
            else
            {
                if (numLoads == 0) fitsb.Append("surface loads");
                else fitsb.Append(", surface loads");
            }

            fitsb.Append(" \n");
            str.Append(fitsb.ToString());

            // The ToString of contourDivision supplies the word that comes before "mesh size".
            str.Append(contourDivision).Append(" mesh size \n");
            str.Append("Smoothing level: ").Append(smoothing).Append("\n");
            str.Append("Adjust to column heads: ").Append(adjustToColumnHeads ? "True \n" : "False \n");
            str.Append("Create mesh only for unmeshed domains: ").Append(meshOnlyUnmeshed ? "True \n" : "False \n");
            str.Append("Calculation of domain intersections: ").Append(domainIntersect ? "True \n" : "False \n");
            str.Append("Keep generated mesh guidelines if meshing fails: ").Append(keepSettingsUponFail ? "True \n" : "False \n");

            return str.ToString();
        }

        public override double GetMeshParam()
        {
            // The element size is the one value this class reports as its mesh parameter.
            return elementSize;
        }
    }
}
