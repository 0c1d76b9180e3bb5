// Stand-in for the Flash player control AxShockwaveFlashObjects.AxShockwaveFlash, a renderer that can't
// be had here (and an AxHost throws under Mono, so it is a plain Control). It runs no movie: it keeps the
// movie it is given and the calls made to it, and only a caller raises FlashCall in the movie's place.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public delegate void _IShockwaveFlashEvents_FlashCallEventHandler(object sender, _IShockwaveFlashEvents_FlashCallEvent e);

    /// <summary>
    /// A call the movie makes to its host: the external-interface request it sends.
    /// </summary>
    public class _IShockwaveFlashEvents_FlashCallEvent
    {
        public string request;

        public _IShockwaveFlashEvents_FlashCallEvent(string request)
        {
            this.request = request;
        }
    }

    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        public readonly List<string> Calls = new List<string>();

        public event _IShockwaveFlashEvents_FlashCallEventHandler FlashCall;

        /// <summary>
        /// The movie loaded last (its url).
        /// </summary>
        public string Movie { get; private set; }

        public AxHost.State OcxState { get; set; }

        public void LoadMovie(int layer, string url)
        {
            Movie = url;
        }

        /// <summary>
        /// Keeps the request; no movie answers it.
        /// </summary>
        public string CallFunction(string request)
        {
            Calls.Add(request);
            return null;
        }

        /// <summary>
        /// Raises FlashCall, as the movie does when it calls its host.
        /// </summary>
        public void RaiseFlashCall(string request)
        {
            if (FlashCall != null)
            {
                FlashCall(this, new _IShockwaveFlashEvents_FlashCallEvent(request));
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
