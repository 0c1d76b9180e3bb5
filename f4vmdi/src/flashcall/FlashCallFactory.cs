/*
 * Parses a request string into an IFlashCall whose parameters keep the document order of the
 * elements under /invoke/arguments, each element turned into a .NET value by its name.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace f4vmdi.flashcall
{
    /// <summary>
    /// Reads the external-interface request the movie sends to its host,
    /// &lt;invoke name="..."&gt;&lt;arguments&gt;...&lt;/arguments&gt;&lt;/invoke&gt;, each argument being
    /// &lt;string&gt;, &lt;number&gt;, &lt;true/&gt;, &lt;false/&gt; or &lt;null/&gt;.
    /// </summary>
    public static class FlashCallFactory
    {
        public static IFlashCall Create(string request)
        {
            XmlDocument doc = new XmlDocument();
            // LoadXml throws XmlException on malformed text, so Create returns nothing for such a
            // request.
            doc.LoadXml(request);
            List<FlashCallParameter> parameters = new List<FlashCallParameter>();
            foreach (XmlElement argument in doc.SelectNodes("/invoke/arguments/*"))
            {
                parameters.Add(new FlashCallParameter(getValue(argument)));
            }
            return new FlashCall(parameters.ToArray());
        }

        private static object getValue(XmlElement argument)
        {
            switch (argument.Name)
            {
                case "string":
                    return argument.InnerText;
                case "number":
                    // Invariant culture keeps "3.5" parsing to 3.5 whatever the machine's locale;
                    // text that is not a number throws FormatException.
                    return double.Parse(argument.InnerText, CultureInfo.InvariantCulture);
                case "true":
                    return true;
                case "false":
                    return false;
                // Both null and any unrecognised element name yield null.
                default:
                    return null;
            }
        }
    }
}
