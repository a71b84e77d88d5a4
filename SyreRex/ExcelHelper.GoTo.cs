/*
 * Selects a given range on the active sheet of the running Excel instance through interop.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;


namespace SyreRex
{
    public partial class ExcelHelper
    {
        public void GoTo( string cellRange )
        {
            // A null or empty address is rejected before Excel is touched.
            if( string.IsNullOrEmpty( cellRange ) )
            {
                throw new ArgumentException( "Cell range is missing." );
            }

            var range = (_excelApp.ActiveWorkbook.ActiveSheet as Excel.Worksheet)!.get_Range( cellRange, Type.Missing );
            _excelApp.Goto( range );
        }
    }
}
