// Stand-in for Rhino's SDK (RhinoCommon): namespaces that the plug-in imports but whose types it does not use.
// Each holds one internal marker so that the using directives resolve.
namespace Rhino.Geometry.Intersect { internal static class NamespaceMarker { } }
namespace Rhino.DocObjects.Custom { internal static class NamespaceMarker { } }
namespace Rhino.FileIO { internal static class NamespaceMarker { } }
namespace Rhino.Input { internal static class NamespaceMarker { } }
namespace Rhino.Input.Custom { internal static class NamespaceMarker { } }
namespace Rhino.NodeInCode { internal static class NamespaceMarker { } }
namespace Rhino.PlugIn { internal static class NamespaceMarker { } }
namespace Rhino.Render { internal static class NamespaceMarker { } }
namespace Rhino.Runtime { internal static class NamespaceMarker { } }
namespace Rhino.Runtime.InteropWrappers { internal static class NamespaceMarker { } }
namespace Rhino.UI { internal static class NamespaceMarker { } }
namespace Rhino.UI.Controls { internal static class NamespaceMarker { } }
namespace Rhino.UI.Gumball { internal static class NamespaceMarker { } }
namespace Rhino.Commands { internal static class NamespaceMarker { } }
