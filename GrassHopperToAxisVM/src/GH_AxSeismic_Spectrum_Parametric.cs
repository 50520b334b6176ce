/*
 * Builds a parametric seismic spectrum from design-code parameters and outputs it as an
 * AxSeismicSpectrum. The parameters include importance factor, subsoil class, ground acceleration,
 * behaviour factors and spectral shape periods. Sixteen inputs are read by index into locals and
 * passed to the constructor in its own order, together with empty period and acceleration lists
 * and an empty file path. The context menu offers value lists for the two enumeration inputs,
 * addressed by their input indices. Only ground acceleration, the q-difference flag and qX are
 * required.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
using System.Windows.Forms;
using static GrassHopperToAxisVM.Structs;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class GH_AxSeismic_Spectrum_Parametric : AxGH_Component
    {
        public override GH_Exposure Exposure => GH_Exposure.quarternary | GH_Exposure.hidden;
        protected override Bitmap Icon => Resource1.ic_SeismicSpectrumP;
        public override Guid ComponentGuid => new Guid("0ce85e4f-a6fc-492a-9856-522f3723eae7");


        public GH_AxSeismic_Spectrum_Parametric()
            : base("AXISVM Seismic Spectrum (parametric)", "AxPSeiSp",
                  "Component to define parametric seismic spectrum for seismic analysis in AXISVM",
                  "AXISVM", "5. FEA")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            // Inputs register in this order, and both SolveInstance and the menu items address
            // them by index 0 to 15. Inserting or reordering an input therefore means updating
            // both places.
            pManager.AddNumberParameter("GammaI", "GammaI", "Importance factor as per EC 8-1 4.2.5.", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new ENUM_SubsoilClassParameter(), "SubsoilClass", "SubsC", "Type of soil.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddNumberParameter("GroundAcc", "aGR", "Reference peak ground acceleration on rock [m/s^2]", GH_ParamAccess.item);
            pManager[2].Optional = false;
            // SolveInstance passes qX and qY through regardless of this flag; the flag itself is
            // handed on to the spectrum.
            pManager.AddBooleanParameter("qFactorDifferent", "qDiff", "If true, different q factors are considered in X and Y direction. If false (true), the same q value is considered (gathered at input parameter qx).", GH_ParamAccess.item, false);
            pManager[3].Optional = false; 
            pManager.AddNumberParameter("qX", "qX", "Behaviour factor for the reduction of seismic effects in X-direction " +
                "as per EC 8-1 3.2.2.5 (3)P.", GH_ParamAccess.item);
            pManager[4].Optional = false;
            pManager.AddNumberParameter("qY", "qY", "Behaviour factor for the reduction of seismic effects in Y-direction " +
                "as per EC 8-1 3.2.2.5 (3)P. Considered only if different q factors input is set to true.", GH_ParamAccess.item);
            // qY has no registered default, so it stays 0 when unconnected, which is the usual
            // case when the flag is false.
            pManager[5].Optional = true;
            pManager.AddNumberParameter("S", "S", "Soil specific parameter to define the spectral shape.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddNumberParameter("TB", "TB", "Soil specific parameter to define the spectral shape.", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddNumberParameter("TC", "TC", "Soil specific parameter to define the spectral shape.", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddNumberParameter("TD", "TD", "Soil specific parameter to define the spectral shape.", GH_ParamAccess.item);
            pManager[9].Optional = true;
            pManager.AddNumberParameter("Beta", "Beta", "Lower bound for the horizontal design spectrum. The recommended value in EC 8-1 3.2.2.5 (4)P is 0.2.", GH_ParamAccess.item);
            pManager[10].Optional = true;
            pManager.AddNumberParameter("Tsc", "Tsc", "See Tc* in Italian national code.", GH_ParamAccess.item);
            pManager[11].Optional = true;
            pManager.AddParameter(new ENUM_TopographicCategoryParameter(), "TopogrCat", "TopoC", "Topographic category (considered in Italian national code).", GH_ParamAccess.item);
            pManager[12].Optional = true;
            // This flag defaults to false, but F0 and p have no defaults and stay 0 unless
            // supplied.
            pManager.AddBooleanParameter("LocalSpectrum", "locSp", "Local spectrum according to the Hungarian Chamber of Engineers Local spectra manual.", GH_ParamAccess.item, false);
            pManager[13].Optional = true;
            pManager.AddNumberParameter("F0", "F0", "F0 according to the Hungarian Chamber of Engineers Local spectra manual.", GH_ParamAccess.item);
            pManager[14].Optional = true;
            pManager.AddNumberParameter("p", "p", "See Dutch NPR 9998:2015.", GH_ParamAccess.item);
            pManager[15].Optional = true;

            InitialFillNecessityList();
        }

        /// <summary>
        /// Indices 1 and 12 are the SubsoilClass and TopogrCat inputs. Converter.AddItem is given
        /// that index, a value list for the matching enumeration, the menu, its text and its
        /// tooltip. The base menu items are appended after these two entries.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(1, valueList: new GH_ENUM_SeismicSubsoilClass_ValueList(), menu: menu, menuText: "Subsoil classes", menuToolTipText: "subsoil classes");
            Converter.AddItem(12, new GH_ENUM_SeismicTopographicCategory_ValueList(), menu, "Topographic categories", "topographic categories (for nat. design code Italian)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSeismicSpectrumParameter(), "AXISVM Seismic Spectrum", "AxSeiSp", "Parametric seismic spectrum for seismic analysis in AXISVM.", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //Default values                        
            double gammaI = 0;
            // Optional number inputs without a registered default keep these zeros when
            // unconnected. For example, leaving TB, TC and TD open sends 0 for all three.
            ENUM_SubsoilClass subsoilClass = new ENUM_SubsoilClass();
            double aGR = 0;
            bool qFactorDifferent = false;
            double qX = 0;
            double qY = 0;
            double S = 0;
            double TB = 0;
            double TC = 0;
            double TD = 0;
            double beta = 0;
            double Tsc = 0;
            // When TopogrCat or SubsoilClass is unconnected, .Value is read from these freshly
            // constructed objects.
            ENUM_TopographicCategory topograpicCategory = new ENUM_TopographicCategory();
            bool localSpectrum = false;
            double F0 = 0;
            double p = 0;



            DA.GetData(0, ref gammaI);
            DA.GetData(1, ref subsoilClass);
            DA.GetData(2, ref aGR);
            DA.GetData(3, ref qFactorDifferent);
            DA.GetData(4, ref qX);
            DA.GetData(5, ref qY);
            DA.GetData(6, ref S);
            DA.GetData(7, ref TB);
            DA.GetData(8, ref TC);
            DA.GetData(9, ref TD);
            DA.GetData(10, ref beta);
            DA.GetData(11, ref Tsc);
            DA.GetData(12, ref topograpicCategory);
            DA.GetData(13, ref localSpectrum);
            DA.GetData(14, ref F0);
            DA.GetData(15, ref p);
            // The constructor order differs from the input order. It takes subsoil class, aGR, S,
            // beta, TB, TC and TD, then gammaI, qFactorDifferent, qX, qY, localSpectrum, F0, p,
            // Tsc and topographic category. These are followed by two empty lists, an empty path
            // and false. Swapping two of these positional doubles would still compile, so the
            // order must be checked by hand.
            DA.SetData(0, new AxSeismicSpectrum(
                subsoilClass.Value, aGR, S, beta, TB, TC, TD, gammaI, qFactorDifferent, qX, qY, localSpectrum, F0, p, Tsc, topograpicCategory.Value, new List<double>(), new List<double>(), "", false));
        }
    }
}
