// Stand-in for Microsoft.Office.Interop.Excel (Excel's COM interop; Excel cannot run here): only the interfaces, enums
// and members SyreRex calls. Nothing implements them: at run time they are reached through a running Excel only.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        bool Visible { get; set; }
        bool UserControl { get; set; }
        Window ActiveWindow { get; }
        Workbooks Workbooks { get; }
        Workbook ActiveWorkbook { get; }
        Range ActiveCell { get; }
        Dialogs Dialogs { get; }
        Microsoft.Office.Core.CommandBars CommandBars { get; }
        Microsoft.Vbe.Interop.VBE VBE { get; }
        void Goto( object Reference );
    }

    public interface Window
    {
        int Hwnd { get; }
    }

    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// Every argument after Filename must be passed here, whereas Excel's interop marks them
        /// all optional.
        /// </summary>
        Workbook Open( string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad );
    }

    public interface Workbook
    {
        string FullName { get; }
        string Name { get; }
        Sheets Sheets { get; }
        object ActiveSheet { get; }
        Connections Connections { get; }
        Microsoft.Vbe.Interop.VBProject VBProject { get; }
        void Activate();
    }

    public interface Sheets
    {
        object this[ object Index ] { get; }
    }

    public interface Worksheet
    {
        XlSheetVisibility Visible { get; set; }
        Range Cells { get; }
        void Activate();
        Range get_Range( object Cell1, object Cell2 );
        object ChartObjects( object Index );
        object OLEObjects( object Index );
        object Pictures( object Index );
    }

    public interface Chart
    {
        XlSheetVisibility Visible { get; set; }
        void Activate();
    }

    public interface Range
    {
        Worksheet Worksheet { get; }
        object Select();
    }

    public interface Ranges
    {
        int Count { get; }
        Range this[ int Index ] { get; }
    }

    public interface ChartObject
    {
        Range TopLeftCell { get; }
        object Select();
    }

    public interface OLEObject
    {
        Range TopLeftCell { get; }
        object Select();
    }

    public interface Picture
    {
        Range TopLeftCell { get; }
        object Select();
    }

    public interface Connections
    {
        WorkbookConnection Item( object Index );
    }

    public interface WorkbookConnection
    {
        string Name { get; }
        Ranges Ranges { get; }
    }

    public interface Dialogs
    {
        Dialog this[ XlBuiltInDialog Index ] { get; }
    }

    public interface Dialog
    {
        bool Show();
    }

    public enum XlSheetVisibility
    {
        /// <summary>
        /// xlSheetVisible takes the value 0 in this stub, unlike Excel's interop, where it is -1
        /// and 0 means xlSheetHidden.
        /// </summary>
        xlSheetVisible
    }

    /// <summary>
    /// These members are numbered 0 to 6 in order here, unlike Excel's interop, where each carries
    /// Excel's own built-in dialog number.
    /// </summary>
    public enum XlBuiltInDialog
    {
        xlDialogConditionalFormatting,
        xlDialogDataValidation,
        xlDialogFormatNumber,
        xlDialogNameManager,
        xlDialogOptionsCalculation,
        xlDialogOptionsEdit,
        xlDialogOptionsGeneral
    }
}
