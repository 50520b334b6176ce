// Stand-in for the AxisVM application (a COM server that cannot run here): the model windows of the application.
namespace AxisVM.Standin
{
    /// <summary>One model window, Models[1]; New replaces it with an empty model.</summary>
    public partial class StandinModels
    {
        StandinModel Current
        {
            get
            {
                if (!(StdValues.TryGetValue("Model", out object m) && m is StandinModel model))
                {
                    model = new StandinModel { StdOwner = this };
                    StdValues["Model"] = model;
                }
                return model;
            }
        }

        internal void Replace(StandinModel model)
        {
            model.StdOwner = this;
            StdValues["Model"] = model;
        }

        public override int Count { get => 1; }

        public override AxisVMModel this[int Index] { get => Index == 1 ? Current : null; }

        public override int New()
        {
            Replace(new StandinModel());
            return 1;
        }
    }
}
