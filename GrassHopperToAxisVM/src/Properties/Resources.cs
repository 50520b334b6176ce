// The plug-in's default resource class (Resources.resx): five files import it with `using static`;
// they read nothing from it, so it holds no resources.
namespace GrassHopperToAxisVM.Properties
{
    /// <summary>
    /// The project's default resource class. The images of the plug-in are in Resource1.
    /// </summary>
    internal class Resources
    {
        internal Resources()
        {
        }
    }
}
