using System;
using System.Xml;

namespace BLL
{
    /// <summary>
    /// 课件包（imsmanifest.xml）操作
    /// </summary>
    public class CoursePackage
    {
        /// <summary>
        /// 解析imsmanifest.xml文件中的命名空间和架构规范的定义
        /// </summary>
        /// <param name="xd">imsmanifest.xml转化的XmlDocument文档</param>
        /// <returns>解析后imsmanifest.xml的命名空间列表</returns>
        public XmlNamespaceManager parseImsmanifestXMLNamespace(XmlDocument xd)
        {
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(xd.NameTable);
            // The manifest root must carry an identifier attribute, or this throws.
            string identifier = xd.DocumentElement.Attributes["identifier"].Value;
            // "ns" is bound to the manifest's own namespace, so the queries work before
            // Constant.iCurSCORMVer is set from the opened file; the rest follow iCurSCORMVer.
            string[] ns = Constant.iCurSCORMVer == (int)Constant.enumSCORMVer.scorm12 ? Constant.Xmlns12 : Constant.Xmlns2004;
            string rootNamespace = xd.DocumentElement.NamespaceURI == "" ? ns[0] : xd.DocumentElement.NamespaceURI;
            nsMgr.AddNamespace("ns", rootNamespace);
            nsMgr.AddNamespace(String.Empty, rootNamespace);
            nsMgr.AddNamespace("xmlns:imsmd", ns[1]);
            nsMgr.AddNamespace("xmlns:xsi", ns[2]);
            nsMgr.AddNamespace("xmlns:adlcp", ns[3]);
            if (Constant.iCurSCORMVer != (int)Constant.enumSCORMVer.scorm12)
            {
                nsMgr.AddNamespace("xmlns:imsss", ns[4]);
                nsMgr.AddNamespace("xmlns:adlseq", ns[5]);
                nsMgr.AddNamespace("xmlns:adlnav", ns[6]);
            }
            nsMgr.AddNamespace("identifier", identifier);
            nsMgr.AddNamespace("xsi:schemaLocation", Constant.iCurSCORMVer == (int)Constant.enumSCORMVer.scorm12 ? ns[5] : ns[8]);
            return nsMgr;
        }

        /// <summary>
        /// 组织节点按目录树重建后，保留原节点中目录树不保存的属性和子节点
        /// </summary>
        /// <param name="oldOrganization">清空前复制的organization节点</param>
        /// <param name="organization">按目录树重建的organization节点</param>
        public void keepItemExtras(XmlNode oldOrganization, XmlNode organization)
        {
            // Matched by identifier; the title, the items and identifierref come from the tree,
            // and an item deleted from the tree takes nothing.
            foreach (XmlElement oldItem in oldOrganization.SelectNodes("descendant-or-self::*[@identifier]"))
            {
                XmlElement item = (XmlElement)organization.SelectSingleNode("descendant-or-self::*[@identifier=\"" + oldItem.GetAttribute("identifier") + "\"]");
                if (item == null) continue;
                foreach (XmlAttribute attr in oldItem.Attributes)
                    if (!item.HasAttribute(attr.Name) && attr.Name != "identifierref")
                        item.Attributes.Append((XmlAttribute)attr.Clone());
                // Metadata and sequencing follow the sub-items, as the schemas order them.
                foreach (XmlNode child in oldItem.ChildNodes)
                    if (child.NodeType == XmlNodeType.Element && child.LocalName != "title" && child.LocalName != "item")
                        item.AppendChild(child.Clone());
            }
        }
    }
}
