// Stand-in for the SmartLocalization package: Scout.cs names its namespace and uses nothing from it. An empty
// namespace does not reach another assembly, so it holds one internal class that nothing uses.
namespace SmartLocalization
{
    class Namespace
    {
    }
}
