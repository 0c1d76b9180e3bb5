/*
 * Builds a request string from a function name and the arguments added so far. ToString can be
 * called at any time and reflects every addParameter call made before it, with each argument
 * rendering and escaping its own value.
 */
using System.Collections.Generic;
using System.Text;

namespace f4vmdi.callflash
{
    /// <summary>
    /// Builds the Flash external-interface request that calls a function of the movie:
    /// &lt;invoke name="mediaPath" returntype="xml"&gt;&lt;arguments&gt;&lt;string&gt;...&lt;/string&gt;&lt;/arguments&gt;&lt;/invoke&gt;
    /// </summary>
    public class MethodBuilder
    {
        private string functionName;
        private List<CallFlashParameter> parameters = new List<CallFlashParameter>();

        public MethodBuilder(string functionName)
        {
            this.functionName = functionName;
        }

        public void addParameter(CallFlashParameter parameter)
        {
            parameters.Add(parameter);
        }

        public override string ToString()
        {
            StringBuilder request = new StringBuilder("<invoke name=\"" + functionName + "\" returntype=\"xml\"><arguments>");
            // Arguments appear in the order addParameter received them; with none added, the
            // result still holds an empty arguments element.
            foreach (CallFlashParameter parameter in parameters)
            {
                request.Append(parameter.ToString());
            }
            return request.Append("</arguments></invoke>").ToString();
        }
    }
}
