/*
 * Turns a null or empty string into null and returns any other string unchanged.
 */
namespace BellaTro.Explore.Engine.Extensions;

public static class StringExtensions
{
  public static string? NullIfEmpty(this string i) => !string.IsNullOrEmpty(i) ? i : null;
}
