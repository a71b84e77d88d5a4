// Stand-in for the Office core interop (Microsoft.Office.Core, office.dll; Excel cannot run here): only the command
// bars members SyreRex calls.
namespace Microsoft.Office.Core
{
    public interface CommandBars
    {
        CommandBar this[ object Index ] { get; }
        void ExecuteMso( string idMso );
    }

    public interface CommandBar
    {
        bool Visible { get; set; }
    }
}
