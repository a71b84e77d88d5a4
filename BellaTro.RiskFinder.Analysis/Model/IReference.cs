namespace BellaTro.RiskFinder.Analysis.Model
{
    public interface IReference
    {
        /// <summary>
        /// A range of cell 
        /// </summary>
        CellRange CellRange { get; }
        
        /// <summary>
        /// Flag indicating whether the StartRow part of the reference is absolute
        /// </summary>
        bool IsAbsoluteStartRow { get; }
        
        /// <summary>
        /// Flag indicating whether the StartColumn part of the reference is absolute
        /// </summary>
        bool IsAbsoluteStartColumn { get; }
        
        /// <summary>
        /// Flag indicating whether the EndRow part of the reference is absolute
        /// </summary>
        bool IsAbsoluteEndRow { get; }
        
        /// <summary>
        /// Flag indicating whether the EndColumn part of the reference is absolute
        /// </summary>
        bool IsAbsoluteEndColumn { get; }
        
        /// <summary>
        /// This is the only settable member. Every other member is read-only through this
        /// interface.
        /// </summary>
        int ReferenceIndex { get; set; }
    }
}
