using Microsoft.Extensions.FileProviders;
using System.Reflection;

namespace BellaTro.Explore.API.Helpers
{
    public class FileHelper
    {
        /// <summary>
        /// Opens a file from the application's embedded files as a stream.
        /// </summary>
        public static Stream GetEmbeddedFile(string path)
        {
            // Only files embedded in the executing assembly can be found.
            Assembly assembly = Assembly.GetExecutingAssembly();

            // Backslashes are turned into forward slashes before the lookup, and a missing file
            // makes CreateReadStream throw.
            var embeddedFileProvider = new EmbeddedFileProvider(assembly);

            // Getting the File Info from the EmbeddedFileProvider
            IFileInfo fileInfo = embeddedFileProvider.GetFileInfo(path.Replace('\\', '/'));

            // Creating a file Stream and returning it
            return fileInfo.CreateReadStream();
        }
    }
}
