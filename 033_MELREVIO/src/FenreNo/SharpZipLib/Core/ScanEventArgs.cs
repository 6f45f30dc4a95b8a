// 补写：首次提交缺少此事件参数类型（FenreNo.SharpZipLib.Core.ScanEventArgs），按调用方（IDirectoryHeader.cs 的委托）写出；只有类型，没有调用方用到的成员。
using System;

namespace FenreNo.SharpZipLib.Core
{
	/// <summary>
	/// Event arguments for scanning.
	/// </summary>
	public class ScanEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Event arguments for directories.
	/// </summary>
	public class DirectoryEventArgs : ScanEventArgs
	{
	}

	/// <summary>
	/// Arguments passed when scan failures are detected.
	/// </summary>
	public class ScanFailureEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Event arguments during processing of a single file or directory.
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
	}
}
