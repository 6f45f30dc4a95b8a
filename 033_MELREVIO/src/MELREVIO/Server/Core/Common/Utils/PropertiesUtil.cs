// 补写：首次提交缺少本部分的 .config（key=value）属性文件类（MELREVIO.Server.Core.Common.Utils.PropertiesUtil），按调用方（ConfigProperties）写出；
// 只含调用方用到的成员，读写规则照 036 ALMERO.Common.Config.PropertiesUtil（同一个类的较全版本）。
using System;
using System.Collections;
using System.IO;

namespace MELREVIO.Server.Core.Common.Utils
{
    /// <summary>资源文件操作类</summary>
    public class PropertiesUtil : Hashtable
    {
        /// <summary>
        /// 按读入顺序记录键，Update 按此顺序写回
        /// </summary>
        private readonly ArrayList _keys = new ArrayList();

        /// <summary>
        /// The file is read fully here, so a missing path throws and no instance is made.
        /// </summary>
        public PropertiesUtil(string fileName)
        {
            Load(fileName);
        }

        /// <summary>
        /// Returns the read-order list instead of the hashtable's unordered keys. Only Add appends
        /// to it, so a key added through the indexer is missed by Keys and by Update.
        /// </summary>
        public override ICollection Keys
        {
            get { return _keys; }
        }

        /// <summary>重写 Hashtable的Add方法以记录键的顺序</summary>
        /// <param name="key">属性</param>
        /// <param name="value">值</param>
        public override void Add(object key, object value)
        {
            base.Add(key, value);
            _keys.Add(key);
        }

        /// <summary>加载资源文件，同时处理重复键名</summary>
        /// <param name="filePath">路径</param>
        public void Load(string filePath)
        {
            string input;
            using (var reader = new StreamReader(filePath))
            {
                // Every line becomes one entry, comments and blank lines included, so Update can
                // write the file back in order.
                while (reader.Peek() >= 0)
                {
                    input = reader.ReadLine();

                    int len = input.Length, keyStart, index;
                    char c;
                    //  指示是否已找到键/值对的分隔符
                    bool hasSepar;
                    //  是否需要转义
                    bool precedingBackslash;

                    keyStart = 0;
                    index = len;
                    hasSepar = false;
                    precedingBackslash = false;
                    // Starting both scans at the line's end makes the whole comment line the key
                    // and leaves its value empty.
                    if (input.StartsWith("#"))
                    {
                        //注释行，整行作为键
                        keyStart = input.Length;
                    }

                    while (keyStart < len)
                    {
                        //  遇到分隔符
                        if ((input[keyStart] == '=' || input[keyStart] == ':') && !precedingBackslash)
                        {
                            index = keyStart + 1;
                            hasSepar = true;
                            break;
                        }

                        // Whitespace also ends the key, and the next loop then skips more
                        // whitespace and at most one = or :. For example, name = abc gives key
                        // name and value abc.
                        if ((input[keyStart] == ' ' || input[keyStart] == '\t' || input[keyStart] == '\f') && !precedingBackslash)
                        {
                            index = keyStart + 1;
                            break;
                        }
                        precedingBackslash = input[keyStart] == '\\' ? !precedingBackslash : false;
                        keyStart++;
                    }
                    while (index < len)
                    {
                        c = input[index];
                        if (c != ' ' && c != '\t' && c != '\f')
                        {
                            if (!hasSepar && (c == '=' || c == ':'))
                            {
                                hasSepar = true;
                            }
                            else
                            {
                                break;
                            }
                        }
                        index++;
                    }

                    var key = input.Substring(0, (keyStart));
                    // Trailing whitespace stays in the value.
                    var value = input.Substring(index, len - index);

                    //处理重复键
                    if (key == "") key = key + "#";
                    while (key.StartsWith("#") & base.Contains(key)) key = key + "#";

                    // By this point an empty key has become #, and # keys have gained # until
                    // unused, so two blank lines give # and ##. A repeated ordinary key keeps its
                    // first place and takes the last value read; it is set through the indexer, so
                    // _keys gets no duplicate.
                    if (base.Contains(key))
                    {
                        this[key] = value;
                        continue;
                    }

                    Add(key, value);
                }
            }
        }

        /// <summary>更改一个属性值并保存新配置文件</summary>
        /// <param name="filePath">要保存的路径</param>
        /// <param name="ukey">要更改的属性</param>
        /// <param name="uval">更改后的值</param>
        public void Update(string filePath, string ukey, string uval)
        {
            //  判断配置文件是否存在
            if (File.Exists(filePath))
                //  如果配置文件存在，删除配置文件
                File.Delete(filePath);
            //  创建新的配置文件
            var fileStream = File.Create(filePath);
            // The whole file is rewritten in _keys order. uval reaches only the file while the
            // table keeps the old value, and an unknown ukey leaves every value as read.
            var streamWriter = new StreamWriter(fileStream);

            foreach (string key in _keys)
            {
                var s = (string)this[key];
                if (key.Equals(ukey))
                {
                    s = uval;
                }
                if (key.StartsWith("#"))
                {
                    if (s == "")
                        streamWriter.WriteLine(key);
                    else
                        streamWriter.WriteLine(s);
                }
                else
                {
                    // Ordinary entries always go out as key=value, so a : or space separator read
                    // in comes back as =.
                    streamWriter.WriteLine(key + "=" + s);
                }
            }
            // Closing the writer flushes its buffered text to the file.
            streamWriter.Close();
            fileStream.Close();
        }
    }
}
