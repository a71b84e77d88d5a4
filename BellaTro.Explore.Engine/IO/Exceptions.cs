/*
 * Declares the exceptions ExcelReader throws for unreadable, password-protected and unsupported
 * files. Only the first two carry an inner exception.
 */
namespace BellaTro.Explore.Engine.IO;

public class InvalidFileException(string? message, Exception? innerException) : Exception(message, innerException);
public class PasswordProtectedFileException(string? message, Exception? innerException) : Exception(message, innerException);
public class UnsupportedFileException(string? message) : Exception(message);
