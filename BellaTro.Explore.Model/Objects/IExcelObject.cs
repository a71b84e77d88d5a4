/*
 * Any analysed object with a string Id; ExcelObjectToIdConverter writes that Id in place of the
 * object.
 */
namespace BellaTro.Explore.Model.Objects;

public interface IExcelObject
{
    string Id { get; set; }
}
