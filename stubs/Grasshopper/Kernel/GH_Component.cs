// Stand-in for Grasshopper: components, which register inputs and outputs and solve once per iteration over their inputs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GH_IO.Serialization;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel
{
    /// <summary>
    /// The constructor registers the inputs and outputs (RegisterInputParams and
    /// RegisterOutputParams run inside the base constructor). A solution collects every input,
    /// then calls SolveInstance once per iteration (see GH_ComponentDataAccess) and keeps what it
    /// sets in the output trees.
    /// </summary>
    public abstract partial class GH_Component : GH_ActiveObject, IGH_Component, IGH_PreviewObject
    {
        protected GH_Component(string name, string nickname, string description, string category, string subCategory)
            : base(name, nickname, description, category, subCategory)
        {
            Params = new GH_ComponentParamServer(this);
            RegisterInputParams(new GH_InputParamManager(this));
            RegisterOutputParams(new GH_OutputParamManager(this));
        }

        public GH_ComponentParamServer Params { get; }

        /// <summary>The text shown under the component.</summary>
        public string Message { get; set; }

        public override void CreateAttributes() => m_attributes = new GH_ComponentAttributes(this);

        protected abstract void RegisterInputParams(GH_InputParamManager pManager);
        protected abstract void RegisterOutputParams(GH_OutputParamManager pManager);
        protected abstract void SolveInstance(IGH_DataAccess DA);

        protected virtual void BeforeSolveInstance() { }
        protected virtual void AfterSolveInstance() { }

        #region solution
        public override void ClearData()
        {
            foreach (var p in Params.Input) p.ClearData();
            foreach (var p in Params.Output) p.ClearData();
            ClearRuntimeMessages();
            Phase = GH_SolutionPhase.Blank;
        }

        public override void CollectData()
        {
            foreach (var p in Params.Input) p.CollectData();
            Phase = GH_SolutionPhase.Collected;
        }

        public override void ComputeData()
        {
            if (Phase != GH_SolutionPhase.Collected) CollectData();
            foreach (var p in Params.Output) p.ClearData();
            Phase = GH_SolutionPhase.Computing;
            if (Locked)
            {
                Phase = GH_SolutionPhase.Computed;
                return;
            }

            foreach (var p in Params.Input)
            {
                if (!p.Optional && p.VolatileDataCount == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Input parameter {p.NickName} failed to collect data");
                    Phase = GH_SolutionPhase.Computed;
                    return;
                }
            }

            try
            {
                BeforeSolveInstance();
                new GH_ComponentDataAccess(this).Run(da =>
                {
                    try { SolveInstance(da); }
                    catch (Exception ex)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Solution exception:" + ex.Message);
                    }
                });
                AfterSolveInstance();
            }
            catch (Exception ex)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Solution exception:" + ex.Message);
            }
            Phase = RuntimeMessageLevel == GH_RuntimeMessageLevel.Error ? GH_SolutionPhase.Failed : GH_SolutionPhase.Computed;
        }

        protected override void ExpireDownStreamObjects()
        {
            foreach (var p in Params.Output) p.ExpireSolution(false);
        }
        #endregion

        #region preview
        public bool Hidden { get; set; }

        /// <summary>True when an output carries goo that draws itself.</summary>
        public virtual bool IsPreviewCapable => Params.Output.Any(p => typeof(IGH_PreviewData).IsAssignableFrom(p.Type));

        public virtual Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                var box = Rhino.Geometry.BoundingBox.Empty;
                foreach (var p in Params.Output)
                    foreach (var item in p.VolatileData.AllData(true))
                        if (item is IGH_PreviewData preview) box.Union(preview.ClippingBox);
                return box;
            }
        }

        public virtual void DrawViewportWires(IGH_PreviewArgs args)
        {
            var wireArgs = new GH_PreviewWireArgs(args.Viewport, args.Display, Attributes.Selected ? args.WireColour_Selected : args.WireColour, args.DefaultCurveThickness);
            foreach (var p in Params.Output)
                foreach (var item in p.VolatileData.AllData(true))
                    if (item is IGH_PreviewData preview) preview.DrawViewportWires(wireArgs);
        }

        /// <summary>
        /// This stub draws no shaded meshes at all, whereas Grasshopper's GH_Component by default
        /// draws the meshes of the previewable data in its outputs, just as DrawViewportWires above
        /// draws their wires.
        /// </summary>
        public virtual void DrawViewportMeshes(IGH_PreviewArgs args) { }
        #endregion

        #region menus
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu) => AppendAdditionalComponentMenuItems(menu);

        protected virtual void AppendAdditionalComponentMenuItems(ToolStripDropDown menu) { }
        #endregion

        #region serialization
        /// <summary>Writes the object's names and every parameter (with its persistent data).</summary>
        public override bool Write(GH_IWriter writer)
        {
            base.Write(writer);
            for (int i = 0; i < Params.Input.Count; i++) Params.Input[i].Write(writer.CreateChunk("param_input", i));
            for (int i = 0; i < Params.Output.Count; i++) Params.Output[i].Write(writer.CreateChunk("param_output", i));
            return true;
        }

        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);
            for (int i = 0; i < Params.Input.Count; i++)
            {
                var chunk = reader.FindChunk("param_input", i);
                if (chunk != null) Params.Input[i].Read(chunk);
            }
            for (int i = 0; i < Params.Output.Count; i++)
            {
                var chunk = reader.FindChunk("param_output", i);
                if (chunk != null) Params.Output[i].Read(chunk);
            }
            return true;
        }
        #endregion
    }
}
