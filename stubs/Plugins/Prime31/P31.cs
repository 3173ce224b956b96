// Stand-in for Prime31's old namespaces P31 and P31.RestKit: the game only names them in using lines, so each holds one empty placeholder.
namespace P31
{
    internal static class P31Placeholder
    {
    }
}

namespace P31.RestKit
{
    internal static class RestKitPlaceholder
    {
    }
}
