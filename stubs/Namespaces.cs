// Stand-in for the XNA Framework 3.1 namespaces that the game only imports: a namespace is seen
// from another assembly only when a type is declared in it.
namespace Microsoft.Xna.Framework.Media { internal static class Imported { } }
namespace Microsoft.Xna.Framework.Net { internal static class Imported { } }
namespace Microsoft.Xna.Framework.Input.Touch { internal static class Imported { } }
