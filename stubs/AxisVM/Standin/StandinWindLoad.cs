// Stand-in for the AxisVM application (a COM server that cannot run here): the wind load of a model.
namespace AxisVM.Standin
{
    /// <summary>The stand-in knows no code rules: wind loads are allowed under every national design code, as its catalog is the same under every code.</summary>
    public partial class StandinWindLoad
    {
        public override ELongBoolean CodeAllowed => StdTrue;

        /// <summary>Substructures are deleted by their index from 0, as the sender counts them down from Count - 1.</summary>
        public override int Delete(int Index) => StdDelete(Index + 1);
    }
}
