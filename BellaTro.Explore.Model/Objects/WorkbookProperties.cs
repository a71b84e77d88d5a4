/*
 * Document properties of a workbook: when it was created and last modified and by whom, plus
 * title, category, company and keywords.
 */
namespace BellaTro.Explore.Model.Objects;

public class WorkbookProperties
{
    public DateTime Created { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime LastModified { get; set; }
    public string? LastModifiedBy { get; set; }

    public string? Title { get; set; }
    public string? Category { get; set; }
    public string? Company { get; set; }
    public string? Keywords { get; set; }
}
