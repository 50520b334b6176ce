/*
 * Looks up an AXISVM material by its name and an optional national design code, and outputs it as
 * a Material. The catalog is loaded once on a BackgroundWorker. The first SolveInstance starts bw1
 * and returns. Bw1_DoWork fills the shared AxCatalogTools material data under its lock, and
 * Bw1_RunWorkerCompleted expires the solution so that SolveInstance runs again with loaded set.
 * That second pass resolves the name in matNameDict and picks the design code that matches the NDC
 * input, or else the first one listed. When an AXISVM application object exists, it also fills the
 * material's parameters from the catalog.
 */
using System;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Special;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Grasshopper.GUI.Base;
using Rhino;
using Rhino.Geometry;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using AxisVM;
using System.ComponentModel;

namespace GrassHopperToAxisVM
{
    public class GH_mat_Text : GH_Component
    {
        /// <summary>
        /// Full enum name of the chosen design code, later parsed back into ENationalDesignCode.
        /// </summary>
        string matNDC = null;
        /// <summary>
        /// Design code as the user types it, compared against catalog codes with their prefix
        /// removed.
        /// </summary>
        string matNDCwoPrefix = null; 
        string matName = null;
        /// <summary>
        /// Set by Bw1_DoWork; while it is false, SolveInstance only starts the background load.
        /// </summary>
        bool loaded = false;

        public BackgroundWorker bw1 = new BackgroundWorker();
        
        public GH_mat_Text()
          : base("AXISVM Material From Text", "AxMat_FT", "Component for selecting material by text", "AXISVM", "1. Elements")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("NationalDesignCode", "NDC", "Like \"EuroCode\"  or \"Dutch_NEN\". Optional input, if it is empty, the first matching national design code is selected from the catalog.", GH_ParamAccess.item);
            pManager[0].Optional = true;

            pManager.AddTextParameter("MaterialName", "N", "Like : \"S 235\" (Note: inputs of this component are case-sensitive and sensitive for the count of space characters, as well.)", GH_ParamAccess.item);
            pManager[1].Optional = false;

            // The worker handlers are attached here, before any solve can start the worker.
            this.bw1.DoWork += new DoWorkEventHandler(this.Bw1_DoWork);
            this.bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Bw1_RunWorkerCompleted);
            this.bw1.WorkerSupportsCancellation = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new MaterialParameter(), "AXISVM Material", "AxMat", "AXISVM Material", GH_ParamAccess.item);
        }

        private void Bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The lock and the filled flag make components that run at the same time load the
            // shared catalog only once; later workers just mark themselves as loaded.
            lock (AxCatalogTools.SyncRoot)
            {
                if (!AxCatalogTools.MaterialTreeViewAndDictFilled)
                {
                    if (!CheckAPIVersion.ToCloseAtAPIMismatch())
                        AxCatalogTools.FillMaterialTreeViewAndDict(this.InstanceGuid);
                }
                // Set even when the API check skips the fill, so the next solve does not start
                // another load.
                loaded = true;
            }
        }

        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Update UI AFTER thread is done
            this.ExpireSolution(true);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // While the worker runs, the solve returns without output; the completed handler
            // triggers the next solve.
            if (bw1.IsBusy)
            {
                // already loading, do nothing
                return;
            }
            else if (base.Attributes.InstanceGuid != new Guid("00000000-0000-0000-0000-000000000000") && loaded == false)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                bw1.RunWorkerAsync();
                return;
            }

            // The material name is required; without it nothing is output.
            if (!DA.GetData(1, ref this.matName))
                return;

            List<ENationalDesignCode> code;
            // matNameDict maps a material name to the list of design codes stored for it; the
            // lookup is exact, which matches the case- and space-sensitive note on the input.
            if (AxCatalogTools.matNameDict.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Catalog not loaded.");
                return;
            }
            else if (!AxCatalogTools.matNameDict.TryGetValue(matName, out code))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Material is not found in the catalog.");
                return;
            }

            bool inputIndex = false;

            // With no NDC input, the first code listed for this name is used, and matNDCwoPrefix
            // is filled with its short form.
            if (!DA.GetData(0, ref matNDCwoPrefix))
            {
                matNDC = code[0].ToString();

                matNDCwoPrefix = CamelCaseStringTools.GetWordWithoutPrefix(matNDC);
                inputIndex = true;
            }
            else
            {
                // The loop has no break, so if several codes have the same short form, the last
                // one wins; no match leaves inputIndex false.
                for (int i = 0; i < code.Count; i++)
                {
                    if (matNDCwoPrefix == CamelCaseStringTools.GetWordWithoutPrefix(code[i]))
                    {
                        inputIndex = true;
                        matNDC = code[i].ToString();
                    }
                }

            }

            if (!inputIndex)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The national design code does not match the material name.");
                return;
            }

            
            Material PUTvalue = new Material(matNDC, matName);

            // Without an AXISVM application object, the Material carries only the code and the
            // name.
            if (!(AxCatalogTools.axApp is null))
            {
                var cat = AxCatalogTools.axApp.Catalog;
                var invertibleEnumValue = (matNDC);
                // matNDC holds an enum name produced by ToString above, so Parse maps it back to
                // the same ENationalDesignCode value.
                ENationalDesignCode enumValue = (ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), invertibleEnumValue);
                AxisVMMaterial f = null;
                cat.GetMaterial(enumValue, matName, ref f);

                PUTvalue.Value.FillParamsFromDatabase(f.MaterialType, f);
            }

            DA.SetData(0, PUTvalue);
            
            return;
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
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
            get { return new Guid("c63f2d7c-5003-4b22-9cf8-0a7a5706667e"); }
        }
    }
}
