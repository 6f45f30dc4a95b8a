/*
 * Keeps the key/value pairs of a properties-style text file in a Hashtable while an extra list
 * remembers the order in which keys were first added, so the file can be written back in its
 * original line order. Load parses each line into a key and a value; comment and blank lines are
 * stored under keys beginning with '#' so they keep a place in the saved order. The constructors
 * that take a key append a line to the file directly instead of loading it. InsertKey, Save and
 * Update write to disk without changing the in-memory table.
 */
using System;
using System.Collections;
using System.IO;

namespace ALMERO.Common.Config
{
    /// <summary>资源文件操作类</summary>
    public class PropertiesUtil : Hashtable
    {
        /// <summary>
        /// Insertion order of keys, filled only by the Add override; keys stored through the
        /// indexer are not added to it.
        /// </summary>
        private readonly ArrayList _keys = new ArrayList();
        private string _fileName = string.Empty;

        public PropertiesUtil(string fileName)
        {
            SetFileName(fileName);
            // Loading happens inside the constructor, so a missing file throws here.
            Load(fileName);
        }

        public PropertiesUtil()
        {
        }

        public PropertiesUtil(string fileName, string pam1, string pam2, string pam3)
        {
            // Records the file name only; nothing is loaded, so the table starts empty.
            SetFileName(fileName);
        }

        public PropertiesUtil(string fileName, string key, string value)
        {
            SetFileName(fileName);
            InsertKey(fileName, key, value);
        }

        public PropertiesUtil(string fileName, string key)
        {
            SetFileName(fileName);
            InsertKey(fileName, key);
        }

        /// <summary>
        /// Returns the ordered list instead of the Hashtable's own key collection, so enumerating
        /// Keys follows insertion order.
        /// </summary>
        public override ICollection Keys
        {
            get { return _keys; }
        }

        /// <summary>设置一个键值对</summary>
        /// <param name="filePath">设置的路径</param>
        /// <param name="key">属性，如WebService.IP</param>
        /// <param name="value">值</param>
        public void InsertKey(string filePath, string key, string value)
        {
            _fileName = filePath;
            // AppendText creates a missing file and adds the line at the end without checking for
            // the key, so repeated calls leave duplicate lines, of which Load keeps the last
            // value.
            var stream = File.AppendText(filePath);
            stream.WriteLine(key + "=" + value);
            stream.Close();
        }

        /// <summary>设置一个键值对</summary>
        /// <param name="filePath">设置的路径</param>
        /// <param name="key">属性，如WebService.IP</param>
        public void InsertKey(string filePath, string key)
        {
            _fileName = filePath;
            var stream = File.AppendText(filePath);
            // The concatenation is never null, so the line written is the key followed by '=' with
            // an empty value.
            stream.WriteLine(key + "=" ?? "");
            stream.Close();
        }

        /// <summary>设置文件名</summary>
        /// <param name="filePath">设置的路径</param>
        private void SetFileName(string filePath)
        {
            _fileName = filePath;
        }

        /// <summary>重写 Hashtable的Add方法以记录键的顺序</summary>
        /// <param name="key">属性</param>
        /// <param name="value">值</param>
        public override void Add(object key, object value)
        {
            // base.Add throws on a duplicate key before the key is recorded, so this path never
            // puts a key in _keys twice.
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
                    // index starts at the line end, so a line with no separator or whitespace
                    // becomes a key with an empty value.
                    index = len;
                    hasSepar = false;
                    precedingBackslash = false;
                    // For a line starting with '#', keyStart jumps to the end and key scanning is
                    // skipped, so the whole line becomes the key and the value is empty.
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

                        // Unescaped whitespace also ends the key; any separator after it is
                        // consumed by the next loop.
                        if ((input[keyStart] == ' ' || input[keyStart] ==  '\t' || input[keyStart] == '\f') && !precedingBackslash)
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
                    var value = input.Substring(index, len - index);

                    //处理重复键
                    if (key == "") key = key + "#";
                    while (key.StartsWith("#") & base.Contains(key)) key = key + "#";

                    // A repeated ordinary key overwrites its value through the indexer but keeps
                    // its first position in _keys.
                    if (base.Contains(key))
                    {
                        this[key] = value;
                        continue;
                    }

                    Add(key, value);
                }
            }
        }

        /// <summary>判断文件是否为空(无任何字符)</summary>
        /// <param name="filePath">路径</param>
        /// <returns>是与否</returns>
        public bool PropertiesFileEmpty(string filePath)
        {
            var isEmpty = false;
            using (var reader = new StreamReader(filePath))
            {
                // Peek returns -1 for an empty file; a first character of U+0000 returns 0 and
                // also counts as empty.
                if (reader.Peek() <= 0)
                {
                    isEmpty = true;
                }
            }
            return isEmpty;
        }

        /// <summary>保存新配置文件</summary>
        /// <param name="filePath">要保存的路径</param>
        public void Save(string filePath)
        {
            //  判断配置文件是否存在
            if (File.Exists(filePath))
                //  如果配置文件存在，删除配置文件
                File.Delete(filePath);
            //  创建新的配置文件
            var fileStream = File.Create(filePath);
            var streamWriter = new StreamWriter(fileStream);

            foreach (string key in _keys)
            {
                var s = (string) this[key];
                // For '#' keys the stored value is written when non-empty, otherwise the key
                // itself, which for a loaded comment line is the line text.
                if (key.StartsWith("#"))
                {
                    if (s == "") streamWriter.WriteLine(key);
                    else streamWriter.WriteLine(s);
                }
                else
                {
                    streamWriter.WriteLine(key + "=" + s);
                }
            }
            streamWriter.Close();
            fileStream.Close();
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
            var streamWriter = new StreamWriter(fileStream);

            // Rewrites the file in key order with uval in place of ukey's value; the table keeps
            // the old value, and an absent ukey adds nothing.
            foreach (string key in _keys)
            {
                var s = (string)this[key];
                // string.Equals compares ordinally and case-sensitively.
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
                    streamWriter.WriteLine(key + "=" + s);
                }
            }
            streamWriter.Close();
            fileStream.Close();
        }

        /// <summary>文件是否被占用</summary>
        /// <param name="fileName">路径</param>
        /// <returns>是与否</returns>
        public static bool IsFileInUse(string fileName)
        {
            // Returns true whenever an exclusive read open fails, for any reason.
            var inUse = true;
            FileStream fs = null;
            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                inUse = false;
            }
            catch
            {
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return inUse;//true表示正在使用,false没有使用
        }
    }
}
