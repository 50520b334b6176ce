/*
 * Grasshopper component that combines site-wide wind parameters and a list of wind load
 * substructures into one AxWindLoad value on its single output. Inputs are registered in a fixed
 * order, and SolveInstance reads them back by the same numeric indices, so the registration order,
 * the pManager[...] indices and the DA.GetData indices must stay in step. On each solve, inputs
 * with no data leave their locals at zero or false. Direction-specific inputs are flagged
 * irrelevant according to the two boolean switches, empty substructure entries are dropped, and
 * everything is packed into AxWindLoad.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Documentation;
using Grasshopper.GUI;
using Grasshopper.Kernel;


using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// SetToIrrelevantIf and InitialFillNecessityList are called below without qualification and
    /// are not defined here, so they come from the AxGH_Component hierarchy.
    /// </summary>
    public class GH_WindLoad : AxGH_Component
    {
        /// <summary>
        /// The base arguments are display name, nickname, description, tab and panel, which places
        /// the component on the AXISVM tab in the "2. Loads" panel.
        /// </summary>
        public GH_WindLoad()
            : base("AXISVM Wind Load", "AxWL", "Component to define the parameters of Wind Loads", "AXISVM", "2. Loads")
        {}
        /// <summary>
        /// Quinary exposure puts the component in the fifth section of its panel.
        /// GH_WindLoadSubstructure uses the same section but adds the hidden flag.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary;

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Optional is set through pManager[n] right after each Add call, so n must equal the
        /// number of inputs already registered. Inserting an input anywhere shifts every later
        /// index, both here and in SolveInstance.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxWindLoadSubstructureParameter(), "AxWLSubstructures", "AxWLS", "List of AXISVM wind load substructures to apply the wind load on.", GH_ParamAccess.list);
            pManager[0].Optional = false;

            pManager.AddNumberParameter("BasicWindVelocity", "v_b0", "Basic wind velocity [m/s].", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddNumberParameter("SeasonFactor", "c_season", "Season factor [-].", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddNumberParameter("OrographyFactor", "c_o", "Orography factor [-].", GH_ParamAccess.item);
            pManager[3].Optional = false;

            // Inputs 4, 9 and 14 are booleans with a default of false, so they still yield a value
            // when nothing is wired to them.
            pManager.AddBooleanParameter("DiffTerrainCats", "DiffTC", "If true, different terrain category can be set in each direction.", GH_ParamAccess.item, false);
            pManager[4].Optional = false;

            // When DiffTerrainCats is false, this is the only terrain category left active;
            // SolveInstance flags the other three as irrelevant.
            pManager.AddIntegerParameter("TerrCat+X", "TC+X", "Terrain category +X (default if DiffTerrainCat input is set to false.", GH_ParamAccess.item);
            pManager[5].Optional = false;

            pManager.AddIntegerParameter("TerrCat-X", "TC-X", "Terrain category -X.", GH_ParamAccess.item);
            pManager[6].Optional = true;

            pManager.AddIntegerParameter("TerrCat+Y", "TC+Y", "Terrain category +Y.", GH_ParamAccess.item);
            pManager[7].Optional = true;

            pManager.AddIntegerParameter("TerrCat-Y", "TC-Y", "Terrain category -Y.", GH_ParamAccess.item);
            pManager[8].Optional = true;

            pManager.AddBooleanParameter("CustomDirFactors", "CustomDF", "If true, custom directional factors can be defined for each direction.", GH_ParamAccess.item, false);
            pManager[9].Optional = false;

            pManager.AddNumberParameter("DirFactor+X", "c_dir+X", "Directional factors in +X direction.", GH_ParamAccess.item);
            pManager[10].Optional = true;

            pManager.AddNumberParameter("DirFactor-X", "c_dir-X", "Directional factors in -X direction.", GH_ParamAccess.item);
            pManager[11].Optional = true;

            pManager.AddNumberParameter("DirFactor+Y", "c_dir+Y", "Directional factors in +Y direction.", GH_ParamAccess.item);
            pManager[12].Optional = true;

            pManager.AddNumberParameter("DirFactor-Y", "c_dir-Y", "Directional factors in -Y direction.", GH_ParamAccess.item);
            pManager[13].Optional = true;

            pManager.AddBooleanParameter("SeparateLCs", "SepLC", "If true, separate load cases are created for each substructure, otherwise common load cases are generated.", GH_ParamAccess.item, false);
            pManager[14].Optional = false;

            pManager.AddNumberParameter("Altitude", "A", "Altitude above sea level. Not available for some national design codes (e.g. general EuroCode).", GH_ParamAccess.item);
            pManager[15].Optional = true;

            pManager.AddNumberParameter("Iw", "Iw", "Importance factor (for EC_RO only).", GH_ParamAccess.item);
            pManager[16].Optional = true;

            pManager.AddIntegerParameter("Zone", "Z", "Number of supported zones depends on national design code. ID of first zone is 1, second is 2, etc. (Zone is considered only in EC_PL, GER, RO, CZ, NL, B and Italian.)", GH_ParamAccess.item);
            pManager[17].Optional = true;

            pManager.AddNumberParameter("AltitudeFactor", "AF", "Altitude factor (only for code EC_NO).", GH_ParamAccess.item);
            pManager[18].Optional = true;

            pManager.AddNumberParameter("TurbulenceFactor", "TF", "Turbulence factor (only for code EC_NO).", GH_ParamAccess.item);
            pManager[19].Optional = true;

            // Runs after all twenty inputs have been added, so it sees the complete input list.
            InitialFillNecessityList();
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxWindLoadParameter(), "AXISVM Wind Load", "AxWL", "Wind Load parameters on AXISVM.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Added on every solve, whatever the inputs hold.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Blank, "Input parameter font styles do not affect the last five (NDC-related) inputs. User must decide whether those are required in this specific case.");

            // The GetData return values below are discarded, so an input without data keeps the
            // initial value set here. For example, an unwired Altitude reaches AxWindLoad as 0 and
            // an unwired Zone as 0.
            List<AxWindLoadSubstructure> axWindLoadSubstructures = new List<AxWindLoadSubstructure>();
            double fundamentalBasicWindVelocity = 0;
            double seasonFactor = 0;
            double orographyFactor = 0;
            bool diffTerrainCat = false;
            int terrCatPlusX = 0;
            int terrCatMinusX = 0;
            int terrCatPlusY = 0;
            int terrCatMinusY = 0;
            bool customDirFactors = false;
            double dirFactorPlusX = 0;
            double dirFactorMinusX = 0;
            double dirFactorPlusY = 0;
            double dirFactorMinusY = 0;
            double altitude = 0;
            double Iw = 0;
            int zone = 0;
            double af = 0;
            double tf = 0;
            bool separateLCs = new bool();

            if (DA.GetDataList(0, axWindLoadSubstructures)) { };
            if (DA.GetData(1, ref fundamentalBasicWindVelocity)) { };
            if (DA.GetData(2, ref seasonFactor)) { };
            if (DA.GetData(3, ref orographyFactor)) { };
            if (DA.GetData(4, ref diffTerrainCat)) { };
            if (DA.GetData(5, ref terrCatPlusX)) { };
            if (DA.GetData(6, ref terrCatMinusX)) { };
            if (DA.GetData(7, ref terrCatPlusY)) { };
            if (DA.GetData(8, ref terrCatMinusY)) { };
            if (DA.GetData(9, ref customDirFactors)) { };
            if (DA.GetData(10, ref dirFactorPlusX)) { };
            if (DA.GetData(11, ref dirFactorMinusX)) { };
            if (DA.GetData(12, ref dirFactorPlusY)) { };
            if (DA.GetData(13, ref dirFactorMinusY)) { };
            if (DA.GetData(14, ref separateLCs)) { };
            if (DA.GetData(15, ref altitude)) { };
            if (DA.GetData(16, ref Iw)) { };
            if (DA.GetData(17, ref zone)) { };
            if (DA.GetData(18, ref af)) { };
            if (DA.GetData(19, ref tf)) { };

            // List of NOT relevant parameters to be hidden
            SetToIrrelevantIf("DirFactor+X", !customDirFactors);
            SetToIrrelevantIf("DirFactor-X", !customDirFactors);
            SetToIrrelevantIf("DirFactor+Y", !customDirFactors);
            SetToIrrelevantIf("DirFactor-Y", !customDirFactors);
            // Example: with DiffTerrainCats false, TerrCat-X, TerrCat+Y and TerrCat-Y are flagged
            // while TerrCat+X stays active as the shared category.
            SetToIrrelevantIf("TerrCat-X", !diffTerrainCat);
            SetToIrrelevantIf("TerrCat+Y", !diffTerrainCat);
            SetToIrrelevantIf("TerrCat-Y", !diffTerrainCat);

            List<AxWindSubstructure> axWindSubstructures = new List<AxWindSubstructure>();
            foreach (var axWindLoadSubstructure in axWindLoadSubstructures)
            {
                // Skips null list entries and entries whose Value is null, so only populated
                // substructures are passed on. An all-empty input yields an empty list rather than
                // an error.
                if (axWindLoadSubstructure is object && axWindLoadSubstructure.Value is object) axWindSubstructures.Add(axWindLoadSubstructure.Value);
            }
            // Arguments follow the AxWindLoad constructor order, not the input order. SeparateLCs
            // (input 14) is passed last, after the substructure list.
            var axWindLoadValue = new AxWindLoad(
                                            fundamentalBasicWindVelocity,
                                            seasonFactor,
                                            orographyFactor,
                                            diffTerrainCat,
                                            terrCatPlusX,
                                            terrCatMinusX,
                                            terrCatPlusY,
                                            terrCatMinusY,
                                            customDirFactors,
                                            dirFactorPlusX,
                                            dirFactorMinusX,
                                            dirFactorPlusY,
                                            dirFactorMinusY,
                                            altitude,
                                            Iw,
                                            zone,
                                            af,
                                            tf,
                                            axWindSubstructures,
                                            separateLCs
                                            );

            // The single output (index 0) is item access, so one AxWindLoad is produced per solve.
            DA.SetData(0, axWindLoadValue);
        }
        protected override Bitmap Icon { get { return Resource1.ic_AxLoadWind; } }
        /// <summary>
        /// Grasshopper identifies saved instances of this component by this GUID, so changing it
        /// would stop existing documents from finding it.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("1ba751ba-0a27-44b2-aedf-a966655368a1"); } }
    }
}
