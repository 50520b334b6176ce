// Stand-in for Grasshopper: namespaces that the plug-in opens with a using directive and takes no type from.
namespace Grasshopper.Documentation { internal class __P {} }
namespace Grasshopper.Compatibility { internal class __P {} }
namespace Grasshopper.GUI.Gradient { internal class __P {} }
namespace Grasshopper.GUI.Base { internal class __P {} }
namespace Grasshopper.Kernel.Computing { internal class __P {} }
namespace Grasshopper.Kernel.Parameters.Hints { internal class __P {} }
namespace Grasshopper.Kernel.Types.Transforms { internal class __P {} }
namespace Grasshopper.Kernel.Undo { internal class __P {} }
namespace Grasshopper.Kernel.Undo.Actions { internal class __P {} }
namespace Grasshopper.Kernel.Graphs { internal class __P {} }
namespace Grasshopper.Kernel.Geometry { internal class __P {} }
namespace Grasshopper.Kernel.Geometry.Delaunay { internal class __P {} }
namespace Grasshopper.Kernel.Expressions { internal class __P {} }
namespace GH_IO.Types { internal class __P {} }
namespace GH_IO.GH_XML.Serialization { internal class __P {} }
