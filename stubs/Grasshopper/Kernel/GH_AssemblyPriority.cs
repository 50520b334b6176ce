// Stand-in for Grasshopper: the hook a plug-in assembly runs when it is loaded.
namespace Grasshopper.Kernel
{
    public abstract class GH_AssemblyPriority
    {
        /// <summary>Runs when the assembly is loaded, before its objects are listed.</summary>
        public abstract GH_LoadingInstruction PriorityLoad();
    }
}
