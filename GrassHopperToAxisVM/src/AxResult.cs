/*
 * Holds the lookup tables that describe AXISVM results for the GUI. ResultHandler builds a shared
 * list of result prototypes once, in its static constructor, and GetByKey searches that list by
 * Key. ResultHandler also keeps fixed lists of item types with and without sections, design result
 * types, and descriptions of general output columns. GHAxAbsResultComponent maps a result kind,
 * named by a key such as "LineStress", to a block of numeric codes with an optional AxisVM enum
 * type and lists of codes to include or exclude. Its GetResultComponentInfo overloads turn enum
 * values into such a key and find the matching entry. All the tables are static, so changes to
 * their contents are seen by every caller.
 */
using static GrassHopperToAxisVM.Structs;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Read-only class containing the list of available result types.
    /// </summary>
    public static class ResultHandler
    {
        /// <summary>
        /// List of available result types.
        /// </summary>
        private static readonly List<Structs.AxResultValue> _resultList;

        /// <summary>
        /// List of available result types.
        /// </summary>
        public static List<Structs.AxResultValue> ResultList
        {
            // Returns the shared list itself, not a copy, so a caller that adds or removes entries
            // changes what GetByKey searches.
            get { return _resultList; }
        }

        /// <summary>
        /// Related Item type lists for filtering sections on GUI.
        /// </summary>
        private static readonly List<GHAxItemType> _itemsWithSections = new List<GHAxItemType>()
        {
            GHAxItemType.itLine,
            GHAxItemType.itMember,
            GHAxItemType.itLineSupport,
            GHAxItemType.itBeamEndRelease,
        };

        /// <summary>
        /// Related Item type lists for filtering normal indices of surface results on GUI.
        /// </summary>
        private static readonly List<GHAxItemType> _itemsWoSections = new List<GHAxItemType>()
        {
            GHAxItemType.itNode,
            GHAxItemType.itGap,
            GHAxItemType.itNodalSupport,
            GHAxItemType.itSpring,
            GHAxItemType.itSurface,
            GHAxItemType.itCLT,
            GHAxItemType.itNNLink,
            GHAxItemType.itLLLink,
            GHAxItemType.itEdgeHinge,
        };

        /// <summary>
        /// Related Item type lists for filtering sections on GUI.
        /// </summary>
        public static List<GHAxItemType> ItemsWithSections
        {
            // Exposes the shared list; readonly fixes only the reference, so the contents can
            // still be changed through this getter. No item type appears both here and in
            // ItemsWoSections.
            get { return _itemsWithSections; }
        }

        /// <summary>
        /// Related Item type lists for filtering normals on GUI.
        /// </summary>
        public static List<GHAxItemType> ItemsWoSections
        {
            // Node, surface and connection item types that are filtered by normal indices instead
            // of sections; every call returns the same list object.
            get { return _itemsWoSections; }
        }

        /// <summary>
        /// List of ResultTypes to be displayed in design diagram
        /// </summary>
        public  static readonly List<GHAxResultTypesDisplay> _designResults = new List<GHAxResultTypesDisplay>()
        {
            GHAxResultTypesDisplay.rtSDMemberDesignResults,
            GHAxResultTypesDisplay.rtSDMember_SIADesignResults,
            GHAxResultTypesDisplay.rtTDMemberDesignResults
        };

        /// <summary>
        /// List of ResultTypes to be displayed in design diagram
        /// </summary>
        public static List<GHAxResultTypesDisplay> DesignResults
        {
            // DesignResults and the public _designResults field expose one list. Without their rt
            // prefix, its three names match the last three keys of eResultComponentList.
            get { return _designResults; }
        }


        /// <summary>
        /// List of general result parameters and their descriptions
        /// </summary>
        public static Dictionary<string, string> GeneralColumsDescriptions = new Dictionary<string, string>
        {
            { "Section", "Local X-coordinate [m] of the line/member/support section." },
            { "Position", "Surface layer identifiers. Top and bottom is defined by local z direction." },
            { "SCP_Count", "Index of the stress calculation point (of the cross-section) the results belong to." },
            { "NodeID", "List of node IDs the results belong to." },
            { "LineID", "List of line IDs the results belong to." },
            { "MemberID", "List of member IDs the results belong to." },
            { "NodeSuppID", "List of nodal support IDs the results belong to." },
            { "LineSuppID", "List of line support IDs the results belong to." },
            { "SurfaceID", "List of surface IDs the results belong to." },
            { "ResultCase", "Name of the AXISVM Result Case the results belong to." },
            { "AxResultCase", "AXISVM Result Case the results belong to." },
            { "OptGroup", "Name of optimization group the results belong to." },
            { "OptType", "True for parametric cross-section optmization, false if optimization is performed based on predefined shapes." },
            { "AxCS", "AXISVM Cross-Section the results belong to (for predefined shapes: cross-section is one from the predefined list, for parametric opt.: the cross-section is the outcome of optimization process)." },
            { "SpringID", "List of spring (line) IDs the results belong to." },
            { "NNLinkID", "List of node-to-node link element IDs the results belong to." },
            { "LLLinkID", "List of line-to-line link element IDs the results belong to." },
            { "EdgeHingeID", "List of edge hinge IDs the results belong to." },
            { "GapID", "List of gap (line) IDs the results belong to." },
            { "SurfaceSupportID", "List of surface support IDs the results belong to." },
            { "SurfaceNodeID", "List of node IDs: center point with ID = 0, then contour node IDs, then contour line midnode IDs. Node count: 7 for triangular and 9 for quadratic surfaces." },
            { "SurfaceNodeID_Ext", "List of node IDs where the extreme value occur, ID = 0 means the center point of the surface." }
        };

        /// <summary>
        /// Runs once, before the first use of ResultHandler and after the field initializers above.
        /// Because the dictionary initializer calls Add, a duplicate key in
        /// GeneralColumsDescriptions would throw here and leave the whole class unusable.
        /// </summary>
        static ResultHandler()
        {
            // Each entry is one shared prototype per result type, grouped as the inline comments
            // show. GetByKey returns the first entry with a matching Key, so if two entries ever
            // share a key, the order here decides which one wins.
            _resultList = new List<Structs.AxResultValue>()
            {
                // Displacement
                new AxResultDisplacementNode(),
                new AxResultDisplacementAllNodes(),
                new AxResultDisplacementLine(),
                new AxResultDisplacementAllLines(),
                new AxResultDisplacementMember(),
                new AxResultDisplacementAllMembers(),

                // Internal Forces
                new AxResultForceLine(),
                new AxResultForceAllLines(),
                new AxResultForceMember(),
                new AxResultForceAllMembers(),
                new AxResultForceNodalSupport(),
                new AxResultForceAllNodalSupports(),
                new AxResultForceLineSupport(),
                new AxResultForceAllLineSupports(),

                // Stress
                new AxResultStressLine(),
                new AxResultStressAllLines(),
                new AxResultStressMember(),
                new AxResultStressAllMembers(),

                // Capacity optimization
                new AxResultCSOpt_PS(),
                new AxResultCSOpt_Par(),

                // Internal Forces
                new AxResultForceSpring(),
                new AxResultForceAllSprings(),

                // Stress
                new AxResultStressSurfPoint(),
                new AxResultStressSurface(),
                new AxResultStressAllSurfaces(),
                new AxResultStressCLTSurface(),
                new AxResultStressAllCLTSurfaces(),
                new AxResultUtilizationCLTSurface(),
                new AxResultUtilizationAllCLTSurfaces(),

                // Internal Forces
                new AxResultForceNNLinkElement(),
                new AxResultForceLLLinkElement(),
                new AxResultForceAllNNLinkElements(),
                new AxResultForceAllLLLinkElements(),
                new AxResultForceEdgeHinge(),
                new AxResultForceAllEdgeHinges(),
                new AxResultForceSurface(),
                new AxResultForceAllSurfaces(),
                new AxResultForceSurfaceSupport(),
                new AxResultForceAllSurfaceSupports(),
                new AxResultForceGap(),
                new AxResultForceAllGaps(),

                // Stress
                new AxResultRCCrackWidth(),
                new AxResultRCCrackWidthPoint(),
                new AxResultRCCalcCrackWidth(),
                new AxResultRCShearCapacity(),
                new AxResultRCAllShearCapacity(), 
                new AxResultRCAllCrackWidth(),
                new AxResultRCAllCalcCrackWidth()
            };
        }


        /// <summary>
        /// Returns the result by its key if exists, otherwise null.
        /// </summary>
        public static Structs.AxResultValue GetByKey(string key)
        {
            // List.Find scans in order and yields the first match, or null when no entry's Key
            // equals key.
            Structs.AxResultValue item = _resultList.Find(x => x.Key == key);
            return (item != null) ? item : null;
        }
        

    }

    /// <summary>
    /// Base class for result description
    /// </summary>
    public class GHAxAbsResultComponent
    {
        /// <summary>
        /// Key matched by GetResultComponentInfo. It is compared with words built from enum names,
        /// so its spelling must equal that word exactly.
        /// </summary>
        public string key;
        /// <summary>
        /// rangeStart and rangeEnd bound a block of result codes; the blocks follow one another as
        /// 0–99, 100–199 and so on.
        /// </summary>
        public int rangeStart;
        public int rangeEnd;
        /// <summary>
        /// Codes added to or removed from the range. Both lists start empty, so plain entries need
        /// neither one.
        /// </summary>
        public List<int> includeMembers = new List<int>();
        public List<int> excludeMembers = new List<int>();
        /// <summary>
        /// AxisVM enum type whose values belong to this block, or null where none is given, as for
        /// GapForce.
        /// </summary>
        public Type relatedEnum = null;
        public GHAxAbsResultComponent(string key, int rangeStart, int rangeEnd, Type relatedEnum = null)
        {
            this.key = key;
            this.rangeStart = rangeStart;
            this.rangeEnd = rangeEnd;
            this.relatedEnum = relatedEnum;
        }
        /// <summary>
        /// Chains to the basic constructor, then replaces the empty default lists with the ones
        /// passed in, which are kept by reference.
        /// </summary>
        public GHAxAbsResultComponent(string key, int rangeStart, int rangeEnd, List<int> includeMembers, List<int> excludeMembers, Type relatedEnum = null) : this(key, rangeStart, rangeEnd, relatedEnum)
        {
            this.includeMembers = includeMembers;
            this.excludeMembers = excludeMembers;
        }

        /// <summary>
        /// Returns the information (relationship) for a result key (e.g. "NodeDisplacement" for node displacement results)
        /// </summary>
        public static GHAxAbsResultComponent GetResultComponentInfo(ENUM_ResultTypeDisplay resultTypeDisplay)
        {
            // Turns the enum value into a word with CamelCaseStringTools.GetWordWithoutPrefix and
            // uses that word as the lookup key.
            string search = CamelCaseStringTools.GetWordWithoutPrefix(resultTypeDisplay);
            string findKey = search == "LLLinkForce" ? "EdgeHingeForce" : search; // this is an exception. Force type of LL link is equal to EdgeHinge force. 
            GHAxAbsResultComponent result = eResultComponentList.Find(x => x.key == findKey);
            // A missing key, or an entry whose rangeEnd is not above 0, gives null. Every entry in
            // the table as written has a positive rangeEnd, so there only an unmatched key yields
            // null.
            return result != null && result.rangeEnd > 0 ? result : null;
        }

        /// <summary>
        /// Returns the information (relationship) for a result key (e.g. "NodeDisplacement" for node displacement results)
        /// </summary>
        public static GHAxAbsResultComponent GetResultComponentInfo(ENUM_ResultLocation resultLocation, ENUM_ResultKind resultKind)
        {
            string resLoc = CamelCaseStringTools.GetWordWithoutPrefix(resultLocation);
            // A location word of "None" is dropped, so the kind alone forms the key. If the kind
            // word is Velocity, the search is for "Velocity"; location Line with kind Stress
            // searches "LineStress" and finds the 0–99 block.
            resLoc = resLoc == "None" ? "" : resLoc;
            string resKind = CamelCaseStringTools.GetWordWithoutPrefix(resultKind);
            string search = resLoc + resKind;
            string findKey = search == "LLLinkForce" ? "EdgeHingeForce" : search; // this is an exception. Force type of LL link is equal to EdgeHinge force. 
            GHAxAbsResultComponent result = eResultComponentList.Find(x => x.key == findKey);
            return result != null && result.rangeEnd > 0 ? result : null;
        }

        /// <summary>
        /// Master table of result kinds, most with blocks 100 codes wide, though
        /// SpringDynamicResults (4500–4517) and RCColumnDesignResults (4518–4521) are narrower and
        /// no entry covers 3600–3699. SDMemberDesignResults and SDMember_SIADesignResults share
        /// 10000–10099 and differ only by key. NNLinkForce removes 1010–1015 from its block, while
        /// CrackWidth adds 4522 and 4523, which lie outside its own 1400–1499 range.
        /// </summary>
        public static List<GHAxAbsResultComponent> eResultComponentList = new List<GHAxAbsResultComponent>
        {
            new GHAxAbsResultComponent("LineStress", 0, 99, typeof(AxisVM.ELineStress)),
            new GHAxAbsResultComponent("SurfaceStress", 100, 199,  typeof(AxisVM.ESurfaceStress)),
            new GHAxAbsResultComponent("LineForce", 200, 299, typeof(AxisVM.ELineForce)),
            new GHAxAbsResultComponent("SurfaceForce", 300, 399, typeof(AxisVM.ESurfaceForce)),
            new GHAxAbsResultComponent("NodalSupportForce", 400, 499, typeof(AxisVM.ENodalSupportForce)),
            new GHAxAbsResultComponent("LineSupportForce", 500, 599, typeof(AxisVM.ELineSupportForce)),
            new GHAxAbsResultComponent("SurfaceSupportForce", 600, 699, typeof(AxisVM.ESurfaceSupportForce)),
            new GHAxAbsResultComponent("SpringForce", 700, 799, typeof(AxisVM.ESpringForce)),
            new GHAxAbsResultComponent("GapForce", 800, 899),
            new GHAxAbsResultComponent("EdgeHingeForce", 900, 999, typeof(AxisVM.EEdgeConnectionForce)),
            new GHAxAbsResultComponent("NNLinkForce", 1000, 1099, new List<int>{}, new List<int>{1010, 1011, 1012, 1013, 1014, 1015}, typeof(AxisVM.ELinkElementForce)),
            new GHAxAbsResultComponent("NodeDisplacement", 1100, 1199, typeof(AxisVM.EDisplacement)),
            new GHAxAbsResultComponent("Reinforcement", 1200, 1299, typeof(AxisVM.EReinforcement)),
            new GHAxAbsResultComponent("ShearCapacity", 1300, 1399, typeof(AxisVM.EShearCapacity)),
            new GHAxAbsResultComponent("CrackWidth", 1400, 1499, new List<int>{4522, 4523}, new List<int>{}, typeof(AxisVM.ECrackWidth)),
        
            new GHAxAbsResultComponent("Velocity", 1500, 1599, typeof(AxisVM.EVelocity)),
            new GHAxAbsResultComponent("Acceleration", 1600, 1699, typeof(AxisVM.EAcceleration)),
            new GHAxAbsResultComponent("ActualReinforcement", 1700, 1799),
            new GHAxAbsResultComponent("ReinforcementDifference", 1800, 1899),
            new GHAxAbsResultComponent("InfluenceLines", 1900, 1999),
            new GHAxAbsResultComponent("SurfaceStrain", 2000, 2099),
            new GHAxAbsResultComponent("IntensityVariation", 2100, 2199),
            new GHAxAbsResultComponent("BucklingDisplacement", 2200, 2299),
            new GHAxAbsResultComponent("RebarSpacing", 2300, 2399),
            new GHAxAbsResultComponent("ReinforcementCheck", 2400, 2499),
            new GHAxAbsResultComponent("YoungModulus", 2500, 2599),
            new GHAxAbsResultComponent("ModeShapeOrdinates", 2600, 2699),
            new GHAxAbsResultComponent("ReinforcementDesignForceULS", 2700, 2799),
            new GHAxAbsResultComponent("ReinforcementDesignForceSLS", 2800, 2899),
            new GHAxAbsResultComponent("ArboCretUtilization", 2900, 2999),
            new GHAxAbsResultComponent("ArboCretResults", 3000, 3099),
            new GHAxAbsResultComponent("BeamEndReleaseRelativeDisplacement", 3100, 3199),
            new GHAxAbsResultComponent("BeamStrain", 3200, 3299),
            new GHAxAbsResultComponent("VirtualBeamInternalForce", 3300, 3399),
            new GHAxAbsResultComponent("BeamStrainAtStressPoint", 3400, 3499),
            new GHAxAbsResultComponent("VibrationResponseFactorAnalysis", 3500, 3599),
            new GHAxAbsResultComponent("SurfaceStrainAtStressPoint", 3700, 3799),
            new GHAxAbsResultComponent("VerticalDeflection", 3800, 3899),
            new GHAxAbsResultComponent("RCDesignCoreWallResults", 3900, 3999),
            new GHAxAbsResultComponent("SpringDeformation", 4000, 4099),
            new GHAxAbsResultComponent("SpringNonlinearResults", 4100, 4199),
            new GHAxAbsResultComponent("CLTStress", 4200, 4299),
            new GHAxAbsResultComponent("CLTUtilization", 4300, 4399),
            new GHAxAbsResultComponent("MasonryWallDesignCheck", 4400, 4499),
            new GHAxAbsResultComponent("SpringDynamicResults", 4500, 4517),
            new GHAxAbsResultComponent("RCColumnDesignResults", 4518, 4521),
        
            new GHAxAbsResultComponent("SDMemberDesignResults", 10000, 10099),
            new GHAxAbsResultComponent("SDMember_SIADesignResults", 10000, 10099),
            new GHAxAbsResultComponent("TDMemberDesignResults", 10100, 10199),
        };


    }
}
