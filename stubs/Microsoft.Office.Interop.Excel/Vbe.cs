// Stand-in for the VBA editor's interop (Microsoft.Vbe.Interop; Excel cannot run here): only the members SyreRex calls.
using System.Collections;

namespace Microsoft.Vbe.Interop
{
    /// <summary>
    /// Here VBComponents offers only enumeration, unlike the interop's collection, which also has
    /// Count and Item.
    /// </summary>
    public interface VBE
    {
        Window MainWindow { get; }
        CodePane ActiveCodePane { get; }
    }

    public interface Window
    {
        bool Visible { get; set; }
        int HWnd { get; }
        void SetFocus();
    }

    public interface VBProject
    {
        VBComponents VBComponents { get; }
    }

    public interface VBComponents : IEnumerable
    {
    }

    public interface VBComponent
    {
        string Name { get; }
        CodeModule CodeModule { get; }
        void Activate();
    }

    public interface CodeModule
    {
        CodePane CodePane { get; }
    }

    public interface CodePane
    {
        void Show();
        void SetSelection( int StartLine, int StartColumn, int EndLine, int EndColumn );
    }
}
