/*
 * Edits two room-state display settings, room sort and the empty-room label count, which are held
 * in two separate stores. Init and Save work on the local configuration keys LocalSetting.RoomSort
 * and LocalSetting.RoomEmptyLabel and back the bound RoomSort and RoomEmptyLabel properties.
 * GetRoomStateViewSetting and SetRoomStateViewSetting read and write the same two values in
 * DATA\RoomStateViewSetting.xml under the application base directory, passing them as a Hashtable.
 * Neither pair touches the other's store.
 */
using Model.UserModels;
using Common.ViewModelBase;
using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace MELREVIO.Client.Main.ViewModel
{
    public class RoomStateViewSettingViewModel : BaseViewModel
    {

        /// <summary>
        /// Both values start at 0 and stay there unless a stored value parses.
        /// </summary>
        private int _RoomSort = 0;
        private int _RoomEmptyLabel = 0;

        #region 房态属性
        public RoomStateViewSettingViewModel()
        {
            Init();
        }

        public void Init()
        {
            // Each missing key is created with "0" before anything is read, so the key exists when
            // Init reads it.
            if (!Common.LocalConfigProperties.IsExistKey("LocalSetting.RoomSort"))
            {
                Common.LocalConfigProperties.InsertProperties("LocalSetting.RoomSort");
                Common.LocalConfigProperties.SetValue("LocalSetting.RoomSort", "0");
            }
            if (!Common.LocalConfigProperties.IsExistKey("LocalSetting.RoomEmptyLabel"))
            {
                Common.LocalConfigProperties.InsertProperties("LocalSetting.RoomEmptyLabel");
                Common.LocalConfigProperties.SetValue("LocalSetting.RoomEmptyLabel", "0");
            }
            int iRoomSort = 0;
            int iRoomEmptyLabel = 0;
            // Example: a stored "2" sets RoomSort to 2. A value like "x" fails to parse and leaves
            // the property unchanged, which is 0 on first construction.
            if (int.TryParse(Common.LocalConfigProperties.GetLocalSettingRoomSort(), out iRoomSort)) { RoomSort = iRoomSort; }
            if (int.TryParse(Common.LocalConfigProperties.GetLocalSettingRoomEmptyLabel(), out iRoomEmptyLabel)) { RoomEmptyLabel = iRoomEmptyLabel; }
        }

        public bool Save()
        {
            // Writes the current property values back as text, without touching the XML file.
            Common.LocalConfigProperties.SetValue("LocalSetting.RoomSort", RoomSort.ToString());
            Common.LocalConfigProperties.SetValue("LocalSetting.RoomEmptyLabel", RoomEmptyLabel.ToString());
            // flag is never changed, so Save returns true whenever the writes and the message call
            // complete.
            bool flag = true;
            Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs { Message = "保存成功，请关闭并重新打开前台营业或房务管理页面" });
            return flag;
        }
        #endregion

        /// <summary>
        /// 房态排序
        /// </summary>
        public int RoomSort
        {
            get { return _RoomSort; }
            set
            {
                _RoomSort = value;
                this.RaisePropertyChanged("RoomSort");
            }
        }

        /// <summary>
        /// 空房标签数
        /// </summary>
        public int RoomEmptyLabel
        {
            get { return _RoomEmptyLabel; }
            set
            {
                _RoomEmptyLabel = value;
                this.RaisePropertyChanged("RoomEmptyLabel");
            }
        }

        public Hashtable GetRoomStateViewSetting()
        {
            // Builds the directory and file path from the application base directory, creating the
            // directory first if it is missing.
            string path = AppDomain.CurrentDomain.BaseDirectory + @"\DATA\";
            string fileName = path + "RoomStateViewSetting.xml";
            //文件夹不存在创建
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            //文件不存在创建
            if (!System.IO.File.Exists(fileName))
            {
                // A missing file is created with a Body root that holds RoomSort and
                // RoomEmptyLabel, both set to "0", so the load below finds a file.
                XmlDocument doc = new XmlDocument();
                //创建类型声明节点  
                XmlDeclaration xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(xmldecl);
                //创建根节点  
                XmlElement root = doc.CreateElement("", "Body", "");
                doc.AppendChild(root);
                XmlNode rootNode = doc.SelectSingleNode("Body");
                XmlElement RoomSort = doc.CreateElement("RoomSort");
                RoomSort.InnerText = "0";
                rootNode.AppendChild(RoomSort);
                XmlElement RoomEmptyLabel = doc.CreateElement("RoomEmptyLabel");
                RoomEmptyLabel.InnerText = "0";
                rootNode.AppendChild(RoomEmptyLabel);
                doc.Save(fileName);
            }
            XmlDocument doc1 = new XmlDocument();
            doc1.Load(fileName);
            XmlNode headnode = doc1.SelectSingleNode("/Body");
            var ht = new Hashtable();
            // With no child nodes under Body, the Hashtable is returned empty, so callers must
            // check for each key.
            if (headnode.HasChildNodes)//判断是否有子节点
            {
                string strRoomSort = headnode.SelectSingleNode("/Body/RoomSort").InnerText;
                string strRoomEmptyLabel = headnode.SelectSingleNode("/Body/RoomEmptyLabel").InnerText;
                int iRoomSort = 0;
                int iRoomEmptyLabel = 0;
                // A key is added only when its text parses as an int. Example:
                // <RoomSort>3</RoomSort> gives ht["RoomSort"] = 3, while non-numeric text leaves
                // that key out.
                if (int.TryParse(strRoomSort, out iRoomSort)) { ht.Add("RoomSort", iRoomSort); }
                if (int.TryParse(strRoomEmptyLabel, out iRoomEmptyLabel)) { ht.Add("RoomEmptyLabel", iRoomEmptyLabel); }
            }
            return ht;
        }

        public bool SetRoomStateViewSetting(Hashtable ht)
        {
            bool flag = false;
            // Expects the file that GetRoomStateViewSetting creates, because XmlDocument.Load
            // throws if it does not exist.
            string fileName = AppDomain.CurrentDomain.BaseDirectory + @"\DATA\" + "RoomStateViewSetting.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlNode rootNode = doc.SelectSingleNode("/Body");

            // Returns false without saving when Body has no children; otherwise it saves even if
            // ht holds neither key.
            if (rootNode.HasChildNodes)
            {
                XmlNode node1 = rootNode.SelectSingleNode("/Body/RoomSort");
                if (ht.ContainsKey("RoomSort"))
                {
                    // Values are stored through ToString, so any type in the table is written as
                    // its text, and a key missing from ht keeps its existing text.
                    node1.InnerText = ht["RoomSort"].ToString();
                }
                XmlNode node2 = rootNode.SelectSingleNode("/Body/RoomEmptyLabel");
                if (ht.ContainsKey("RoomEmptyLabel"))
                {
                    node2.InnerText = ht["RoomEmptyLabel"].ToString();
                }
                doc.Save(fileName);
                flag = true;
            }
            return flag;
        }
    }
}
