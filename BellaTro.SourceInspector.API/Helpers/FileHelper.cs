using System.IO;
using System.Reflection;
using Microsoft.Extensions.FileProviders;

namespace BellaTro.SourceInspector.API.Helpers;

/// <summary>
/// Helper class for files.
/// </summary>
public class FileHelper
{
    /// <summary>
    /// Gets the contents of an embedded file.
    /// </summary>
    /// <param name="path">
    /// The path of the embedded file.
    /// </param>
    /// <returns>
    /// The contents of the embedded file.
    /// </returns>
    public static Stream GetEmbeddedFile(string path)
    {
        var provider = new EmbeddedFileProvider(Assembly.GetExecutingAssembly());
        // A missing resource yields a not-found file info whose read stream throws; the caller
        // owns and must dispose the returned stream.
        var info = provider.GetFileInfo(path);
        return info.CreateReadStream();
    }
}
