using System;
using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
	#region Enumerations

	/// <summary>Defines the desired handling when updating files in a MemoryArchive.</summary>
	public enum FileUpdateMode
	{
		/// <summary>
		/// Perform all updates on temporary files ensuring that the original file is saved.
		/// </summary>
		Safe,
		/// <summary>
		/// Update the archive directly, which is faster but less safe.
		/// </summary>
		Direct,
	}

	/// <summary>
	/// Identifies the desired compression method
	/// </summary>
	public enum CompressionMethod
	{
		/// <summary>
		/// A direct copy of the file contents is held in the archive.
		/// </summary>
		Stored = 0,
		/// <summary>
		/// Common Zip compression method using a sliding dictionary
		/// of up to 32KB and secondary compression from Huffman/Shannon-Fano trees.
		/// </summary>
		Deflated = 8,
		/// <summary>
		/// An extension to deflate with a 64KB window.
		/// </summary>
		Deflate64 = 9,
		/// <summary>
		/// The BZip2 compresson method.  This method also supports
		/// more options but these are not used currently.
		/// </summary>
		BZip2 = 11,
		/// <summary>
		/// WinZip special for AES encryption, Now supported by SharpZipLib.
		/// </summary>
		WinZipAES = 99,
	}

	#endregion

	/// <summary>
	/// Represents a source of seekable data for a Memory Archive.
	/// </summary>
	public interface IArchiveStorage
	{
		/// <summary>
		/// Gets a value indicating how updates are made to the memory archive.
		/// </summary>
		FileUpdateMode UpdateMode { get; }

		/// <summary>
		/// Get a temporary stream to be used for passing to the updating code.
		/// </summary>
		/// <returns></returns>
		Stream GetTemporaryOutput();

		/// <summary>
		/// Ok to update the archive, replacing the contents currently present.
		/// </summary>
		/// <returns>Returns the final archive stream.</returns>
		Stream ConvertTemporaryToFinal();

		/// <summary>
		/// Make a temporary copy of the passed stream.
		/// If the result isnt null then resulting stream should be then
		/// passed to <see cref="OpenForDirectUpdate"></see>.
		/// </summary>
		/// <param name="stream">The stream being copied.</param>
		/// <returns>@see OpenForDirectUpate</returns>
		Stream MakeTemporaryCopy(Stream stream);

		/// <summary>
		/// Initialise this instance for direct updating.
		/// </summary>
		/// <param name="stream">A stream that should be used subsequently.</param>
		/// <remarks>The caller does not dispose of the passed stream.</remarks>
		Stream OpenForDirectUpdate(Stream stream);

		/// <summary>
		/// Cleanup and release any temporary or open resources.
		/// </summary>
		void Dispose();

	}

	/// <summary>
	/// Defines entry point for dynamic data sources.
	/// </summary>
	public interface IDynamicDataSource
	{
		/// <summary>
		/// Get a data source.
		/// </summary>
		/// <param name="entry">The <see cref="ZipEntry"/> to get a source for.</param>
		/// <param name="name">The name for data if known.</param>
		/// <returns></returns>
		Stream GetSource(ZipEntry entry, string name);
	}

	/// <summary>
	/// Defines a data source that is available and known in advance.
	/// </summary>
	public interface IStaticDataSource
	{
		/// <summary>
		/// 获取数据源
		/// </summary>
		/// <returns></returns>
		Stream GetSource();
	}
}
