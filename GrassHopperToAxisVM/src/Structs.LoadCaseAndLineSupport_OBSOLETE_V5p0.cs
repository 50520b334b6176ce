/*
 * Holds two model records: a load case that groups thirteen lists of load objects with a name and
 * an optional load group, and a line support that ties a line to stiffness, nonlinearity and
 * resistance values and two domains. A partial line type also gains a set of plain numeric and
 * flag fields here. Both records follow one pattern: constructors store the passed objects by
 * reference, a static Default gives one shared starting instance, Equals compares contents field
 * by field, and GetHashCode uses one field that Equals also checks. Clone builds a deep copy
 * through each member's own Clone and then copies axisid, which no constructor takes. ToString
 * gives a short text summary for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GrassHopperToAxisVM;


namespace GrassHopperToAxisVM
{

    public partial class Structs
    {
        /// <summary>
        /// Equals, Clone and ToString all walk the same thirteen lists, so a new list field has to
        /// be added to every one of them and to both constructors, or copies and comparisons will
        /// silently skip it.
        /// </summary>
        public class AxLoadCase_OBSOLETE_V5p0 
        {
            /// <summary>
            /// Both constructors assign id, with a default argument of -1, so the -100 here never
            /// survives construction. For example, a case built without an id ends up with -1.
            /// </summary>
            public int id = -100;
            /// <summary>
            /// No constructor sets axisid, so it stays -100 until assigned. Clone copies it across
            /// by hand.
            /// </summary>
            public int axisid = -100;

            /// <summary>
            /// Every constructor overwrites this with its name argument, so "ST1" is never seen on
            /// a constructed case.
            /// </summary>
            public string lcName = "ST1";
            /// <summary>
            /// Only the overload that takes a load group sets this, so cases from the other
            /// overload keep null.
            /// </summary>
            public AxLoadGroup axLG = null;

            /// <summary>
            /// These empty initial lists are replaced by the constructor arguments. A null argument
            /// therefore leaves the field null, and ToString and Clone then throw when they touch
            /// it.
            /// </summary>
            public List<AxNodalLoad_OBSOLETE_V5p0> NL = new List<AxNodalLoad_OBSOLETE_V5p0>();
            public List<AxDistributedLineLoad_OBSOLETE_V5p0> DLL = new List<AxDistributedLineLoad_OBSOLETE_V5p0>();
            public List<AxSelfWeight_OBSOLETE_V5p0> SW = new List<AxSelfWeight_OBSOLETE_V5p0>();
            public List<AxDistributedSurfaceLoad_OBSOLETE_V5p0> DSL = new List<AxDistributedSurfaceLoad_OBSOLETE_V5p0>();
            public List<AxDistributedDomainLoad_OBSOLETE_V5p0> DDL = new List<AxDistributedDomainLoad_OBSOLETE_V5p0>();
            public List<AxDomainPanelAreaLoad_OBSOLETE_V5p0> DAL = new List<AxDomainPanelAreaLoad_OBSOLETE_V5p0>();
            public List<AxDomainConcentratedLoad_OBSOLETE_V5p0> DCL = new List<AxDomainConcentratedLoad_OBSOLETE_V5p0>();
            public List<AxThermalLoad_OBSOLETE_V5p0> TL = new List<AxThermalLoad_OBSOLETE_V5p0>();
            public List<AxLoadPanel_OBSOLETE_V5p0> LP = new List<AxLoadPanel_OBSOLETE_V5p0>();
            public List<AxPanelConncentratedLoad_OBSOLETE_V5p0> PCL = new List<AxPanelConncentratedLoad_OBSOLETE_V5p0>();
            /// <summary>
            /// PAL holds the same element type as DAL, but the two are kept, compared and counted
            /// separately.
            /// </summary>
            public List<AxDomainPanelAreaLoad_OBSOLETE_V5p0> PAL = new List<AxDomainPanelAreaLoad_OBSOLETE_V5p0>();
            public List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> PPLL = new List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>();
            /// <summary>
            /// DPLL has the same element type as PPLL. ToString labels the two as panel and domain
            /// polyline loads.
            /// </summary>
            public List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> DPLL = new List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>();

            /// <summary>
            /// The lists are stored by reference, not copied, so a caller that later changes a list
            /// also changes this case. The id parameter is stored in id.
            /// </summary>
            public AxLoadCase_OBSOLETE_V5p0(List<AxNodalLoad_OBSOLETE_V5p0> NL, List<AxDistributedLineLoad_OBSOLETE_V5p0> DLL, List<AxSelfWeight_OBSOLETE_V5p0> SW,
                List<AxDistributedSurfaceLoad_OBSOLETE_V5p0> DSL, List<AxDistributedDomainLoad_OBSOLETE_V5p0> DDL, List<AxDomainPanelAreaLoad_OBSOLETE_V5p0> DAL, List<AxDomainConcentratedLoad_OBSOLETE_V5p0> DCL,
                List<AxThermalLoad_OBSOLETE_V5p0> TL, List<AxLoadPanel_OBSOLETE_V5p0> LP, List<AxPanelConncentratedLoad_OBSOLETE_V5p0> PCL, List<AxDomainPanelAreaLoad_OBSOLETE_V5p0> PAL,
                List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> PPLL, List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> DPLL, string name, int id = -1)
            {
                this.id = id;
                this.lcName = name;
                this.NL = NL;
                this.DLL = DLL;
                this.SW = SW;
                this.DSL = DSL;
                this.DDL = DDL;
                this.DAL = DAL;
                this.DCL = DCL;
                this.TL = TL;
                this.LP = LP;
                this.PCL = PCL;
                this.PAL = PAL;
                this.PPLL = PPLL;
                this.DPLL = DPLL;
            }
            /// <summary>
            /// This is the same as the overload above but also stores the load group. id is
            /// assigned here too.
            /// </summary>
            public AxLoadCase_OBSOLETE_V5p0(List<AxNodalLoad_OBSOLETE_V5p0> NL, List<AxDistributedLineLoad_OBSOLETE_V5p0> DLL, List<AxSelfWeight_OBSOLETE_V5p0> SW,
                List<AxDistributedSurfaceLoad_OBSOLETE_V5p0> DSL, List<AxDistributedDomainLoad_OBSOLETE_V5p0> DDL, List<AxDomainPanelAreaLoad_OBSOLETE_V5p0> DAL, List<AxDomainConcentratedLoad_OBSOLETE_V5p0> DCL,
                List<AxThermalLoad_OBSOLETE_V5p0> TL, List<AxLoadPanel_OBSOLETE_V5p0> LP, List<AxPanelConncentratedLoad_OBSOLETE_V5p0> PCL, List<AxDomainPanelAreaLoad_OBSOLETE_V5p0> PAL, 
                List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> PPLL, List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> DPLL, string name, AxLoadGroup axLG, int id = -1 )
            {

                this.id = id;
                this.lcName = name;
                this.NL = NL;
                this.DLL = DLL;
                this.SW = SW;
                this.DSL = DSL;
                this.DDL = DDL;
                this.DAL = DAL;
                this.DCL = DCL;
                this.TL = TL;
                this.LP = LP;
                this.axLG = axLG;
                this.PCL = PCL;
                this.PAL = PAL;
                this.PPLL = PPLL;
                this.DPLL = DPLL;
            }



            /// <summary>
            /// This is one shared instance with empty lists and no group. Its name is null, so
            /// ToString writes an empty first line. Callers that add to its lists change it for
            /// every later user, so Clone it before editing.
            /// </summary>
            public static AxLoadCase_OBSOLETE_V5p0 Default { get; } =
                    new AxLoadCase_OBSOLETE_V5p0(
                         new List<AxNodalLoad_OBSOLETE_V5p0>(),
                         new List<AxDistributedLineLoad_OBSOLETE_V5p0>(),
                         new List<AxSelfWeight_OBSOLETE_V5p0>(),
                         new List<AxDistributedSurfaceLoad_OBSOLETE_V5p0>(),
                         new List<AxDistributedDomainLoad_OBSOLETE_V5p0>(),
                         new List<AxDomainPanelAreaLoad_OBSOLETE_V5p0>(),
                         new List<AxDomainConcentratedLoad_OBSOLETE_V5p0>(),

                         new List<AxThermalLoad_OBSOLETE_V5p0>(),
                         new List<AxLoadPanel_OBSOLETE_V5p0>(),
                         new List<AxPanelConncentratedLoad_OBSOLETE_V5p0>(),
                         new List<AxDomainPanelAreaLoad_OBSOLETE_V5p0>(),
                         new List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>(),
                         new List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>(), null
                         );


            /// <summary>
            /// Equality ignores id and axisid but covers the name, every list and the load group.
            /// </summary>
            public override bool Equals(object obj)
            {
                // The exact runtime types must match, so an instance of a derived class never
                // equals a base instance.
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }

                AxLoadCase_OBSOLETE_V5p0 temp = (AxLoadCase_OBSOLETE_V5p0)obj;

                bool eq = true;

                // lcName is compared with string.Equals, so null names are handled. id
                // and axisid take no part in equality.
                eq = eq && string.Equals(this.lcName, temp.lcName);

                // Each list pair counts as equal when both are null, or when both are non-null and
                // SequenceEqual finds the same elements in the same order under their own Equals.
                // For example, [a, b] against [b, a] is not equal, and null against an empty list
                // is not equal either.
                eq = eq && ((DAL != null && temp.DAL != null && DAL.SequenceEqual(temp.DAL)) || DAL == null && temp.DAL == null);
                eq = eq && ((DLL != null && temp.DLL != null && DLL.SequenceEqual(temp.DLL)) || DLL == null && temp.DLL == null);
                eq = eq && ((DSL != null && temp.DSL != null && DSL.SequenceEqual(temp.DSL)) || DSL == null && temp.DSL == null);
                eq = eq && ((DDL != null && temp.DDL != null && DDL.SequenceEqual(temp.DDL)) || DDL == null && temp.DDL == null);
                eq = eq && ((DCL != null && temp.DCL != null && DCL.SequenceEqual(temp.DCL)) || DCL == null && temp.DCL == null);
                eq = eq && ((NL != null && temp.NL != null && NL.SequenceEqual(temp.NL)) || NL == null && temp.NL == null);
                eq = eq && ((SW != null && temp.SW != null && SW.SequenceEqual(temp.SW)) || SW == null && temp.SW == null);
                eq = eq && ((TL != null && temp.TL != null && TL.SequenceEqual(temp.TL)) || TL == null && temp.TL == null);
                eq = eq && ((LP != null && temp.LP != null && LP.SequenceEqual(temp.LP)) || LP == null && temp.LP == null);

                // The load group is compared through its own Equals, and a null group only matches
                // another null group.
                eq = eq && ((axLG != null && temp.axLG != null && axLG.Equals(temp.axLG)) || axLG == null && temp.axLG == null);

                eq = eq && ((PCL != null && temp.PCL != null && PCL.SequenceEqual(temp.PCL)) || PCL == null && temp.PCL == null);
                eq = eq && ((PAL != null && temp.PAL != null && PAL.SequenceEqual(temp.PAL)) || PAL == null && temp.PAL == null);
                eq = eq && ((PPLL != null && temp.PPLL != null && PPLL.SequenceEqual(temp.PPLL)) || PPLL == null && temp.PPLL == null);
                eq = eq && ((DPLL != null && temp.DPLL != null && DPLL.SequenceEqual(temp.DPLL)) || DPLL == null && temp.DPLL == null);

                return eq;
            }

            public override int GetHashCode()
            {
                // Only lcName feeds the hash, and Equals compares it, so loads that compare
                // equal always hash alike.
                return this.lcName == null ? 0 : this.lcName.GetHashCode();
            }

            /// <summary>
            /// Returns a deep copy. Every element is cloned into a fresh list, so editing the
            /// copy's loads leaves this case unchanged. The load group is passed along by reference
            /// and is not cloned.
            /// </summary>
            public AxLoadCase_OBSOLETE_V5p0 Clone()
            {
                var newNL = new List<AxNodalLoad_OBSOLETE_V5p0>();
                var newDLL = new List<AxDistributedLineLoad_OBSOLETE_V5p0>();
                var newSW = new List<AxSelfWeight_OBSOLETE_V5p0>();
                var newDSL = new List<AxDistributedSurfaceLoad_OBSOLETE_V5p0>();
                var newDDL = new List<AxDistributedDomainLoad_OBSOLETE_V5p0>();
                var newDAL = new List<AxDomainPanelAreaLoad_OBSOLETE_V5p0>();
                var newDCL = new List<AxDomainConcentratedLoad_OBSOLETE_V5p0>();
                var newTL = new List<AxThermalLoad_OBSOLETE_V5p0>();
                var newLP = new List<AxLoadPanel_OBSOLETE_V5p0>();
                var newPCL = new List<AxPanelConncentratedLoad_OBSOLETE_V5p0>();
                var newPAL = new List<AxDomainPanelAreaLoad_OBSOLETE_V5p0>();
                var newPPLL = new List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>();
                var newDPLL = new List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>();


                // A foreach over a null list throws, so every list must be non-null before Clone
                // is called.
                foreach (var nl in this.NL)
                {
                    // This element Clone returns a type that needs a cast back to the element
                    // type. LP, PCL, PPLL and DPLL elements clone straight to their own type.
                    newNL.Add((AxNodalLoad_OBSOLETE_V5p0)nl.Clone());
                }

                foreach (var dll in this.DLL)
                {
                    newDLL.Add((AxDistributedLineLoad_OBSOLETE_V5p0)dll.Clone());
                }

                foreach (var sw in this.SW)
                {
                    newSW.Add((AxSelfWeight_OBSOLETE_V5p0)sw.Clone());
                }

                foreach (var dsl in this.DSL)
                {
                    newDSL.Add((AxDistributedSurfaceLoad_OBSOLETE_V5p0)dsl.Clone());
                }

                foreach (var ddl in this.DDL)
                {
                    newDDL.Add((AxDistributedDomainLoad_OBSOLETE_V5p0)ddl.Clone());
                }
                foreach (var dal in this.DAL)
                {
                    newDAL.Add((AxDomainPanelAreaLoad_OBSOLETE_V5p0)dal.Clone());
                }

                foreach (var dcl in this.DCL)
                {
                    newDCL.Add((AxDomainConcentratedLoad_OBSOLETE_V5p0)dcl.Clone());
                }

                foreach (var tl in this.TL)
                {
                    newTL.Add((AxThermalLoad_OBSOLETE_V5p0)tl.Clone());
                }

                foreach (var lp in this.LP)
                {
                    newLP.Add(lp.Clone());
                }

                foreach (var pcl in this.PCL)
                {
                    newPCL.Add(pcl.Clone());
                }

                foreach (var pal in this.PAL)
                {
                    newPAL.Add((AxDomainPanelAreaLoad_OBSOLETE_V5p0)pal.Clone());
                }

                foreach (var ppll in this.PPLL)
                {
                    newPPLL.Add(ppll.Clone());
                }

                foreach (var dpll in this.DPLL)
                {
                    newDPLL.Add(dpll.Clone());
                }

                // id goes to the constructor, which stores it, so the copy keeps this case's id.
                AxLoadCase_OBSOLETE_V5p0 retAxLC = new AxLoadCase_OBSOLETE_V5p0(newNL, newDLL, newSW, newDSL, newDDL, newDAL, newDCL, newTL,
                    newLP, newPCL, newPAL, newPPLL, newDPLL, lcName, axLG, id);

                // axisid has no constructor parameter, so it must be copied after construction or
                // the clone would fall back to -100.
                retAxLC.axisid = this.axisid;

                return retAxLC;
            }

            /// <summary>
            /// Writes the name on its own line, then the load group's text, then one count line for
            /// each non-empty list. For example, a case named ST1 with two nodal loads and one
            /// thermal load and no group gives "ST1\n2 Nodal load(s)\n1 Thermal load(s)\n".
            /// </summary>
            public override string ToString()
            {
                StringBuilder strB = new StringBuilder();

                strB.Append(this.lcName).Append("\n");

                // The group's text is appended with no newline, so any line break has to come from
                // the group's own ToString.
                if (axLG != null) strB.Append(axLG);

                // Count is read on every list, so all of them must be non-null here.
                if (NL.Count != 0) strB.Append(NL.Count).Append(" Nodal load(s)").Append("\n");
                if (DLL.Count != 0) strB.Append(DLL.Count).Append(" Distr. line load(s)").Append("\n");
                if (SW.Count != 0) strB.Append(SW.Count).Append(" Self-weight(s)").Append("\n");
                if (DSL.Count != 0) strB.Append(DSL.Count).Append(" Distr. surface load(s)").Append("\n");
                if (DDL.Count != 0) strB.Append(DDL.Count).Append(" Distr. domain load(s)").Append("\n");
                if (DAL.Count != 0) strB.Append(DAL.Count).Append(" Domain area load(s)").Append("\n");
                if (DCL.Count != 0) strB.Append(DCL.Count).Append(" Domain concentr. load(s)").Append("\n");
                if (TL.Count != 0) strB.Append(TL.Count).Append(" Thermal load(s)").Append("\n");
                if (LP.Count != 0) strB.Append(LP.Count).Append(" Load panel(s)").Append("\n");
                if (PCL.Count != 0) strB.Append(PCL.Count).Append(" Panel concentr. load(s)").Append("\n");
                if (PAL.Count != 0) strB.Append(PAL.Count).Append(" Panel area load(s)").Append("\n");
                if (PPLL.Count != 0) strB.Append(PPLL.Count).Append(" Panel polyline load(s)").Append("\n");
                if (DPLL.Count != 0) strB.Append(DPLL.Count).Append(" Domain polyline load(s)").Append("\n");

                return strB.ToString();
            }
        }

        /// <summary>
        /// Describes one line support: the line, a type, six stiffness components with matching
        /// nonlinearity and resistance values, two domains, a reference id and a shear stiffness.
        /// </summary>
        public class AxisLineSupport_OBSOLETE_V5p0
        {
            /// <summary>
            /// None of the constructors sets this, so it starts at 0, and Clone copies it
            /// separately.
            /// </summary>
            public int axisid;

            public AxisLine_OBSOLETE_V5p0 line = null;
            /// <summary>
            /// Both constructors overwrite these initial values. The second one supplies
            /// ENUM_LineSupportType.Default for the type.
            /// </summary>
            public ENUM_LineSupportType type = new ENUM_LineSupportType(0);

            public XYZXXYYZZ stiffness = new XYZXXYYZZ();

            /// <summary>
            /// This decides which of the two ToString layouts is used. It is also compared in
            /// Equals.
            /// </summary>
            public bool isNonlinear = false;
            public XYZXXYYZZ nonlinearity = new XYZXXYYZZ();
            public XYZXXYYZZ resistances = new XYZXXYYZZ();

            public AxisDomain_OBSOLETE_V5p0 domain1 = null;
            public AxisDomain_OBSOLETE_V5p0 domain2 = null;

            public int referenceId = 0;
            public double shearStiffness = 0.0;

            /// <summary>
            /// All arguments are stored by reference, so the caller's stiffness, nonlinearity,
            /// resistance and domain objects are shared with this support.
            /// </summary>
            public AxisLineSupport_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0 line, ENUM_LineSupportType type, XYZXXYYZZ stiffness, bool isNonlinear, XYZXXYYZZ nonlinearity, XYZXXYYZZ resistances,
  AxisDomain_OBSOLETE_V5p0 domain1, AxisDomain_OBSOLETE_V5p0 domain2, int referenceId, double shearStiffness)
            {
                this.line = line;
                this.type = type;
                this.stiffness = stiffness;
                this.isNonlinear = isNonlinear;
                this.nonlinearity = nonlinearity;
                this.resistances = resistances;
                this.domain1 = domain1;
                this.domain2 = domain2;
                this.referenceId = referenceId;
                this.shearStiffness = shearStiffness;
            }
            /// <summary>
            /// Takes shearStiffness as an int and converts it to double, with the type fixed to
            /// ENUM_LineSupportType.Default. Default is built through this overload.
            /// </summary>
            public AxisLineSupport_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0 line, XYZXXYYZZ stiffness, bool isNonlinear, XYZXXYYZZ nonlinearity, XYZXXYYZZ resistances,
    AxisDomain_OBSOLETE_V5p0 domain1, AxisDomain_OBSOLETE_V5p0 domain2, int referenceId, int shearStiffness)
                : this(line, ENUM_LineSupportType.Default, stiffness, isNonlinear, nonlinearity, resistances, domain1, domain2, referenceId, (double)shearStiffness)
            { }
            /// <summary>
            /// One shared instance whose two domain fields both point at
            /// AxisDomain_OBSOLETE_V5p0.Default. A change made through either field, or through
            /// Default itself, is seen by every user that holds it.
            /// </summary>
            public static AxisLineSupport_OBSOLETE_V5p0 Default { get; } =
                    new AxisLineSupport_OBSOLETE_V5p0(
                         AxisLine_OBSOLETE_V5p0.Default,
                         XYZXXYYZZ.Default,
                         false,
                         XYZXXYYZZ.Default,
                         XYZXXYYZZ.Default,
                         AxisDomain_OBSOLETE_V5p0.Default,
                         AxisDomain_OBSOLETE_V5p0.Default,
                         0,
                         0);

            /// <summary>
            /// Compares every field except axisid. Exact runtime types must match first.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }

                AxisLineSupport_OBSOLETE_V5p0 temp = (AxisLineSupport_OBSOLETE_V5p0)obj;

                bool eq = true;

                // Two null references count as equal. Otherwise the comparison is made through
                // this side's Equals.
                eq = eq && ((line == null && temp.line == null) || this.line.Equals(temp.line));
                eq = eq && ((type == null && temp.type == null) || this.type.Equals(temp.type));
                // These three value sets go straight to their own Equals, with no null handling.
                eq = eq && this.stiffness.Equals(temp.stiffness);
                eq = eq && this.nonlinearity.Equals(temp.nonlinearity);
                eq = eq && this.resistances.Equals(temp.resistances);
                eq = eq && ((domain1 == null && temp.domain1 == null) || this.domain1.Equals(temp.domain1));
                eq = eq && ((domain2 == null && temp.domain2 == null) || this.domain2.Equals(temp.domain2));
                eq = eq && (this.referenceId == temp.referenceId);
                // The shear stiffness is compared with exact double equality, so values that
                // differ only by rounding are not equal.
                eq = eq && this.shearStiffness == temp.shearStiffness;
                eq = eq && this.isNonlinear == temp.isNonlinear;


                return eq;
            }
            /// <summary>
            /// The hash is the referenceId. Equals checks referenceId, so supports that compare
            /// equal always hash alike. Supports that share a referenceId, such as the 0 default,
            /// land in the same hash bucket.
            /// </summary>
            public override int GetHashCode()
            {
                return this.referenceId;
            }

            /// <summary>
            /// Deep copy: the line, type, value sets and both domains are each cloned, so the copy
            /// shares none of them with the original. The domains therefore must be non-null.
            /// </summary>
            public AxisLineSupport_OBSOLETE_V5p0 Clone()
            {
                var retObj = new AxisLineSupport_OBSOLETE_V5p0(
                  (AxisLine_OBSOLETE_V5p0)this.line.Clone(),
                  this.type.Clone(),
                  this.stiffness.Clone(),
                  this.isNonlinear,
                  this.nonlinearity.Clone(),
                  this.resistances.Clone(),
                  (AxisDomain_OBSOLETE_V5p0)this.domain1.Clone(),
                  (AxisDomain_OBSOLETE_V5p0)this.domain2.Clone(),
                  this.referenceId,
                  this.shearStiffness
                  );

                // axisid has no constructor parameter and is copied here, so the clone keeps the
                // original's value.
                retObj.axisid = this.axisid;

                return retObj;
            }
            /// <summary>
            /// Reads domain1 and domain2 material and thickness directly, so both domains must be
            /// set. The verbatim format strings put line breaks in the output exactly as they
            /// appear in the source file.
            /// </summary>
            public override string ToString()
            {
                // The nonlinear layout adds the nonlinearity flag and the resistance value for
                // each of the six components, with F labels for x, y and z and M labels for xx, yy
                // and zz. The linear layout lists stiffness only.
                if (this.isNonlinear)
                    return
    String.Format(
@"Type: {0}
Kx: {1}; NL: {2}; Fx={3}
Ky: {4}; NL: {5}; Fy={6}
Kz: {7}; NL: {8}; Fz={9}
Kxx: {10}; NL: {11}; Mx={12}
Kyy: {13}; NL: {14}; My={15}
Kzz: {16}; NL: {17}; Mz={18}
Domain1: {19},
   {20}
Domain2: {21},
   {22}
ShearStiffness: {23}
RefID: {24}", this.type, this.stiffness.x, this.nonlinearity.x, this.resistances.x, this.stiffness.y, this.nonlinearity.y, this.resistances.y, this.stiffness.z, this.nonlinearity.z,
    this.resistances.z, this.stiffness.xx, this.nonlinearity.xx, this.resistances.xx, this.stiffness.yy, this.nonlinearity.yy, this.resistances.yy, this.stiffness.zz, this.nonlinearity.zz, this.resistances.zz,
        this.domain1.material, this.domain1.thickness, this.domain2.material, this.domain2.thickness, this.shearStiffness, this.referenceId);
                else
                    return
    String.Format(
@"Type: {0}
Kx: {1};
Ky: {2};
Kz: {3};
Kxx: {4};
Kyy: {5};
Kzz: {6};
Domain1: {7},
   {8}
Domain2: {9},
   {10}
ShearStiffness: {11}
RefID: {12}", this.type, this.stiffness.x, this.stiffness.y, this.stiffness.z, this.stiffness.xx, this.stiffness.yy, this.stiffness.zz,
        this.domain1.material, this.domain1.thickness, this.domain2.material, this.domain2.thickness, this.shearStiffness, this.referenceId);
            }
        }

        #region FORMER_STRUCTS_NOT_COMPATIBLE_WITH_ACTUAL_AXISVM
        public partial class AxisLine_OBSOLETE_V5p0 : AxisMember
        {
            /// <summary>
            /// This part of the partial class adds fields only, with no logic. Each one keeps its
            /// C# default of 0 or false until assigned.
            /// </summary>
            public int reference;

            public double resistance;
            public int serviceClass;
            public double kdef;
            public double kx;

            public bool beam7DOF;


            /// <summary>
            /// Declares two int fields in one statement.
            /// </summary>
            public int materialcolor, contourcolor;

            public double activeStiffness;
            public double inactiveStiffness;
            public double initialOpening;
            public double minPenetration;
            public double maxPenetration;
            public double adjusmtentRatio;

            // Base Isolator
            public int seismicIsolatorIndex;
            /// <summary>
            /// This field sits with seismicIsolatorIndex under the base isolator heading above.
            /// </summary>
            public double isolatorD2;
        }

        #endregion

    }
}
