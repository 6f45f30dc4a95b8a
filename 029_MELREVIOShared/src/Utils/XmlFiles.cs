/*
 * Wraps XmlDocument to read and edit a small settings file whose root element is Body. The file
 * path given to the constructor is kept, and UpdateNode, RemoveNode and AddNode write the whole
 * document back to it after each change. CreateXml and SaveNoteList work on other files and leave
 * this instance unchanged.
 */
using System.Windows;
using System.Xml;

namespace MELREVIO.Shared.Utils {
    /// <summary>
    /// 操作XML文件类
    /// </summary>
    public class XmlFiles : System.Xml.XmlDocument {
        #region 公有属性
        /// <summary>
        /// 获取或设置XML文件名
        /// </summary>
        private string _xmlFileName;
        public string XmlFileName {
            get { return _xmlFileName; }
            set { _xmlFileName = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 重载构造函数
        /// </summary>
        public XmlFiles(string xmlfile) {
            // With no resolver, external DTDs and entities are not fetched while the file loads.
            this.XmlResolver = null;
            this.XmlFileName = xmlfile;
            // Loads at once, so a missing or malformed file makes the constructor throw.
            this.Load(xmlfile);
        }

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public XmlFiles() {
            // With this constructor XmlFileName stays null until it is set, and the saving methods
            // need a path.
            this.XmlResolver = null;
        }
        #endregion

        #region 基本方法
        /// <summary>
        /// 查找某个节点
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public XmlNode FindNode(string xPath) {
            return this.SelectSingleNode(xPath);
        }
        /// <summary>
        /// 读取XML文件的某个节点值
        /// </summary>
        /// <param name="xPath">XPath表达式</param>
        /// <returns>节点值</returns>
        public string GetNodeValue(string xPath) {
            // When the XPath matches nothing, SelectSingleNode returns null and this line throws.
            // FindNode is the one that returns null.
            return this.SelectSingleNode(xPath).InnerText;
        }
        /// <summary>
        /// 读取某个节点下的节点
        /// </summary>
        /// <param name="xPath">XPath表达式</param>
        /// <returns></returns>
        public XmlNodeList GetNodeList(string xPath) {
            return this.SelectSingleNode(xPath).ChildNodes;
        }
        /// <summary>
        /// 读取某个节点下的节点
        /// </summary>
        /// <param name="path">地址</param>
        /// <param name="Nodes">结点名</param>
        public void SaveNoteList(string path, string Nodes, string content) {
            string xml = path;

            //装载xml文件
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Uses a separate document, so the edit goes to the file at path, not to this
            // instance.
            doc.Load(xml);

            //获取Bookroom下的节点
            XmlNode Bookroom = doc.DocumentElement.ChildNodes[0].CloneNode(true);
            Bookroom[Nodes].InnerText = content;

            doc.DocumentElement.AppendChild(Bookroom);

            //读取完毕，重写XML文件
            doc.Save(xml);
        }
        /// <summary>
        /// 查询某节点是否存在
        /// </summary>
        /// <param name="nodeName">节点名</param>
        /// <returns>存在返回真，否则假</returns>
        public bool IsExist(string nodeName) {
            // Every child of Body is cast to XmlElement, so the names are compared only when Body
            // contains elements alone.
            XmlNodeList xnList = this.SelectSingleNode("Body").ChildNodes;

            bool isdo = false;

            foreach (XmlNode item in xnList) {
                XmlElement element = (XmlElement)item;
                if (element.Name == nodeName) {
                    isdo = true;
                    break;
                }
            }

            return isdo;
        }

        /// <summary>
        /// 修改XML节点内容（当节点不存在，被添加）
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="nodeText"></param>
        public void UpdateNode(string nodeName, string nodeText) {
            XmlNodeList xnList = this.SelectSingleNode("Body").ChildNodes;
            bool isNeedSave = false;
            // Only an existing child is changed. When no child has that name the document is left
            // as it is and nothing is written.
            foreach (XmlNode item in xnList) {
                XmlElement xe = (XmlElement)item;
                if (xe.Name == nodeName) {
                    xe.InnerText = nodeText;
                    isNeedSave = true;
                    break;
                }
            }

            if (isNeedSave) {
                this.Save(XmlFileName);
            }
        }

        /// <summary>
        /// 删除相应的XML结点
        /// </summary>
        /// <param name="xPath">XPath表达式</param>
        public void RemoveNode(string xPath) {
            // The XPath must select a direct child of Body. Otherwise RemoveChild throws and
            // nothing is saved.
            this.SelectSingleNode("Body").RemoveChild(this.SelectSingleNode(xPath));
            this.Save(XmlFileName);
        }
        /// <summary>
        /// 增加相应的XML结点
        /// </summary>
        /// <param name="nodename">节点名</param>
        /// <param name="nodevalue">节点值</param>
        public void AddNode(string nodename, string nodevalue) {
            XmlNode xn = this.SelectSingleNode("Body");
            // If a child with this name already exists, the method returns without changing or
            // saving anything, so names under Body stay unique.
            foreach (XmlNode item in xn.ChildNodes) {
                XmlElement xe = (XmlElement)item;
                if (xe.Name == nodename) {
                    return;
                }
            }
            XmlElement node = CreateElement(nodename);
            node.InnerText = nodevalue;
            xn.AppendChild(node);
            this.Save(XmlFileName);
        }
        #endregion
        /// <summary>
        /// 创建xml 文件
        /// </summary>
        /// <param name="path"></param>
        public void CreateXml(string path) {

            // Writes a new file containing an XML declaration and an empty Body root, the layout
            // the other methods expect. This instance is not loaded or changed.
            XmlDocument xmlDoc = new XmlDocument();

            XmlDeclaration xmlDec = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.AppendChild(xmlDec);

            XmlElement body = xmlDoc.CreateElement("Body");
            xmlDoc.AppendChild(body);

            xmlDoc.Save(path);
        }
    }
}
