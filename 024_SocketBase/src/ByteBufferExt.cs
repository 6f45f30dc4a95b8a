/*
 * Extension methods that turn a byte array, or a clipped slice of it, into uppercase hex text with
 * an optional separator between bytes.
 */
namespace SocketBase
{
	public static class ByteBufferExt
	{
		public static string ToHexString(this byte[] value) 
		{
			if (value == null)
			{
				return null;
			}
			return value.ToHexString(0, value.Length, '\0');
		}

		/// <summary>
		/// Out-of-range input is clipped rather than rejected: a negative start becomes 0, a length
		/// past the end is cut short, and an empty result gives an empty string.
		/// </summary>
		public static string ToHexString(this byte[] value, int startIndex, int length, char splitChar)
		{
			if (value == null)
			{
				return null;
			}
			int reslen = value.Length;
			int tmpLen = length;
			if (startIndex < 0)
			{
				startIndex = 0;
			}

			if (startIndex + tmpLen > reslen)
			{
				tmpLen = reslen - startIndex;
			}

			if (startIndex >= reslen || tmpLen < 1)
			{
				return string.Empty;
			}
			int splitLen = splitChar == '\0' ? 0 : 1;
			int charPerNum = 2 + splitLen;
			char[] chars = new char[tmpLen * charPerNum];
			int destIndex = 0;
			int srcIndex = startIndex;
			for (destIndex = 0; destIndex < tmpLen * charPerNum; destIndex += charPerNum)
			{
				byte val = value[srcIndex++];
				chars[destIndex] = GetHexValue(val / 16);
				chars[destIndex + 1] = GetHexValue(val % 16);
				if (splitChar != '\0')
				{
					chars[destIndex + 2] = splitChar;
				}
			}
			// A separator is written after every byte and the last one is dropped, so {0x0A, 0xFF}
			// with '-' fills "0A-FF-" and returns "0A-FF"; '\0' means no separator.
			return new string(chars, 0, chars.Length - splitLen);
		}

		static char GetHexValue(int i)
		{
			if (i < 10)
			{
				return (char)(i + 0x30);
			}
			return (char)((i - 10) + 0x41);
		}
	}
}
