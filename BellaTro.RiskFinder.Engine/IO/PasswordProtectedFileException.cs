using System;

namespace BellaTro.RiskFinder.Engine.IO;

/// <summary>
/// Exception that is thrown when a password-protected file is loaded.
/// </summary>
public class PasswordProtectedFileException : Exception
{
    /// <summary>
    /// Thrown by ExcelReader when Aspose.Cells reports a password error.
    /// </summary>
    public PasswordProtectedFileException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
