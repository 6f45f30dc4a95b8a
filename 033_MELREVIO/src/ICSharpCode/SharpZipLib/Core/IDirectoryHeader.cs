using System;

namespace ICSharpCode.SharpZipLib.Core
{
	// Now the base ones

	/// <summary>
	/// Delegate invoked when a single file or a directory processing operation has completed.
	/// </summary>
	/// <param name="sender">
	/// The source of the event.
	/// </param>
	/// <param name="e">
	/// <see cref="ScanEventArgs"/> linked to this action
	/// </param>
	public delegate void CompletedFileHandler(object sender, ScanEventArgs e);

	/// <summary>
	/// Delegate invoked during processing of a directory
	/// </summary>
	public delegate void DirectoryFailureHandler(object sender, ScanFailureEventArgs e);

	/// <summary>
	/// Delegate invoked during processing of a file
	/// </summary>
	public delegate void FileFailureHandler(object sender, ScanFailureEventArgs e);

	/// <summary>
	/// INameTransform defines how file system names are
	/// transformed into Archive names for compression purposes.
	/// </summary>
	public interface INameTransform
	{
		/// <summary>
		/// Given a filename return a transformed value.
		/// </summary>
		/// <param name="name">the name to transform.</param>
		/// <returns>The transformed file name.</returns>
		string TransformFile(string name);

		/// <summary>
		/// Given a directory name return a transformed value.
		/// </summary>
		/// <param name="name">the directory name to transform.</param>
		/// <returns>The transformed directory name</returns>
		string TransformDirectory(string name);
	}

	/// <summary>
	/// IScanFilter is an abstract representation of a condition that can
	/// be applied to a file or directory name.
	/// </summary>
	public interface IScanFilter
	{
		/// <summary>
		/// Query the filter to determine if a filter matches a name.
		/// </summary>
		/// <param name="name">The name to test.</param>
		/// <returns>Returns true if a match exists; false otherwise.</returns>
		bool IsMatch(string name);
	}

	/// <summary>
	/// Delegate called when a directory is being processed.
	/// </summary>
	/// <param name="sender">
	/// The source of the event.
	/// </param>
	/// <param name="e">
	/// <see cref="DirectoryEventArgs"/> containing event data.
	/// </param>
	public delegate void ProcessDirectoryHandler(object sender, DirectoryEventArgs e);

	/// <summary>
	/// Delegate called when a file is being processed.
	/// </summary>
	/// <param name="sender">
	/// The source of the event.
	/// </param> 
	/// <param name="e">
	/// <see cref="ScanEventArgs"/> containing event data.
	/// </param>
	public delegate void ProcessFileHandler(object sender, ScanEventArgs e);

	/// <summary>
	/// A delegate to register to recieve progress information.
	/// 
	/// As this library supports .NET 1.0 sender cannot be typed as IScanSource, as
	/// this type does not exist in the .NET 1.0 class library.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="ScanEventArgs">event arguments</see> for
	/// this event.</param>
	public delegate void ProgressHandler(object sender, ProgressEventArgs e);

}
