/*
 * Reads and writes single XML nodes in a file chosen by XPath, loading the whole document on every
 * call. Failures come back as false or null rather than as exceptions.
 */
using System;
using System.Xml;

namespace CommonLib
{
    public class Xml
    {
        /// <summary>
        /// 根据xpath修改指定文件里的指定节点的value
        /// </summary>
        /// <param name="xmlPath">xml文件路径</param>
        /// <param name="xpath">xpath表达式</param>
        /// <param name="_value">新值</param>
        /// <returns></returns>
        public static bool SetValueByXpath(string xmlPath, string xpath, string _value)
        {
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(xmlPath);

                XmlNode node = xdoc.SelectSingleNode(xpath);//找到某个xml结点

                // An element gets InnerText, which replaces all its children with one text node.
                // Attributes and other node kinds get Value, since setting Value on an element
                // throws.
                if (XmlNodeType.Element == node.NodeType)
                {
                    node.InnerText = _value;
                }
                else
                {
                    node.Value = _value;
                }
                
                // The whole document is written back to the same path. A missing node, a load
                // failure or a save failure all return false.
                xdoc.Save(xmlPath);  
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 根据xpath直接返回一个值
        /// </summary>
        /// <param name="xmlPath">xml文件路径</param>
        /// <param name="xpath">xpath表达式</param>
        /// <returns></returns>
        public static string GetValueByXpath(string xmlPath, string xpath)
        {
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(xmlPath);

                XmlNode node = xdoc.SelectSingleNode(xpath);

                 return node.InnerText;
             }
             catch (System.Exception)
             {
                 return null;
             }
         }
    }
}
