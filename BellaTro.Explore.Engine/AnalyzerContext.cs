namespace BellaTro.Explore.Engine;

/// <summary>
/// Default is the first member, so an unset value means Default.
/// </summary>
public enum AnalyzerContext
{
  /// <summary>
  /// Use default code scanning settings.
  /// </summary>
  Default,

  /// <summary>
  /// This code will be run in unit tests, so our logging subsystem should be initialized properly.
  /// </summary>
  UnitTests
}
