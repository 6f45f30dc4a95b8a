// 补写：首次提交缺少推送客户端（SocketClient 命名空间，项目自己的封装，原程序集不在仓库中）的拆包器 SocketRequestFilter，按调用方（EasyClient）写出。
// 把收到的字节流按“标志 1 + 类型 1 + 长度 2（小端）+ 数据”切成 PackageInfo，半包留待下次。
using System;
using System.Collections.Generic;

namespace SocketClient
{
    /// <summary>
    /// 报文拆包
    /// </summary>
    public class SocketRequestFilter
    {
        /// <summary>
        /// 包头长度：标志、类型、2 字节长度
        /// </summary>
        private const int HeaderSize = 4;

        /// <summary>
        /// Holds bytes that have been received but not yet cut into packages. It lives across
        /// Filter calls, so a package split over several reads is completed later. It is also the
        /// lock shared with Reset.
        /// </summary>
        private readonly List<byte> cache = new List<byte>();

        /// <summary>
        /// 追加收到的数据，返回其中完整的报文
        /// </summary>
        public IList<PackageInfo> Filter(byte[] data, int offset, int length)
        {
            var packages = new List<PackageInfo>();
            lock (cache)
            {
                for (int i = 0; i < length; i++)
                {
                    cache.Add(data[offset + i]);
                }
                // Each pass needs at least a full 4-byte header: flag, type and a 2-byte length.
                while (cache.Count >= HeaderSize)
                {
                    // The length is little-endian in bytes 2 and 3. For example, 0x05 then 0x00
                    // gives 5, so that package needs 4 + 5 = 9 cached bytes.
                    int bodyLength = cache[2] | (cache[3] << 8);
                    // Only half of the package has arrived. It stays cached whole until a later
                    // Filter call brings the rest.
                    if (cache.Count < HeaderSize + bodyLength)
                    {
                        break;
                    }
                    byte[] body = cache.GetRange(HeaderSize, bodyLength).ToArray();
                    packages.Add(new PackageInfo(cache[0], cache[1], body));
                    // Removing the consumed package puts the next header at index 0 for the
                    // following pass.
                    cache.RemoveRange(0, HeaderSize + bodyLength);
                }
            }
            return packages;
        }

        /// <summary>
        /// 丢弃未拼完的数据（重连时）
        /// </summary>
        public void Reset()
        {
            lock (cache)
            {
                cache.Clear();
            }
        }
    }
}
