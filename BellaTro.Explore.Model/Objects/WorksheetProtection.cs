/*
 * Sheet protection states, which tell a password-protected sheet apart from a plainly protected
 * one.
 */
namespace BellaTro.Explore.Model.Objects;

public enum WorksheetProtection
{
    NotProtected,
    Protected,
    ProtectedWithPassword,
}
