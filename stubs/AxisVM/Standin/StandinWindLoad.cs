// Stand-in for the AxisVM application (a COM server that cannot run here): the wind load of a model.
namespace AxisVM.Standin
{
    /// <summary>The stand-in knows no code rules: wind loads are allowed under every national design code, as its catalog is the same under every code.</summary>
    public partial class StandinWindLoad
    {
        public override ELongBoolean CodeAllowed => StdTrue;
    }
}
