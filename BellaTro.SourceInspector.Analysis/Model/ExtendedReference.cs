/*
 * Pairs a formula reference with the range its formula covers and the range the reference points
 * to. Transform moves the pointed-to range when the formula is taken at a part of its range. Each
 * edge moves independently and stays put when it is absolute or lies on the axis a whole-row or
 * whole-column reference spans.
 */
using BellaTro.SourceInspector.Analysis.Utility;

namespace BellaTro.SourceInspector.Analysis.Model;

public class ExtendedReference
{
    public IReference Reference { get; set; }
    
    public CellRange FormulaRange { get; set; }
    
    public CellRange ReferencedRange { get; set; }
    
    public int ReferenceIndex => Reference.ReferenceIndex;

    public ExtendedReference Transform(CellRange target)
    {
        // Only overlap is checked, not containment; a target with no shared cell throws a plain
        // Exception.
        if (!FormulaRange.Overlaps(target))
        {
            throw new Exception("Target not part of formula range.");   
        }
        
        var transformedReferencedRange = ReferencedRange.Copy();
        bool equals = target.Equals(FormulaRange);

        // do not update if formula range equals target range
        if (ReferencedRange.CellCount == 1 || equals)
        {
            // Reference and target are handed on as they are; only the referenced range is a copy,
            // so changing the result's range leaves this object unchanged.
            return new()
            {
                Reference = Reference,
                FormulaRange = target,
                ReferencedRange = transformedReferencedRange
            };
        }
        
        // do not update if (partial) absolute reference
        // do not update a range on axis if the column/row is absolute
        if (!Reference.IsAbsoluteStartRow && !Reference.CellRange.IsColumnReference)
        {
            // Each edge moves by the gap between the matching edges of target and formula range.
            // Example: formula rows 2–10, target row 5 only, referenced rows 2–10: the start moves
            // +3 to 5 and the end moves -5 to 5.
            transformedReferencedRange.StartRow += target.StartRow - FormulaRange.StartRow;
        }
        
        if (!Reference.IsAbsoluteStartColumn && !Reference.CellRange.IsRowReference)
        {
            transformedReferencedRange.StartColumn += target.StartColumn - FormulaRange.StartColumn;
        }
        
        if (!Reference.IsAbsoluteEndRow && !Reference.CellRange.IsColumnReference)
        {
            transformedReferencedRange.EndRow += target.EndRow - FormulaRange.EndRow;
        }
        
        if (!Reference.IsAbsoluteEndColumn && !Reference.CellRange.IsRowReference)
        {
            transformedReferencedRange.EndColumn += target.EndColumn - FormulaRange.EndColumn;
        }
        
        return new()
        {
            Reference = Reference,
            FormulaRange = target,
            ReferencedRange = transformedReferencedRange
        };
    }
}
