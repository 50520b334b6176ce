// Stand-in for the AxisVM application (a COM server that cannot run here): the spring characteristics of a model.
namespace AxisVM.Standin
{
    /// <summary>Each characteristic is a named item whose object reports the record it was added with.</summary>
    public partial class StandinSpringParams
    {
        public override int Add_V161(string Name, ref RSpringParam_V161 SpringParam)
            => StdAddChild("Add_V161", () => new StandinSpringParam(), Name, new object[] { "FullRec_V161", SpringParam }, Name, SpringParam);

        public override int IndexOfName(string Name) => StdIndexOfName(Name);
    }
}
