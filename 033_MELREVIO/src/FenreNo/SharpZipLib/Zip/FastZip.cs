// 补写：首次提交缺少 FastZip、FastZipEvents、ZipEntry（FenreNo.SharpZipLib.Zip），按调用方（041 UpdateConnect 的升级包解压、040 HardwareInterfaceSettingVm.UnZipFile）写出，
// 只有调用方用到的成员；解压交给 NuGet 包 SharpZipLib 的 FastZip 完成。
using System;

namespace FenreNo.SharpZipLib.Zip
{
	/// <summary>
	/// FastZipEvents supports all events applicable to <see cref="FastZip">FastZip</see> operations.
	/// </summary>
	public class FastZipEvents
	{
	}

	/// <summary>
	/// This class represents an entry in a zip archive.
	/// </summary>
	public class ZipEntry
	{
	}

	/// <summary>
	/// FastZip provides facilities for creating and extracting zip files.
	/// </summary>
	public class FastZip
	{
		FastZipEvents events_;

		/// <summary>
		/// Initialise a new instance of <see cref="FastZip"/>
		/// </summary>
		/// <param name="events">The <see cref="FastZipEvents">events</see> to use during operations.</param>
		public FastZip(FastZipEvents events)
		{
			events_ = events;
		}

		/// <summary>
		/// Extract the contents of a zip file.
		/// </summary>
		/// <param name="zipFileName">The zip file to extract from.</param>
		/// <param name="targetDirectory">The directory to save extracted information in.</param>
		/// <param name="fileFilter">A filter to apply to files.</param>
		public void ExtractZip(string zipFileName, string targetDirectory, string fileFilter)
		{
			new ICSharpCode.SharpZipLib.Zip.FastZip().ExtractZip(zipFileName, targetDirectory, fileFilter);
		}
	}
}
