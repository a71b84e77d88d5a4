using System;

namespace BellaTro.RiskFinder.Engine.IO;

/// <summary>
/// Exception that is thrown when an unsupported file format is loaded.
/// </summary>
public class UnsupportedFileException : Exception
{
    /// <summary>
    /// Has no inner exception because it comes from the extension check.
    /// </summary>
    public UnsupportedFileException(string message) : base(message)
    {
    }
}
