using System;

namespace BellaTro.RiskFinder.Engine.IO;

/// <summary>
/// Exception that is thrown when an invalid file is loaded.
/// </summary>
public class InvalidFileException : Exception
{
    /// <summary>
    /// Keeps the loader's original error as InnerException.
    /// </summary>
    public InvalidFileException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
