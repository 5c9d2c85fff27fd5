// Stand-in for the host CAD program's COM interop API: the command namespace. The auto-drawings
// part imports it but calls nothing in it (its command ids are in swconst.swCommands_e), so the
// namespace only has to exist.
namespace SolidWorks.Interop.swcommands
{
    internal static class CommandNamespace
    {
    }
}
