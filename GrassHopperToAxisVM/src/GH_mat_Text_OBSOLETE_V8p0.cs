/*
 * Builds an AXISVM material from a material name and an optional national design code given as
 * text. It first makes sure the shared material catalog is filled, loading it on a
 * BackgroundWorker under AxCatalogTools.SyncRoot and re-running the solve when loading ends. It
 * then looks the name up in AxCatalogTools.matNameDict, which gives the design codes the name
 * appears under. With no code input the first listed code is used; with one, the input must equal
 * a listed code's word without prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using System.ComponentModel;

namespace GrassHopperToAxisVM
{
    public class GH_mat_Text_OBSOLETE_V8p0 : GH_Component
    {
        /// <summary>
        /// matNDC holds the full code text passed to Material; matNDCwoPrefix holds the code input
        /// or its prefix-free form.
        /// </summary>
        string matNDC = null;
        string matNDCwoPrefix = null;
        string matName = null;

        public BackgroundWorker bw1 = new BackgroundWorker();
        /// <summary>
        /// Set when loading ended with the catalog still unfilled, so the next solve reports the
        /// error once.
        /// </summary>
        private bool loadFailed = false;

        public GH_mat_Text_OBSOLETE_V8p0() : base("AXISVM Material From Text-V8p0", "AxMat_FT", "Component for selecting material by text", "AXISVM", "1. Elements")
        {
        }


        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("NationalDesignCode", "NDC", "Like \"EuroCode\"  or \"Dutch_NEN\". Optional input, if it is empty, the first matching national design code is selected from the catalog.", GH_ParamAccess.item);
            pManager[0].Optional = true;

            pManager.AddTextParameter("MaterialName", "N", "Like : \"S 235\" (Note: inputs of this component are case-sensitive and sensitive for the count of space characters, as well.)", GH_ParamAccess.item);
            pManager[1].Optional = false;
            bw1.DoWork += new DoWorkEventHandler(Bw1_DoWork);
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw1_RunWorkerCompleted);
            bw1.WorkerSupportsCancellation = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new MaterialParameter(), "AXISVM Material", "AxMat", "AXISVM Material", GH_ParamAccess.item);
        }

        private void Bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (AxCatalogTools.SyncRoot)
            {
                // Fills only if no other component has filled it yet; the lock keeps two fills
                // from running at once.
                if (!AxCatalogTools.MaterialTreeViewAndDictFilled)
                    AxCatalogTools.FillMaterialTreeViewAndDict(InstanceGuid);
            }
        }

        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Checked here because a failed load leaves the catalog unfilled without an exception
            // reaching this handler.
            loadFailed = !AxCatalogTools.MaterialTreeViewAndDictFilled;
            ExpireSolution(true);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {

            // No output while loading; the completion handler re-runs the solve.
            if (bw1.IsBusy)
            {
                return;
            }
            else if (loadFailed && !AxCatalogTools.MaterialTreeViewAndDictFilled)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AXISVM Catalog could not be loaded.");
                loadFailed = false;
                return;
            }
            else if (!AxCatalogTools.MaterialTreeViewAndDictFilled)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                bw1.RunWorkerAsync();
                return;
            }

            // No material name means no output and no message.
            if (!DA.GetData(1, ref matName))
            {
                return;
            }

            if (AxCatalogTools.matNameDict.Count == 0)
            {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Catalog not loaded.");
                    return;
            }

            List<AxisVM.ENationalDesignCode> node_list;
            // A name not in the dictionary gives a warning and no output.
            if (!AxCatalogTools.matNameDict.TryGetValue(matName, out node_list))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Material is not found in the catalog.");
                return;
            }
            
                 bool correct_ndc = false;
            // Without a code input the first listed code is used, so a name listed under codes X
            // and Y gets X.
            if (!DA.GetData(0, ref matNDCwoPrefix))
            {
                matNDC = node_list[0].ToString();
                matNDCwoPrefix = CamelCaseStringTools.GetWordWithoutPrefix(matNDC);
                correct_ndc = true;
            }
            else
            {
                // The loop does not stop at a match, so if several codes reduce to the same word,
                // the last one is used.
                for (int i = 0; i < node_list.Count; i++)
                {
                    if (matNDCwoPrefix == CamelCaseStringTools.GetWordWithoutPrefix(node_list[i]))
                    {
                        correct_ndc = true;
                        matNDC = node_list[i].ToString();
                    }
                }
            }

            if (!correct_ndc)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The national design code does not match the material name.");
                return;
            }
            // Reached only with a catalog name and a code listed for it.
            DA.SetData(0, new Material(matNDC, matName));
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxMat;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("3b0a9096-9e45-43f3-bb08-402b3a931179"); }
        }
    }
}
