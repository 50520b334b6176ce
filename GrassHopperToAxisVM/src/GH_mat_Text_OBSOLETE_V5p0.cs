/*
 * Grasshopper component that turns a material name and an optional design-code text into a
 * material object, checking both against a catalog read from the AxisVM application. The catalog
 * is loaded on a BackgroundWorker. The first solve starts the worker, which fills the shared
 * dictionary in AxCatalogTools_OBSOLETE_V5p0 from every design code's material names. When the
 * worker completes, it expires the solution, so SolveInstance runs again and takes the lookup
 * branch. A failure during loading is handed to the next solve through loadError and reported
 * there once.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_mat_Text_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// matNDC holds the chosen design code's enum name. matNDCwoPrefix holds the form compared
        /// with the user's text, as produced by CamelCaseStringTools.GetWordWithoutPrefix.
        /// </summary>
        private string matNDC = null;
        private string matNDCwoPrefix = null;

        private string matName = null;

        /// <summary>
        /// Written by the worker on failure; it is cleared after one solve reports it.
        /// </summary>
        private string loadError = null;

        public System.ComponentModel.BackgroundWorker bw1 = new System.ComponentModel.BackgroundWorker();

        public GH_mat_Text_OBSOLETE_V5p0() : base("AXISVM Material From Text_V5p0", "AxMat_FT",
          "Component for selecting material by text",
          "AXISVM", "Elements")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("NationalDesignCode", "NDC", "Like \"EuroCode\"  or \"Dutch_NEN\". Optional input, if it is empty, the first matching national design code is selected from the catalog.", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddTextParameter("MaterialName", "N", "Like : \"S 235\" (Note: inputs of this component are case-sensitive and sensitive for the count of space characters, as well.)", GH_ParamAccess.item);
            pManager[1].Optional = false;

            bw1.DoWork += Bw1_DoWork;
            bw1.RunWorkerCompleted += Bw1_RunWorkerCompleted;
            bw1.WorkerSupportsCancellation = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new MaterialParameter_OBSOLETE_V5p0(), "AXISVM Material", "AxMat", "AXISVM Material", GH_ParamAccess.item);
        }

        private void Bw1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int cc = 0;
            AxisVM.AxisVMCatalog catalog;
            Array materialItemsName = null;

            try
            {
                // Starts the AxisVM application only when the shared axApp does not exist yet;
                // later runs reuse it.
                if (AxCatalogTools_OBSOLETE_V5p0.axApp == null)
                    AxCatalogTools_OBSOLETE_V5p0.StartAxApp();

                catalog = AxCatalogTools_OBSOLETE_V5p0.axApp.Catalog;

                foreach (AxisVM.ENationalDesignCode item in Enum.GetValues(typeof(AxisVM.ENationalDesignCode)))
                {
                    // A return value of 0 is treated as "no material names for this code", and the
                    // code is skipped. materialItemsName is reused for each code.
                    if (catalog.GetMaterialNames(item, ref materialItemsName) == 0)
                        continue;

                    foreach (string s in materialItemsName)
                    {
                        // The filled flag is set only after the whole loop, so it stays false
                        // while the loop runs and every name of every code is passed to
                        // FillMaterialDictionary.
                        if (!AxCatalogTools_OBSOLETE_V5p0.MaterialDictionaryFilled)
                            AxCatalogTools_OBSOLETE_V5p0.FillMaterialDictionary(item, s);
                    }

                    cc += 1;
                }
                // If the catalog throws, this line is skipped and the flag stays unset, so a
                // later solve starts the worker again.
                AxCatalogTools_OBSOLETE_V5p0.MaterialDictionaryFilled = true;
            }
            catch(Exception ex)
            {
                loadError = ex.Message;
            }
        }
        private void Bw1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Expiring the solution makes Grasshopper call SolveInstance again, which now reaches
            // the error branch or the lookup branch.
            ExpireSolution(true);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // While the worker runs, the solve sets no output; the completion handler triggers the
            // next solve.
            if (bw1.IsBusy)
            {

            }
            else if (loadError != null)
            {
                // Clearing the error means the next solve starts the worker again, because the
                // filled flag was never set.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Catalog could not be loaded: " + loadError);
                loadError = null;
            }
            else if (!AxCatalogTools_OBSOLETE_V5p0.MaterialDictionaryFilled)
                bw1.RunWorkerAsync();
            else
            {
                // The name is read only after loading has finished; an unconnected name ends the
                // solve with no output.
                if (!DA.GetData(1, ref matName)) { return; }
                if (AxCatalogTools_OBSOLETE_V5p0.matNameDict.Count == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Catalog not loaded.");
                    return;
                }
                // ndcList holds the design codes under which this material name was stored; a name
                // not in the dictionary ends the solve with an error.
                if (!AxCatalogTools_OBSOLETE_V5p0.matNameDict.TryGetValue(matName, out List<AxisVM.ENationalDesignCode> ndcList))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Material is not found in the catalog.");
                    return;
                }

                bool ndcIsFine = false;
                // With no design code given, the first code listed for the material is used.
                if (!DA.GetData(0, ref matNDCwoPrefix))
                {
                    matNDC = ndcList[0].ToString();
                    matNDCwoPrefix = CamelCaseStringTools.GetWordWithoutPrefix(matNDC);
                    ndcIsFine = true;
                }
                else
                {
                    // Each matching entry overwrites matNDC, so when several codes match, the last
                    // one is used.
                    for (int i = 0; i < ndcList.Count; i++)
                    {
                        if (matNDCwoPrefix == CamelCaseStringTools.GetWordWithoutPrefix(ndcList[i]))
                        {
                            ndcIsFine = true;
                            matNDC = ndcList[i].ToString();
                        }
                    }
                }
                if(!ndcIsFine)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The national design code does not match the material name.");
                    return;
                }
                // The material stores the full enum name, not the text the user typed.
                DA.SetData(0, new Material_OBSOLETE_V5p0(matNDC, matName));
            }
        }

        public override Guid ComponentGuid => new Guid("5d4ccad7-4b63-44e4-b39f-41450aa3b7e9");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxMat;
    }
}
