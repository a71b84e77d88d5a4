using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Model.Categories;

namespace BellaTro.RiskFinder.Inspections;

/// <summary>
/// Info about all categories and all inspections, taken from the inspection classes themselves.
/// </summary>
public static class InspectionInfo
{
    /// <summary>
    /// Every concrete Inspection subclass in this assembly is found by reflection. Each one needs a
    /// public constructor that takes a Workbook and an ExcelAnalysis, or CreateInstance throws.
    /// </summary>
    private static readonly List<Type> InspectionTypes = typeof(InspectionInfo).Assembly.GetTypes()
        .Where(type => type.IsSubclassOf(typeof(Inspection)) && !type.IsAbstract)
        .ToList();

    /// <summary>
    /// All categories, each with the ids of its inspections.
    /// </summary>
    public static List<Category> Categories { get; }

    /// <summary>
    /// All inspections by id.
    /// </summary>
    public static Dictionary<int, RiskFinder.Model.Inspections.Inspection> Inspections { get; }

    static InspectionInfo()
    {
        // Inspections are built here with null workbook and analysis only to read Id, Name and
        // Category, so no constructor may dereference either argument.
        var inspections = CreateInspections(null!, null!).ToList();

        // ToDictionary throws on a duplicate Id, so inspection ids must be unique.
        Inspections = inspections.ToDictionary(x => x.Id, x => new RiskFinder.Model.Inspections.Inspection
        {
            Id = x.Id,
            Name = x.Name,
            Category = (int)x.Category,
        });

        // Every enum value becomes a category. A category without inspections gets an empty list.
        Categories = Enum.GetValues<InspectionCategory>()
            .Select(category => new Category
            {
                Id = (int)category,
                Name = category.ToFormattedText(),
                Inspections = inspections.Where(x => x.Category == category).Select(x => x.Id).ToList(),
            })
            .ToList();
    }

    /// <summary>
    /// Creates an instance of every inspection for the workbook and its analysis, ordered by id.
    /// </summary>
    internal static IEnumerable<Inspection> CreateInspections(Workbook workbook, ExcelAnalysis analysis)
    {
        return InspectionTypes
            .Select(type => (Inspection)Activator.CreateInstance(type, workbook, analysis)!)
            .OrderBy(x => x.Id);
    }
}
