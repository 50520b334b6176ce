/*
 * Finds a CLT panel in the shared catalog by its exact name and an optional manufacturer, and
 * outputs a panel that refers to that catalog entry. The catalog is filled on a background worker
 * under AxCatalogTools.SyncRoot. The first solve of a placed component starts the worker and shows
 * a loading error. When the worker completes, it expires the solution, so SolveInstance runs again
 * with loaded set. The name is then looked up in xlamNameDict, which gives the manufacturers that
 * list it. A given manufacturer must match one of them once '|' is turned into a space.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using AxisVM;


namespace GrassHopperToAxisVM
{
    public class GH_XLAMFromText : GH_Component
    {
        /// <summary>
        /// Kept as fields, so the values from an earlier solve stay until GetData overwrites them.
        /// </summary>
        string manufacturer = null;
        string name = null;
        bool loaded = false;
        public System.ComponentModel.BackgroundWorker bw1 = new System.ComponentModel.BackgroundWorker();

        public GH_XLAMFromText()
          : base("AXISVM CLT Panel From Text", "AxCLT_FT", // Component Name
              "Component for selecting AXISVM CLT panel by text.", // Component Description
              "AXISVM", "1. Elements")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
                pManager.AddTextParameter("Manufacturer", "M", "Like \"X-Lam|Dolomiti\"  or \"KLH\". Optional input, if it is empty, the first matching manufacturer is selected from the catalog.", GH_ParamAccess.item);
                pManager[0].Optional = true;
                pManager.AddTextParameter("Name", "N", "Like : \"3(60)sTT\" (Note: inputs of this component are case-sensitive and sensitive for the count of space characters, as well.)", GH_ParamAccess.item); pManager[1].Optional = false;
                // The worker's handlers are attached together with the inputs, so the worker is
                // ready before the first solve can start it.
                bw1.DoWork += new System.ComponentModel.DoWorkEventHandler(bw1_DoWork);
                bw1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bw1_RunWorkerCompleted);
                bw1.WorkerSupportsCancellation = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxXLAMPanelParameter(), "AXISVM CLT Panel", "AxCLT", "AXISVM CLT Panel From Text", GH_ParamAccess.item);
        }


        private void bw1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Schedules a fresh solve, which now finds loaded set and moves on to the catalog
            // lookup.
            ExpireSolution(true);
        }

        private void bw1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The lock is shared with other catalog components, and the filled flag is checked
            // inside it, so only the first worker to get the lock fills the catalog.
            lock (AxCatalogTools.SyncRoot)
            {
                if (!AxCatalogTools.XLAMTreeViewAndDictFilled)
                    if (!CheckAPIVersion.ToCloseAtAPIMismatch())
                        AxCatalogTools.FillXLAMTreeViewAndDict(this.InstanceGuid);

                // Set even when the API check skips the fill. The next solve then reaches the
                // lookup and reports that the catalog is not loaded if the dictionary is still
                // empty.
                loaded = true;
            }

        }
 
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // While the worker runs, a solve outputs nothing and adds no message.
            if (bw1.IsBusy)
            {

            }
            else if (this.Attributes.InstanceGuid != Guid.Empty && !loaded)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AXISVM Catalog is loading...");
                bw1.RunWorkerAsync();
            }
            else { 

                // Without a name the solve ends with no output and no message.
                if (!DA.GetData(1, ref name))
                { return; }

                if (AxCatalogTools.xlamNameDict.Count == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Catalog not loaded.");
                }
                else
                {
                        List<string> ManNames;
                        if (!AxCatalogTools.xlamNameDict.TryGetValue(name, out ManNames))
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "CLT panel name is not found in the catalog.");
                        }
                        else
                        {
                            bool chk2 = false;
                            string mn2 = "";

                            // When no manufacturer is wired, the first manufacturer listed for
                            // this name is used, and the match is taken as true.
                            if (!DA.GetData(0, ref manufacturer))
                            { manufacturer = ManNames[0].ToString();
                                mn2 = manufacturer;
                                chk2 = true;
                            }
                            else
                            {                               
                                // Example: "X-Lam|Dolomiti" becomes "X-Lam Dolomiti" and is
                                // compared exactly, case-sensitive, with each catalog entry. "KLH"
                                // has no '|' and is compared unchanged.
                                mn2 = manufacturer.Replace("|", " ");
                                for (int i = 0; i < ManNames.Count; i++)
                                {
                                    if(mn2==ManNames[i])
                                    {
                                        chk2 = true;
                                    }
                                }
                            }
                            if(!chk2)
                            {
                                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The manufacturer does not match the CLT panel name.");
                            }
                            else DA.SetData(0, new AxXLAMPanel(mn2, name)); 

                        }
                }
            }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary | GH_Exposure.obscure; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resource1.ic_AxXLAMFromText; }
        }


        /// <summary>
        /// Grasshopper uses this GUID to find the component in saved definitions, so changing it
        /// breaks loading of existing files.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("5ecfb753-5c4a-4014-b952-3814d2cbdb69"); }
        }

    }
}
