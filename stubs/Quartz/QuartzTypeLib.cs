// Stand-in for QuartzTypeLib, the interop of DirectShow (Windows' media renderer, which can't be had
// here). It holds no filters, so it renders no file: RenderFile refuses every one, and a video's size
// can't be read from it (callers then keep their own sizes).
using System;

namespace QuartzTypeLib
{
    public interface FilgraphManager
    {
        void RenderFile(string strFilename);
    }

    public interface IBasicVideo
    {
        int SourceWidth { get; }
        int SourceHeight { get; }
    }

    public class FilgraphManagerClass : FilgraphManager, IBasicVideo
    {
        public void RenderFile(string strFilename)
        {
            throw new NotSupportedException("DirectShow is not available: " + strFilename + " can't be rendered.");
        }

        public int SourceWidth
        {
            get { throw new InvalidOperationException("No video has been rendered."); }
        }

        public int SourceHeight
        {
            get { throw new InvalidOperationException("No video has been rendered."); }
        }
    }
}
