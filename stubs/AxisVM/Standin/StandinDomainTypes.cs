// Stand-in for the AxisVM application (a COM server that cannot run here): the kind of slab a domain is made.
namespace AxisVM.Standin
{
    /// <summary>A domain is ribbed, hollow core, CLT, ... (eccentric, of variable thickness) once the parameters of that kind are set on it.</summary>
    public partial class StandinDomains
    {
        ELongBoolean IsSet(string parameters, int index) => StdFetch(parameters, new object[] { index }) != null ? StdTrue : StdFalse;

        public override ELongBoolean get_HasVariableThickness(int Index) => IsSet("VariableThickness", Index);
        public override ELongBoolean get_IsExcentic(int Index) => IsSet("Excentricity", Index);
        public override ELongBoolean get_IsRibbed(int Index) => IsSet("RibbedDomainParameters", Index);
        public override ELongBoolean get_IsCompositeRib(int Index) => IsSet("CompositeRibParameters", Index);
        public override ELongBoolean get_IsHollowCore(int Index) => IsSet("HollowCoreParameters", Index);
        public override ELongBoolean get_IsTrapezoidal(int Index) => IsSet("TrapezoidalParameters", Index);
        public override ELongBoolean get_IsXLAM(int Index) => IsSet("XLAMParameters_V161", Index);
    }
}
