/*
 * Kinds of VBA module; Module is the default value.
 */
namespace BellaTro.Explore.Model.Objects;

public enum VbaModuleType
{
    Module,
    Workbook,
    Worksheet,
    Class,
    UserForm,
}
