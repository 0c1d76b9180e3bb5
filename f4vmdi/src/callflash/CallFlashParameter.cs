using System.Security;

namespace f4vmdi.callflash
{
    /// <summary>
    /// One argument of a call to the movie: an element named by its type ("string") holding the
    /// value as XML text.
    /// </summary>
    public class CallFlashParameter
    {
        private string type;
        private string value;

        public CallFlashParameter(string type, string value)
        {
            this.type = type;
            this.value = value;
        }

        public override string ToString()
        {
            return "<" + type + ">" + SecurityElement.Escape(value) + "</" + type + ">";
        }
    }
}
