/*
 * Collects the country-specific snow-load parameters for AXISVM load panels into a single
 * AxSnowLoadExtraParams output. The ten inputs serve three codes: the importance factor for EC_RO,
 * county, municipality and four characteristic values for EC_NO, and roof-size settings for SIA.
 * All inputs are optional. SolveInstance reads each one and runs a single consistency check
 * between Sk_maks and Sk0, then passes every value to the output object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Special;
using GH_IO.Serialization;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper component that outputs one snow-load parameter set per solution.
    /// </summary>
    public class GH_SnowLoad_Spec : GH_Component
    {
        public GH_SnowLoad_Spec() : base("AXISVM Snow Load - Spec.", "AxSL-Spec",
            "Component to define NDC specific settings of Snow Loads on Load Panels in AXISVM.", "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // None of these inputs has a default value, so an unwired one leaves the matching
            // local variable unchanged in SolveInstance.
            pManager.AddNumberParameter("Iw (EC_RO)", "Iw", "Importance factor. Considered only for EC_RO.",
                GH_ParamAccess.item);
            pManager[0].Optional = true;


            // County and municipality are free text, read as strings.
            pManager.AddTextParameter("CountyName (EC_NO)", "CN", "County name. Considered only for EC_NO.",
                GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddTextParameter("MunicipName (EC_NO)", "MN", "Municipality name. Considered only for EC_NO.",
                GH_ParamAccess.item);
            pManager[2].Optional = true;

            // Sk0, DeltaSk and Sk_maks are in kN/m^2, and Hg is in metres.
            pManager.AddNumberParameter("Sk0 (EC_NO)", "Sk0", "[kN /m^2]. Considered only for EC_NO.",
                GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddNumberParameter("Hg (EC_NO)", "Hg", "[m]. Considered only for EC_NO.", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddNumberParameter("DeltaSk (EC_NO)", "dSk", "[kN / m^2]. Considered only for EC_NO.",
                GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddNumberParameter("Sk_maks (EC_NO)", "SkM", "[kN / m^2]. Considered only for EC_NO.",
                GH_ParamAccess.item);
            pManager[6].Optional = true;

            // The two settings below apply only when this flag is true, that is, for large roofs.
            pManager.AddBooleanParameter("LargeRoof (SIA)", "LR",
                "If True: Large pitch roofs, if False: low pitch roofs. Considered only for EC_SIA.",
                GH_ParamAccess.item);
            pManager[7].Optional = true;
            // When IsCustomMaxSize is false, the size comes from the load panel, and CustomMaxSize
            // goes unused.
            pManager.AddBooleanParameter("IsCustomMaxSize (SIA)", "IsCustom",
                "Relevant only for large roofs. If True, user-defined maximum size is considered. If False, the size is automatically determined based on the load panel. Considered only for EC_SIA.",
                GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddNumberParameter("CustomMaxSize (SIA)", "CustomMS",
                "Relevant only for large roofs. User-specified maximum size [m]. Considered only for EC_SIA.",
                GH_ParamAccess.item);
            pManager[9].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSnowLoadExtraParamsParameter(), "AXISVM Snow Load - Spec.", "AxSL_NDC",
                "NDC Specific Snow Load Parameters in AXISVM.", GH_ParamAccess.item);
        }


        /// <summary>
        /// Each local variable starts at a neutral value, so any input that is not wired keeps it:
        /// 0.0 for numbers and false for booleans.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            double iw = 0.0;
            string countyName = "";
            string municipName = "";
            double Sk0 = 0.0, hg = 0.0, dSk = 0.0, SkMaks = 0.0;
            bool largeRoof = false;
            bool custom = false;
            double customSize = 0.0;

            // Every read has an empty branch: whether GetData succeeds only decides if the initial
            // value is replaced.
            if (DA.GetData(0, ref iw))
            {
            }

            if (DA.GetData(1, ref countyName))
            {
            }

            if (DA.GetData(2, ref municipName))
            {
            }

            if (DA.GetData(3, ref Sk0))
            {
            }

            if (DA.GetData(4, ref hg))
            {
            }

            if (DA.GetData(5, ref dSk))
            {
            }

            if (DA.GetData(6, ref SkMaks))
            {
            }

            if (DA.GetData(7, ref largeRoof))
            {
            }

            if (DA.GetData(8, ref custom))
            {
            }

            if (DA.GetData(9, ref customSize))
            {
            }

            // The check runs whichever code is meant. For example, wiring only Sk0 = 3.5 leaves
            // SkMaks at 0.0, and 0.0 < 3.5 raises the error.
            if (SkMaks < Sk0)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    "Sk_maks >= Sk0 is not fulfilled.");

            // The constructor takes all ten values, whichever code's inputs were wired.
            AxSnowLoadExtraParams axxl = new AxSnowLoadExtraParams(iw, countyName, municipName, Sk0, hg, dSk, SkMaks,
                largeRoof, custom, customSize);
            DA.SetData(0, axxl);
        }


        /// <summary>
        /// Fifth ribbon group, combined with obscure, which keeps the component off the ribbon but
        /// still findable by search.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.quinary | GH_Exposure.obscure; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxLoadSnowSpec;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("80eec22f-880a-432b-a1c9-b12f7d8eb142"); }
        }
    }
}
