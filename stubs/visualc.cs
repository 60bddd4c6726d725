// Stand-in for the C++/CLI support namespace Microsoft.VisualC, which .NET does not ship; nothing in it is called.
namespace Microsoft.VisualC { }
