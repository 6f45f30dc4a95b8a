// Stand-in for GrapeCity ActiveReports' rendering plumbing, written from this project's export code:
// document.Render(extension, new FileStreamProvider(folder, name), settings.GetSettings()).
using System;
using System.Collections.Specialized;
using System.IO;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Rendering.IO;

namespace GrapeCity.ActiveReports.Extensibility.Rendering
{
    /// <summary>
    /// An output format a document can be rendered to.
    /// </summary>
    public interface IRenderingExtension
    {
        void Render(PageDocument document, StreamProvider streams, NameValueCollection settings);
    }
}

namespace GrapeCity.ActiveReports.Rendering.IO
{
    /// <summary>
    /// Gives a rendering extension the stream to write its output to.
    /// </summary>
    public abstract class StreamProvider
    {
        /// <summary>Opens the main output stream; extension is the file extension with its dot.</summary>
        public abstract Stream CreatePrimaryStream(string extension);
    }

    /// <summary>
    /// Writes the output to folder\name plus the extension the renderer gives.
    /// </summary>
    public class FileStreamProvider : StreamProvider
    {
        private readonly DirectoryInfo destination;
        private readonly string primaryFileName;

        public FileStreamProvider(DirectoryInfo destination, string primaryFileName)
        {
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            if (string.IsNullOrEmpty(primaryFileName))
            {
                throw new ArgumentNullException("primaryFileName");
            }
            this.destination = destination;
            this.primaryFileName = primaryFileName;
        }

        public override Stream CreatePrimaryStream(string extension)
        {
            if (!destination.Exists)
            {
                destination.Create();
            }
            string path = Path.Combine(destination.FullName, primaryFileName + extension);
            return new FileStream(path, FileMode.Create, FileAccess.Write);
        }
    }
}
