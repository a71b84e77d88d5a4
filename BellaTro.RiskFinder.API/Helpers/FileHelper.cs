/*
 * Opens a read stream over a resource embedded in the executing assembly, turning backslashes into
 * forward slashes so that Windows-style paths resolve through EmbeddedFileProvider.
 */
using System.IO;
using System.Reflection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Primitives;

namespace BellaTro.RiskFinder.API.Helpers
{
    public class FileHelper
    {
        public static Stream GetEmbeddedFile(string file)
        {
            var embeddedProvider = new EmbeddedFileProvider(Assembly.GetExecutingAssembly());
            var embeddedResource = embeddedProvider.GetFileInfo(file.Replace('\\', '/'));
            return embeddedResource.CreateReadStream();
        }
    }
}
