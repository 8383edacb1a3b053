// Only needed if the dead `using` lines are kept; see report section "unused usings".
namespace DevComponents.DotNetBar.Rendering { internal static class __Ns { } }
namespace DevComponents.DotNetBar.Ribbon { internal static class __Ns { } }
namespace DevComponents.DotNetBar.Schedule { internal static class __Ns { } }
namespace DevComponents.AdvTree { internal static class __Ns { } }
namespace DevComponents.Tree { internal static class __Ns { } }
namespace DevComponents.TreeGX { internal static class __Ns { } }
namespace DevComponents.Editors { internal static class __Ns { } }
namespace DevComponents.Schedule { internal static class __Ns { } }
