namespace BellaTro.RiskFinder.Analysis.Model
{
    /// <summary>
    /// Values follow member order from zero, so CellRange is the default. Inserting a member shifts
    /// the values of all later members.
    /// </summary>
    public enum ExcelObjectType
    {
        /// <summary>
        /// A reference to a (named) range of cells
        /// </summary>
        CellRange,
        
        /// <summary>
        /// A reference to a Chart object
        /// </summary>
        Chart,
        
        /// <summary>
        /// A reference to a conditional format rule
        /// </summary>
        ConditionalFormatRule,
        
        /// <summary>
        /// A reference to a data validation rule
        /// </summary>
        DataValidationRule,
        
        /// <summary>
        /// A reference to a DefinedName object
        /// </summary>
        DefinedName,
        
        /// <summary>
        /// A reference to a Picture object
        /// </summary>
        Picture,
        
        /// <summary>
        /// A reference to a PivotTable object
        /// </summary>
        PivotTable,
        
        /// <summary>
        /// A reference to a ListObject
        /// </summary>
        Table,

    }
}
