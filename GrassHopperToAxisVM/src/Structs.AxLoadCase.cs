/*
 * Copies a load case and writes a summary of it. Clone rebuilds each per-kind load list by cloning
 * every entry, then passes the new lists, the name, a cloned type, the load group and the id to
 * the constructor and copies the two axis ids. ToString prints the name and type, the load group
 * if one is set, and one count line for each load list that is not empty.
 */
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        //=======================================================================================
        public partial class AxLoadCase
        //=======================================================================================
        {
            /// <summary>
            /// Creates a new instance of AxLoadcase
            /// </summary>
            /// <returns></returns>
            public Structs.AxLoadCase Clone()
            //=======================================================================================
            {
                // One new list for each kind of load, so the copy never shares a list object with
                // the source.
                List<Structs.AxNodalLoad> copyNL = new List<Structs.AxNodalLoad>();
                List<Structs.AxLineConcentratedLoad> copyCLL = new List<Structs.AxLineConcentratedLoad>();
                List<Structs.AxDistributedLineLoad> copyDLL = new List<Structs.AxDistributedLineLoad>();
                List<Structs.AxSelfWeight> copySW = new List<Structs.AxSelfWeight>();
                List<Structs.AxDistributedSurfaceLoad> copyDSL = new List<Structs.AxDistributedSurfaceLoad>();
                List<Structs.AxDistributedDomainLoad> copyDDL = new List<Structs.AxDistributedDomainLoad>();
                List<Structs.AxDomainPanelAreaLoad> copyDAL = new List<Structs.AxDomainPanelAreaLoad>();
                List<Structs.AxDomainPanelFluidLoad> copyDFL = new List<Structs.AxDomainPanelFluidLoad>();
                List<Structs.AxDomainConcentratedLoad> copyDCL = new List<Structs.AxDomainConcentratedLoad>();
                List<Structs.AxThermalLoad> copyTL = new List<Structs.AxThermalLoad>();
                List<Structs.AxLoadPanel> copyLP = new List<Structs.AxLoadPanel>();
                List<Structs.AxSnowLoad> copySL = new List<Structs.AxSnowLoad>();
                List<Structs.AxWindLoad> copyWL = new List<Structs.AxWindLoad>();
                List<Structs.AxSupportDisplacement> copySD = new List<Structs.AxSupportDisplacement>();
                List<Structs.AxNodalMass> copyNM = new List<Structs.AxNodalMass>();
                List<Structs.AxLineFaultOrTC> copyCLFTC = new List<Structs.AxLineFaultOrTC>();
                List<Structs.AxInfluenceLine> copyIL = new List<Structs.AxInfluenceLine>();
                List<Structs.AxMovingLoad> copyML = new List<Structs.AxMovingLoad>();
                List<Structs.AxSurfaceEdgeLoad> copySEL = new List<Structs.AxSurfaceEdgeLoad>();
                List<Structs.AxPanelConncentratedLoad> copyPCL = new List<Structs.AxPanelConncentratedLoad>();
                List<Structs.AxDomainPanelAreaLoad> copyPAL = new List<Structs.AxDomainPanelAreaLoad>();
                List<Structs.AxDomainPanelPolyLineLoad> copyPPLL = new List<Structs.AxDomainPanelPolyLineLoad>();
                List<Structs.AxDomainPanelPolyLineLoad> copyDPLL = new List<Structs.AxDomainPanelPolyLineLoad>();


                // Each load is cloned through its Clone and cast back to its concrete type, so the
                // new lists hold separate objects of the same kinds.
                foreach (AxNodalLoad tmp in NL) copyNL.Add((AxNodalLoad)tmp.Clone());
                foreach (AxLineConcentratedLoad tmp in CLL) copyCLL.Add((AxLineConcentratedLoad)tmp.Clone());
                foreach (AxDistributedLineLoad tmp in DLL) copyDLL.Add((AxDistributedLineLoad)tmp.Clone());
                foreach (AxSelfWeight tmp in SW) copySW.Add((AxSelfWeight)tmp.Clone());
                foreach (AxDistributedSurfaceLoad tmp in DSL) copyDSL.Add((AxDistributedSurfaceLoad)tmp.Clone());
                foreach (AxDistributedDomainLoad tmp in DDL) copyDDL.Add((AxDistributedDomainLoad)tmp.Clone());
                foreach (AxDomainPanelAreaLoad tmp in DAL) copyDAL.Add((AxDomainPanelAreaLoad)tmp.Clone());
                foreach (AxDomainPanelFluidLoad tmp in DFL) copyDFL.Add((AxDomainPanelFluidLoad)tmp.Clone());
                foreach (AxDomainConcentratedLoad tmp in DCL) copyDCL.Add((AxDomainConcentratedLoad)tmp.Clone());
                foreach (var tmp in TL) copyTL.Add((AxThermalLoad)tmp.Clone());
                // AxLoadPanel.Clone already returns an AxLoadPanel, so no cast is needed.
                foreach (var tmp in LP) copyLP.Add(tmp.Clone());
                foreach (AxSnowLoad tmp in this.SL) copySL.Add((AxSnowLoad)tmp.Clone());
                foreach (AxWindLoad tmp in WL) copyWL.Add((AxWindLoad)tmp.Clone());
                foreach (AxSupportDisplacement tmp in SD) copySD.Add((AxSupportDisplacement)tmp.Clone());
                // In these five loops a null entry is copied as null instead of throwing.
                foreach (AxNodalMass tmp in NM) copyNM.Add((AxNodalMass)tmp?.Clone());
                foreach (AxLineFaultOrTC tmp in LFTC) copyCLFTC.Add((AxLineFaultOrTC)tmp?.Clone());
                foreach (AxInfluenceLine tmp in IL) copyIL.Add((AxInfluenceLine)tmp?.Clone());
                foreach (AxMovingLoad tmp in ML) copyML.Add((AxMovingLoad)tmp?.Clone());
                foreach (AxSurfaceEdgeLoad tmp in SEL) copySEL.Add((AxSurfaceEdgeLoad)tmp?.Clone());
                foreach (AxPanelConncentratedLoad tmp in PCL) copyPCL.Add((AxPanelConncentratedLoad)tmp.Clone());
                foreach (AxDomainPanelAreaLoad tmp in PAL) copyPAL.Add((AxDomainPanelAreaLoad)tmp.Clone());
                foreach (AxDomainPanelPolyLineLoad tmp in PPLL) copyPPLL.Add((AxDomainPanelPolyLineLoad)tmp.Clone());
                foreach (AxDomainPanelPolyLineLoad tmp in DPLL) copyDPLL.Add((AxDomainPanelPolyLineLoad)tmp.Clone());

                // The constructor takes the lists in a different order from the one they are built
                // in (the panel lists come right after LP, then snow and wind), so any new list
                // must be placed to match the constructor's parameters. axLG is passed as the same
                // object, so the copy shares its load group.
                var ex = new AxLoadCase(
                        copyNL, copyCLL, copyDLL, copySW, copyDSL, copyDDL, copyDAL, copyDFL, copyDCL, copyTL, copyLP, copyPCL, copyPAL, copyPPLL, copyDPLL, copySL, copyWL, copySD, copyNM, copyCLFTC,
                        copyIL, copyML, copySEL,
                        lcName, lcType?.Clone(), axLG, id);
                // The axis ids are not constructor parameters, so they are copied after
                // construction.
                ex.axisid = this.axisid;
                ex.axisUID = this.axisUID;
                return ex;
            }
            /// <summary>
            /// Overrides the ToString method
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            //=======================================================================================
            {
                // Each part ends in "\n", so the summary has one fact per line.
                StringBuilder b = new StringBuilder();

                b.Append(lcName).Append("\n");
                b.Append($"Type: {lcType}").Append("\n");
                // No newline is added because the load group's own ToString already ends in one.
                if (axLG != null) b.Append($"{axLG}");
                // A list appears only when it has entries, e.g. 2 nodal loads and 1 self-weight
                // give "2 Nodal load(s)" and "1 Self-weight(s)" and nothing for the empty lists.
                if (NL.Count > 0) b.Append($"{NL.Count} Nodal load(s)\n");
                if (CLL.Count > 0) b.Append($"{CLL.Count} Conc. line load(s)\n");
                if (DLL.Count > 0) b.Append($"{DLL.Count} Distr. line load(s)\n");
                if (SW.Count > 0) b.Append($"{SW.Count} Self-weight(s)\n");
                if (DSL.Count > 0) b.Append($"{DSL.Count} Distr. surface load(s)\n");
                if (DDL.Count > 0) b.Append($"{DDL.Count} Distr. domain load(s)\n");
                if (DAL.Count > 0) b.Append($"{DAL.Count} Domain area load(s)\n");
                if (DFL.Count > 0) b.Append($"{DFL.Count} Domain fluid load(s)\n");
                if (DCL.Count > 0) b.Append($"{DCL.Count} Domain/Surface concentr. load(s)\n");
                if (TL.Count > 0) b.Append($"{TL.Count} Thermal load(s)\n");
                if (LP.Count > 0) b.Append($"{LP.Count} Load panel(s)\n");
                if (PCL.Count > 0) b.Append($"{PCL.Count} Panel concentr. load(s)\n");
                if (PAL.Count > 0) b.Append($"{PAL.Count} Panel area load(s)\n");
                if (PPLL.Count > 0) b.Append($"{PPLL.Count} Panel polyline load(s)\n");
                if (DPLL.Count > 0) b.Append($"{DPLL.Count} Domain polyline load(s)\n");
                if (SL.Count > 0) b.Append($"{SL.Count} Snow load(s)\n");
                if (WL.Count > 0) b.Append($"{WL.Count} Wind load(s)\n");
                if (SD.Count > 0) b.Append($"{SD.Count} Support displacement load(s)\n");
                if (NM.Count > 0) b.Append($"{NM.Count} Nodal masse(s)\n");
                if (LFTC.Count > 0)
                {
                    var fltCount = LFTC.Count(x => !x.isFault);
                    var tcCount = LFTC.Count - fltCount;
                    if (fltCount > 0) b.Append($"{fltCount} Fault in length load(s)\n");
                    if (tcCount > 0) b.Append($"{tcCount} Tension/compression force load(s)\n");
                }
                if (IL.Count > 0) b.Append($"{IL.Count} Influence line load(s)\n");
                if (ML.Count > 0)
                {
                    // Moving loads split by isBeamLoad and the two counts add up to ML.Count, e.g.
                    // 5 loads with 3 on beams print "3 ... on beam(s)" and "2 ... on domain(s)".
                    var mlCount = ML.Count(x => x.isBeamLoad);
                    var sfmlCount = ML.Count - mlCount;
                    if (mlCount > 0) b.Append($"{mlCount} Moving load(s) on beam(s)\n");
                    if (sfmlCount > 0) b.Append($"{sfmlCount} Moving load(s) on domain(s)\n");
                }
                if (SEL.Count > 0) b.Append($"{SEL.Count} Surface edge load(s)\n");

                return b.ToString();
            }
        }
    }
}
