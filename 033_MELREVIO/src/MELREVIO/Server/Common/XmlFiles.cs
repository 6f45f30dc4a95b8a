/*
 * Loads an XML file at construction and answers XPath queries with the first matching node;
 * SaveNoteList instead edits a separate file on disk.
 */
using System.Xml;
using System.Xml.Serialization;

namespace MELREVIO.Server.Common
{
    public class XmlFiles : XmlDocument 
    {
        #region ----- 字段 -----
        private string _xmlFileName;
        #endregion

        #region ----- 属性 -----
        public string XmlFileName
        {
            get { return _xmlFileName; }
            set { _xmlFileName = value; }
        }
        #endregion

        #region ----- 构造函数 -----
        public XmlFiles(string xmlfile)
        {
            XmlFileName = xmlfile;
            // Set before Load so external DTDs and entities in the file are not resolved.
            XmlResolver = null;
            Load(xmlfile);
        }
        #endregion

        #region ----- 方法 -----
        public XmlNode FindNode(string xPath)
        {
            return this.SelectSingleNode(xPath);
        }

        public string GetNodeValue(string xPath)
        {
            XmlNode node = this.SelectSingleNode(xPath);
            // Expects xPath to match; with no match node is null and reading InnerText throws.
            return node.InnerText;
        }

        public XmlNodeList GetNodeList(string xPath) 
        {
            return this.SelectSingleNode(xPath).ChildNodes;
        }

        public void SaveNoteList(string path,string Nodes,string content) 
        {
            string userXmlFilePath = path;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(userXmlFilePath);

            // Clones the root's first child, e.g. <n><t>x</t></n> with Nodes "t" and content "y"
            // appends <n><t>y</t></n>.
            XmlNode xn = xmlDoc.DocumentElement.ChildNodes[0].CloneNode(true);
            xn[Nodes].InnerText = content;
            xmlDoc.DocumentElement.AppendChild(xn);
            xmlDoc.Save(userXmlFilePath);
        }

        #endregion
    }
}
