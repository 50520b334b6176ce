/*
 * Defines cross-section parameters, each a CSParameter subclass whose constructor fixes the value
 * type, the CSParam key, the display names and the description. CreateNewInstance returns a fresh
 * instance that carries only those constructor defaults and no copied value. GetValueFromDatabase
 * reads the parameter from an AxisVMCrossSection. The four composite parameters hold a material or
 * a cross-section and return 0. The double parameters read the property that matches the section's
 * CrossSectionShapeEx, store it in DoubleValue and return it. One name can map to different AxisVM
 * properties depending on shape, and different names can share one property: bb and e both read
 * b2.
 */
using AxisVM;
using Grasshopper;
using Grasshopper.Kernel;
using System;
using System.Linq;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /////
    /* CROSS SECTION-specific parameters */
    // Parameters of the composite cross sections

    #region CompositeCS
    public class CSParameter_CompositeCSMaterial : CSParameter
    {
        /// <summary>
        /// Composite parameter whose value is a Material, keyed CSParam.InnerCSMaterial.
        /// </summary>
        public CSParameter_CompositeCSMaterial()
        {
            _type = typeof(Structs.Material);
            _defaultName = CSParam.InnerCSMaterial;
            Name = "CSMaterial";
            Nickname = "CSMat";
            Description = "Material of the inner cross-section (inside a composite cross-section).";
        }

        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_CompositeCSMaterial()
            {
            };
        }

        /// <summary>
        /// Not numeric, so the database read returns 0 and leaves DoubleValue unchanged.
        /// </summary>
        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            return 0;
        }
    }// Composite CrossSection Material class

    public class CSParameter_CompositeInnerCS : CSParameter
    {
        public CSParameter_CompositeInnerCS()
        {
            // Its value type is CrossSection rather than double.
            _type = typeof(CrossSection);
            _defaultName = CSParam.InnerCS;
            Name = "InnerCS";
            Nickname = "CS";
            Description = "Inner cross-section of the composite cross-section.";
        }

        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // Returns 0 without touching DoubleValue, like the other composite parameters.
            return 0;
        }

        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_CompositeInnerCS()
            {
            };
        }
    } // Composite CrossSection CS class

    public class CSParameter_CompositeInnerMaterial : CSParameter
    {
        public CSParameter_CompositeInnerMaterial()
        {
            _type = typeof(Structs.Material);
            // Keyed CSParam.InnerMaterial but shown to the user as FillMaterial.
            _defaultName = CSParam.InnerMaterial;
            Name = "FillMaterial";
            Nickname = "FillMat";
            Description = "Fill material of the composite cross-section.";
        }

        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_CompositeInnerMaterial()
            {
            };
        }
        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            return 0;
        }
    } // Composite CrossSection Inner Material class

    public class CSParameter_CompositeOuterMaterial : CSParameter
    {
        public CSParameter_CompositeOuterMaterial()
        {
            _type = typeof(Structs.Material);
            // Keyed CSParam.OuterMaterial; it also returns 0 from the database read.
            _defaultName = CSParam.OuterMaterial;
            Name = "OuterMaterial";
            Nickname = "OutMat";
            Description = "Outer material of the composite cross-section.";
        }
        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            return 0;
        }
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_CompositeOuterMaterial()
            {
            };
        }
    } // Composite CrossSection Outer Material class
    #endregion

    /////
    /* CROSS SECTION-specific parameters */
    // DOUBLE

    #region DoubleParams
    public class CSParameter_a : CSParameter
    {
        public CSParameter_a()
        {
            _type = typeof(double);
            _defaultName = CSParam.a;
            Name = "a";
            Nickname = "a";
            Description = "Distance of the two shapes [m]. Use zero for touching shapes.";
        }
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_a()
            {
            };
        }

        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // Closed double-L sections keep a in their DoubleLClosed sub-record; every other shape
            // reads axCS.a.
            var n = axCS.CrossSectionShapeEx;
            switch (n)
            {
                case ECrossSectionShapeEx.ICST_DLC:
                    DoubleValue = axCS.DoubleLClosed.a;
                    break;
                default:
                    DoubleValue = axCS.a;
                    break;
            }
            return DoubleValue;
        }
    }
    public class CSParameter_b1 : CSParameter
    {
        public CSParameter_b1()
        {
            _type = typeof(double);
            _defaultName = CSParam.b1;
            Name = "b1";
            Nickname = "b1";
            Description = "Width [m] - location depends on CS shape";
        }
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_b1()
            {
            };
        }

        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // For ICST_WD, ICST_RSH and ICST_CHSH, b1 lives in a shape-specific sub-record; all
            // other shapes read axCS.b1.
            var n = axCS.CrossSectionShapeEx;
            switch (n)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    DoubleValue = axCS.DoubleWedgedI.b1;
                    break;
                case ECrossSectionShapeEx.ICST_RSH:
                    DoubleValue = axCS.CrossSectionHSQ.b1;
                    break;
                case ECrossSectionShapeEx.ICST_CHSH:
                    DoubleValue = axCS.CrossSectionHSQA.b1;
                    break;
                default:
                    DoubleValue = axCS.b1;
                    break;
            }
            return DoubleValue;
        }
    }
    public class CSParameter_b2 : CSParameter
    {
        public CSParameter_b2()
        {
            _type = typeof(double);
            _defaultName = CSParam.b2;
            Name = "b2";
            Nickname = "b2";
            Description = "Width [m] - location depends on CS shape";
        }
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_b2()
            {
            };
        }

        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // For ICST_WD, ECSS_IFB_Asym and ECSS_SFB, b2 comes from a shape-specific sub-record;
            // otherwise it comes from axCS.b2.
            var n = axCS.CrossSectionShapeEx;
            switch (n)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    DoubleValue = axCS.DoubleWedgedI.b2;
                    break;
                case ECrossSectionShapeEx.ECSS_IFB_Asym:
                    DoubleValue = axCS.CrossSectionIFB.b2;
                    break;
                case ECrossSectionShapeEx.ECSS_SFB:
                    DoubleValue = axCS.CrossSectionSFB.b2;
                    break;
                default:
                    DoubleValue = axCS.b2;
                    break;
            }
            return DoubleValue;
        }
    }
    public class CSParameter_b3 : CSParameter
    {
        public CSParameter_b3()
        {
            _type = typeof(double);
            _defaultName = CSParam.b3;
            Name = "b3";
            Nickname = "b3";
            Description = "Upper I-shape width [m]";
        }
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_b3()
            {
            };
        }

        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // Always read from DoubleWedgedI, whatever the shape.
            DoubleValue = axCS.DoubleWedgedI.b3;
            return DoubleValue;
        }
    }
    public class CSParameter_bb : CSParameter
    {
        public CSParameter_bb()
        {
            _type = typeof(double);
            _defaultName = CSParam.bb;
            Name = "bb";
            Nickname = "bb";
            Description = "Width at bottom [m]";
        }
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_bb()
            {
            };
        }

        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // The bottom width is read from the b2 property, the same one that e uses.
            DoubleValue = axCS.b2;
            return DoubleValue;
        }
    }
    public class CSParameter_bt : CSParameter
    {
        public CSParameter_bt()
        {
            _type = typeof(double);
            _defaultName = CSParam.bt;
            Name = "bt";
            Nickname = "bt";
            Description = "Width at top [m]";
        }
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_bt()
            {
            };
        }

        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // The top width is read from the plain b property.
            DoubleValue = axCS.b;
            return DoubleValue;
        }
    }
    public class CSParameter_bw : CSParameter
    {
        public CSParameter_bw()
        {
            _type = typeof(double);
            _defaultName = CSParam.bw;
            Name = "bw";
            Nickname = "bw";
            Description = "Wall thickness or wall haunch [m] - depending on the CS shape.";
        }
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_bw()
            {
            };
        }

        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // Haunched T-walls report tw2; every other shape reports tw.
            if (axCS.CrossSectionShapeEx == ECrossSectionShapeEx.ECSS_TWallHaunched)
                DoubleValue = axCS.tw2;
            else DoubleValue = axCS.tw;
            return DoubleValue;
        }
    }
    public class CSParameter_c : CSParameter
    {
        public CSParameter_c()
        {
            _type = typeof(double);
            _defaultName = CSParam.c;
            Name = "c";
            Nickname = "c";
            Description = "Offset from right [m]";
        }
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_c()
            {
            };
        }

        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // Always read from the CrossSectionHSQA sub-record, whatever the shape.
            DoubleValue = axCS.CrossSectionHSQA.C;
            return DoubleValue;
        }
    }
    public class CSParameter_e : CSParameter
    {
        public CSParameter_e()
        {
            _type = typeof(double);
            _defaultName = CSParam.e;
            Name = "e";
            Nickname = "e";
            Description = "Leg height [m]";
        }
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_e()
            {
            };
        }

        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            // The leg height shares the b2 property with bb.
            DoubleValue = axCS.b2;
            return DoubleValue;
        }
    }
    public class CSParameter_h1 : CSParameter
    {
        public CSParameter_h1()
        {
            _type = typeof(double);
            _defaultName = CSParam.h1;
            Name = "h1";
            Nickname = "h1";
            Description = "Wedged I: upper I-shape height [m], Double wedged I: middle I-shape height [m]";
        }
        protected override CSParameter CreateNewInstance()
        {
            return new CSParameter_h1()
            {
            };
        }

        public override double GetValueFromDatabase(AxisVMCrossSection axCS)
        {
            var n = axCS.CrossSectionShapeEx;
            // Only ICST_WD stores h1 directly. For other shapes it is derived as total height
            // minus h2, so h = 0.6 and h2 = 0.2 give 0.4.
            switch (n)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    DoubleValue = axCS.DoubleWedgedI.h1;
                    break;
                default:
                    DoubleValue = axCS.h - axCS.h2;
                    break;
            }
            return DoubleValue;
        }
    }
    #endregion
}
