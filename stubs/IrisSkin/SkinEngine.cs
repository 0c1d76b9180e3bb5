// Stand-in for the skin engine Sunisoft.IrisSkin.SkinEngine, a renderer that can't be had here. It
// keeps the serial number and skin file it is given and changes nothing: forms keep their own look.
using System.ComponentModel;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
        public SkinEngine(Component owner)
        {
        }

        public string SerialNumber { get; set; }

        public string SkinFile { get; set; }
    }
}
