// The wind load data that the AxWindLoad and AxWindLoadSubstructure goo
// types wrap. The sender reads the global parameters into
// RWindLoadParams_V171, adds each substructure (RWindSubStructParams) on its load panels' AXISVM
// ids and then creates the wind load cases.
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// Global wind load parameters of the model and the substructures that receive wind.
        /// </summary>
        public class AxWindLoad : AxisLoad
        {
            /// <summary>
            /// Fundamental value of the basic wind velocity [m/s].
            /// </summary>
            public double v_b0;
            public double c_season;
            public double c_o;
            /// <summary>
            /// If false, terrainCategory_plusX is used for every direction.
            /// </summary>
            public bool terrainCategoryDifferent;
            /// <summary>
            /// Each direction's terrain category is stored and compared separately. When
            /// terrainCategoryDifferent is false, ToString prints only the +X value and leaves the
            /// other three out of the text, whatever they hold.
            /// </summary>
            public int terrainCategory_plusX;
            public int terrainCategory_minusX;
            public int terrainCategory_plusY;
            public int terrainCategory_minusY;
            /// <summary>
            /// If false, every directional factor is 1.
            /// </summary>
            public bool customDirectionalFactors;
            /// <summary>
            /// Equals compares these four factors even when customDirectionalFactors is false, so
            /// two loads can differ only in factors the flag marks as unused. ToString prints none
            /// of them in that case.
            /// </summary>
            public double directionFactor_plusX;
            public double directionFactor_minusX;
            public double directionFactor_plusY;
            public double directionFactor_minusY;
            /// <summary>
            /// Altitude of the site [m].
            /// </summary>
            public double a;
            public double iw;
            public int zone;
            public double altitudeFactor;
            public double turbulenceFactor;
            /// <summary>
            /// The constructor stores whatever list it is given, including null, and replaces this
            /// empty starting list. Each member of this class that reads the list checks it for
            /// null first.
            /// </summary>
            public List<AxWindSubstructure> substructures = new List<AxWindSubstructure>();
            /// <summary>
            /// If true, AXISVM makes separate load cases for each substructure.
            /// </summary>
            public bool separateLCsForSubstructs;

            /// <summary>
            /// Parameters follow the field order. The terrCat_ and dirFactor_ arguments fill the
            /// terrainCategory_ and directionFactor_ fields in +X, -X, +Y, -Y order. The id
            /// defaults to -1 and is handed to the AxisLoad base.
            /// </summary>
            public AxWindLoad(double v_b0, double c_season, double c_o, bool terrainCategoryDifferent,
                int terrCat_plusX, int terrCat_minusX, int terrCat_plusY, int terrCat_minusY,
                bool customDirectionalFactors, double dirFactor_plusX, double dirFactor_minusX, double dirFactor_plusY, double dirFactor_minusY,
                double a, double iw, int zone, double altitudeFactor, double turbulenceFactor,
                List<AxWindSubstructure> substructures, bool separateLCsForSubstructs, int id = -1) : base(id)
            {
                this.v_b0 = v_b0;
                this.c_season = c_season;
                this.c_o = c_o;
                this.terrainCategoryDifferent = terrainCategoryDifferent;
                this.terrainCategory_plusX = terrCat_plusX;
                this.terrainCategory_minusX = terrCat_minusX;
                this.terrainCategory_plusY = terrCat_plusY;
                this.terrainCategory_minusY = terrCat_minusY;
                this.customDirectionalFactors = customDirectionalFactors;
                this.directionFactor_plusX = dirFactor_plusX;
                this.directionFactor_minusX = dirFactor_minusX;
                this.directionFactor_plusY = dirFactor_plusY;
                this.directionFactor_minusY = dirFactor_minusY;
                this.a = a;
                this.iw = iw;
                this.zone = zone;
                this.altitudeFactor = altitudeFactor;
                this.turbulenceFactor = turbulenceFactor;
                // The list is stored by reference, not copied, so a caller that keeps and later
                // edits it also changes this load; Clone gives an independent copy.
                this.substructures = substructures;
                this.separateLCsForSubstructs = separateLCsForSubstructs;
            }

            /// <summary>
            /// AxWindLoad default type: no substructures, all values 0 or false.
            /// </summary>
            public static AxWindLoad Default { get; }

            /// <summary>
            /// A static constructor runs once, before the type is first used, so Default is one
            /// instance shared by all callers. Its substructure list can be changed, so clone
            /// Default before editing it.
            /// </summary>
            static AxWindLoad()
            {
                Default = new AxWindLoad(0, 0, 0, false, 0, 0, 0, 0, false, 0, 0, 0, 0, 0, 0, 0, 0, 0, new List<AxWindSubstructure>(), false, -1);
            }

            /// <summary>
            /// Substructures are compared in order; the id plays no part.
            /// </summary>
            public override bool Equals(object obj)
            {
                // The is-not test rejects null and unrelated types. The exact GetType comparison
                // also rejects subclasses, so a derived load never equals a plain AxWindLoad, even
                // with the same values.
                if (obj is not AxWindLoad || !this.GetType().Equals(obj.GetType()))
                    return false;

                AxWindLoad x = (AxWindLoad)obj;
                // Doubles are compared with ==, so values must match exactly. For example, 0.1 +
                // 0.2 and 0.3 count as different, and a NaN field makes a load unequal even to its
                // own clone, because NaN == NaN is false.
                bool isEqual = v_b0 == x.v_b0 && c_season == x.c_season && c_o == x.c_o;
                isEqual &= terrainCategoryDifferent == x.terrainCategoryDifferent && terrainCategory_plusX == x.terrainCategory_plusX
                    && terrainCategory_minusX == x.terrainCategory_minusX && terrainCategory_plusY == x.terrainCategory_plusY
                    && terrainCategory_minusY == x.terrainCategory_minusY;
                isEqual &= customDirectionalFactors == x.customDirectionalFactors && directionFactor_plusX == x.directionFactor_plusX
                    && directionFactor_minusX == x.directionFactor_minusX && directionFactor_plusY == x.directionFactor_plusY
                    && directionFactor_minusY == x.directionFactor_minusY;
                isEqual &= a == x.a && iw == x.iw && zone == x.zone && altitudeFactor == x.altitudeFactor && turbulenceFactor == x.turbulenceFactor;
                isEqual &= separateLCsForSubstructs == x.separateLCsForSubstructs;
                // && binds tighter than ||, so this means: both lists present and equal item by
                // item in order (through AxWindSubstructure.Equals), or both null. One null and
                // one present gives false. SequenceEqual also needs equal counts, so [A, B] vs [B,
                // A], or [A] vs [A, A], are unequal.
                isEqual &= substructures != null && x.substructures != null && substructures.SequenceEqual(x.substructures) || substructures == null && x.substructures == null;
                return isEqual;
            }

            public override int GetHashCode()
            {
                return id;
            }

            /// <summary>
            /// ConvertAll builds a new list, and each substructure's Clone also copies its panels.
            /// A null entry stays null and a null list stays null, so the copy shares no list with
            /// the original.
            /// </summary>
            public override AxisLoad Clone()
            {
                // The copy keeps the same id and gets its own substructures.
                return new AxWindLoad(v_b0, c_season, c_o, terrainCategoryDifferent,
                    terrainCategory_plusX, terrainCategory_minusX, terrainCategory_plusY, terrainCategory_minusY,
                    customDirectionalFactors, directionFactor_plusX, directionFactor_minusX, directionFactor_plusY, directionFactor_minusY,
                    a, iw, zone, altitudeFactor, turbulenceFactor,
                    substructures?.ConvertAll(s => s?.Clone()), separateLCsForSubstructs, id);
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                // The ?. and ?? 0 print a count of 0 for a null list as well as for an empty one.
                sb.Append("Wind load with ").Append(substructures?.Count ?? 0).Append(" substructure(s)\n");
                sb.Append("v_b0 = ").Append(v_b0).Append(" m/s, c_season = ").Append(c_season).Append(", c_o = ").Append(c_o).Append("\n");
                if (terrainCategoryDifferent)
                    sb.Append("Terrain categories: +X ").Append(terrainCategory_plusX).Append(", -X ").Append(terrainCategory_minusX)
                      .Append(", +Y ").Append(terrainCategory_plusY).Append(", -Y ").Append(terrainCategory_minusY).Append("\n");
                else
                    sb.Append("Terrain category: ").Append(terrainCategory_plusX).Append("\n");
                if (customDirectionalFactors)
                    sb.Append("Directional factors: +X ").Append(directionFactor_plusX).Append(", -X ").Append(directionFactor_minusX)
                      .Append(", +Y ").Append(directionFactor_plusY).Append(", -Y ").Append(directionFactor_minusY).Append("\n");
                // StringBuilder.Append(double) formats with the current culture, so 2.5 can appear
                // as 2,5 on some systems.
                sb.Append("a = ").Append(a).Append(" m, Iw = ").Append(iw).Append(", zone = ").Append(zone)
                  .Append(", altitude factor = ").Append(altitudeFactor).Append(", turbulence factor = ").Append(turbulenceFactor).Append("\n");
                if (separateLCsForSubstructs) sb.Append("Separate load cases for substructures\n");
                return sb.ToString();
            }

            /// <summary>
            /// The preview is the substructures' load panels.
            /// </summary>
            public Rhino.Geometry.BoundingBox ClippingBox
            {
                // Union widens the box to also cover each non-null substructure's box, which in
                // turn covers its panels. Null entries are skipped, and a null list leaves the box
                // as created.
                get
                {
                    Rhino.Geometry.BoundingBox bb = new();
                    if (substructures != null)
                        foreach (AxWindSubstructure s in substructures)
                            if (s != null) bb.Union(s.ClippingBox);
                    return bb;
                }
            }

            /// <summary>
            /// Draws every non-null substructure's panels in list order with the same preview
            /// arguments. A null list or a null entry draws nothing.
            /// </summary>
            public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {
                if (substructures == null) return;
                foreach (AxWindSubstructure s in substructures)
                    s?.DrawViewportWires(args);
            }
        }

        /// <summary>
        /// A part of the structure that receives wind: its load panels, roof type and the roof
        /// parameters the roof type needs. The four mu_cpi_blockage values are given per direction
        /// (+X, -X, +Y, -Y) and are sent as blockage, mu or cpi depending on the roof type and
        /// the internal pressure setting.
        /// </summary>
        public class AxWindSubstructure
        {
            public string name = "";
            /// <summary>
            /// The constructor stores the given list as is, which may be null. Equals, Clone,
            /// ToString, ClippingBox and DrawViewportWires all check for null before using it.
            /// </summary>
            public List<AxLoadPanel> loadpanelList = new List<AxLoadPanel>();
            public ENUM_WindStructureRoofType roofType;
            public ENUM_FlatRoofEdgeType flatRoofEdgeType;
            public double flatRoofEdgeParam;
            public ENUM_RoofInternalPressure internalPressure;
            public double mu_cpi_blockage_Xplus;
            public double mu_cpi_blockage_Xminus;
            public double mu_cpi_blockage_Yplus;
            public double mu_cpi_blockage_Yminus;
            public bool torsionalEffect;
            public ENUM_RoofFrictionEffect frictionEffect;
            /// <summary>
            /// Used when frictionEffect is custom.
            /// </summary>
            public double customFriction;
            public bool isRelativeElevation;
            /// <summary>
            /// Used when isRelativeElevation is true.
            /// </summary>
            public double relativeElevation;
            public bool isMultiSpan;
            public ENUM_RoofMultiSpanPos multiSpanPos;
            public ENUM_XYDirection xyDirection;
            public double solidity;

            /// <summary>
            /// Arguments are stored as given: the panel list and the option objects by reference,
            /// not copied. The _xp, _xm, _yp and _ym arguments fill Xplus, Xminus, Yplus and
            /// Yminus.
            /// </summary>
            public AxWindSubstructure(string name, List<AxLoadPanel> loadpanelList, ENUM_WindStructureRoofType roofType,
                ENUM_FlatRoofEdgeType flatRoofEdgeType, double flatRoofEdgeParam, ENUM_RoofInternalPressure internalPressure,
                double mu_cpi_blockage_xp, double mu_cpi_blockage_xm, double mu_cpi_blockage_yp, double mu_cpi_blockage_ym,
                bool torsionalEffect, ENUM_RoofFrictionEffect frictionEffect, double customFriction, bool isRelativeElevation,
                double relativeElevation, bool isMultiSpan, ENUM_RoofMultiSpanPos multiSpanPos, ENUM_XYDirection xyDirection, double solidity)
            {
                this.name = name;
                this.loadpanelList = loadpanelList;
                this.roofType = roofType;
                this.flatRoofEdgeType = flatRoofEdgeType;
                this.flatRoofEdgeParam = flatRoofEdgeParam;
                this.internalPressure = internalPressure;
                this.mu_cpi_blockage_Xplus = mu_cpi_blockage_xp;
                this.mu_cpi_blockage_Xminus = mu_cpi_blockage_xm;
                this.mu_cpi_blockage_Yplus = mu_cpi_blockage_yp;
                this.mu_cpi_blockage_Yminus = mu_cpi_blockage_ym;
                this.torsionalEffect = torsionalEffect;
                this.frictionEffect = frictionEffect;
                this.customFriction = customFriction;
                this.isRelativeElevation = isRelativeElevation;
                this.relativeElevation = relativeElevation;
                this.isMultiSpan = isMultiSpan;
                this.multiSpanPos = multiSpanPos;
                this.xyDirection = xyDirection;
                this.solidity = solidity;
            }

            /// <summary>
            /// Shared default without panels and with the default of each option; clone before
            /// changing.
            /// </summary>
            public static AxWindSubstructure Default { get; } = new AxWindSubstructure("", new List<AxLoadPanel>(), ENUM_WindStructureRoofType.Default,
                ENUM_FlatRoofEdgeType.Default, 0, ENUM_RoofInternalPressure.Default, 0, 0, 0, 0, false, ENUM_RoofFrictionEffect.Default, 0, false,
                0, false, ENUM_RoofMultiSpanPos.Default, ENUM_XYDirection.Default, 0);

            /// <summary>
            /// Panels are compared in order.
            /// </summary>
            public override bool Equals(object obj)
            {
                // An exact type match is required, so an instance of a subclass is never equal,
                // and null gives false.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxWindSubstructure x = (AxWindSubstructure)obj;
                // String == compares the text ordinally, and a null name equals only another null
                // name.
                bool isEqual = name == x.name;
                isEqual &= loadpanelList != null && x.loadpanelList != null && loadpanelList.SequenceEqual(x.loadpanelList) || loadpanelList == null && x.loadpanelList == null;
                // The static object.Equals returns true for the same reference or two nulls, false
                // when only one side is null, and otherwise calls the option object's own Equals.
                isEqual &= Equals(roofType, x.roofType) && Equals(flatRoofEdgeType, x.flatRoofEdgeType) && flatRoofEdgeParam == x.flatRoofEdgeParam;
                isEqual &= Equals(internalPressure, x.internalPressure);
                // These are exact double comparisons, as in AxWindLoad.Equals, so even a rounding
                // difference makes the substructures unequal.
                isEqual &= mu_cpi_blockage_Xplus == x.mu_cpi_blockage_Xplus && mu_cpi_blockage_Xminus == x.mu_cpi_blockage_Xminus
                    && mu_cpi_blockage_Yplus == x.mu_cpi_blockage_Yplus && mu_cpi_blockage_Yminus == x.mu_cpi_blockage_Yminus;
                // customFriction is compared even when frictionEffect is not custom, and
                // relativeElevation (next line) even when isRelativeElevation is false. Values
                // marked as unused therefore still affect equality.
                isEqual &= torsionalEffect == x.torsionalEffect && Equals(frictionEffect, x.frictionEffect) && customFriction == x.customFriction;
                isEqual &= isRelativeElevation == x.isRelativeElevation && relativeElevation == x.relativeElevation;
                isEqual &= isMultiSpan == x.isMultiSpan && Equals(multiSpanPos, x.multiSpanPos) && Equals(xyDirection, x.xyDirection);
                isEqual &= solidity == x.solidity;
                return isEqual;
            }

            /// <summary>
            /// Every substructure hashes to 1. This agrees with Equals, since equal objects share a
            /// hash, but it puts all of them in one bucket of a HashSet or Dictionary, so each
            /// lookup falls back to Equals against every entry.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            /// <summary>
            /// Deep copy: a new name string, a new list with each panel cloned, and each option
            /// object cloned. The ?. operators keep nulls as null, so a copy can be edited without
            /// touching the original or the shared Default.
            /// </summary>
            public AxWindSubstructure Clone()
            {
                return new AxWindSubstructure(name == null ? null : string.Copy(name), loadpanelList?.ConvertAll(p => p?.Clone()), roofType?.Clone(),
                    flatRoofEdgeType?.Clone(), flatRoofEdgeParam, internalPressure?.Clone(),
                    mu_cpi_blockage_Xplus, mu_cpi_blockage_Xminus, mu_cpi_blockage_Yplus, mu_cpi_blockage_Yminus,
                    torsionalEffect, frictionEffect?.Clone(), customFriction, isRelativeElevation,
                    relativeElevation, isMultiSpan, multiSpanPos?.Clone(), xyDirection?.Clone(), solidity);
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                // Only the name, panel count, roof type and relative elevation are printed. Two
                // unequal substructures can therefore produce the same text.
                sb.Append("Wind substructure '").Append(name).Append("' on ").Append(loadpanelList?.Count ?? 0).Append(" load panel(s)\n");
                sb.Append("Roof type: ").Append(roofType?.ToString()).Append("\n");
                if (isRelativeElevation) sb.Append("Relative elevation: ").Append(relativeElevation).Append(" m\n");
                return sb.ToString();
            }

            /// <summary>
            /// The preview is the load panels.
            /// </summary>
            public Rhino.Geometry.BoundingBox ClippingBox
            {
                // Grows the box over each non-null panel's box, in the same way as
                // AxWindLoad.ClippingBox does over substructures.
                get
                {
                    Rhino.Geometry.BoundingBox bb = new();
                    if (loadpanelList != null)
                        foreach (AxLoadPanel panel in loadpanelList)
                            if (panel != null) bb.Union(panel.ClippingBox);
                    return bb;
                }
            }

            /// <summary>
            /// A null list or null panel draws nothing. The remaining panels each draw their own
            /// wires with the shared arguments.
            /// </summary>
            public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {
                if (loadpanelList == null) return;
                foreach (AxLoadPanel panel in loadpanelList)
                    panel?.DrawViewportWires(args);
            }
        }
    }
}
