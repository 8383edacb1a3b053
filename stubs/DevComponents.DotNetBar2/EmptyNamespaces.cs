// Stand-in for DevComponents namespaces that the code imports with `using` but takes no type from;
// one internal placeholder each so those using lines compile.
namespace DevComponents.DotNetBar.Rendering { internal static class __Ns { } }
namespace DevComponents.DotNetBar.Ribbon { internal static class __Ns { } }
namespace DevComponents.DotNetBar.Schedule { internal static class __Ns { } }
namespace DevComponents.AdvTree { internal static class __Ns { } }
namespace DevComponents.Tree { internal static class __Ns { } }
namespace DevComponents.TreeGX { internal static class __Ns { } }
namespace DevComponents.Editors { internal static class __Ns { } }
namespace DevComponents.Schedule { internal static class __Ns { } }
