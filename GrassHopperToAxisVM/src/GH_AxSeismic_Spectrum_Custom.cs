/*
 * Builds a user-defined seismic spectrum, either from paired natural period and spectral
 * acceleration lists or from a file path, and outputs it as an AxSeismicSpectrum. Before
 * construction, SolveInstance rejects input that supplies neither, and rejects lists of unequal
 * length. The parametric fields of the spectrum are zeroed or set to Default. They use the same
 * constructor layout that the parametric spectrum component fills with real values.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class GH_AxSeismic_Spectrum_Custom : AxGH_Component
    {
        public override GH_Exposure Exposure => GH_Exposure.quarternary | GH_Exposure.hidden;
        protected override Bitmap Icon => Resource1.ic_SeismicSpectrumC;
        public override Guid ComponentGuid => new Guid("f1a1f0ab-1fcd-4468-97c3-cff90e35b33c");
        public GH_AxSeismic_Spectrum_Custom()
            : base("AXISVM Seismic Spectrum (custom)", "AxCSeiSp",
                  "Component to define custom seismic spectrum for seismic analysis in AXISVM",
                  "AXISVM", "5. FEA")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            // All three inputs are optional individually; SolveInstance decides which combinations
            // are acceptable.
            pManager.AddNumberParameter("NaturalPeriod", "T", "Natural period [s] values of the seismic spectrum.", GH_ParamAccess.list);
            pManager[0].Optional = true;
            pManager.AddNumberParameter("SpectralAcc", "Sd", "Spectral acceleration [m/s^2] values of the seismic spectrum.", GH_ParamAccess.list);
            pManager[1].Optional = true;
            pManager.AddTextParameter("FilePath", "P", "File path to open the data of the seismic spectrum from.", GH_ParamAccess.item);
            pManager[2].Optional = true;

            InitialFillNecessityList();
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSeismicSpectrumParameter(), "AXISVM Seismic Spectrum", "AxSeiSp", "Custom seismic spectrum for seismic analysis in AXISVM.", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<double> naturalPeriods = new List<double>();
            List<double> spectralAccs = new List<double>();
            string filePath = "";
            DA.GetDataList(0, naturalPeriods);
            DA.GetDataList(1, spectralAccs);
            // hasFilePath records whether a path arrived, because filePath itself simply stays
            // empty when the input is unconnected.
            bool hasFilePath = DA.GetData(2, ref filePath);

            // With no path and no data, an error is reported and the solution is aborted, leaving
            // the output empty.
            if (hasFilePath == false && naturalPeriods.Count == 0 && spectralAccs.Count == 0) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Supply the coordinates of the spectrum or a file path to load the spectrum from."); DA.AbortComponentSolution(); return; }
            // The lists pair by index, so their counts must match: for example, 5 periods with 4
            // accelerations fails here. A path with both lists empty passes because both counts
            // are 0, but a path does not excuse mismatched lists.
            if (naturalPeriods.Count != spectralAccs.Count) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The length of the data lists does not match."); DA.AbortComponentSolution(); return; }

            // The Default enums, zeros and false flags fill the slots for subsoil class, ground
            // acceleration, shape parameters, importance factor, q factors, local spectrum and
            // topography. This leaves the two lists and the path as the only real data.
            DA.SetData(0, new AxSeismicSpectrum(Structs.ENUM_SubsoilClass.Default, 
                0, 0, 0, 0, 0, 0, 0, false, 0, 0, false, 0, 0, 0, Structs.ENUM_TopographicCategory.Default,
                naturalPeriods, spectralAccs, filePath, false));
        }
    }
}
