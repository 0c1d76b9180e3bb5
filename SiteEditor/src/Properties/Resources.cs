/*
 * Typed access to bitmaps in the assembly's embedded resource set: one shared ResourceManager is
 * created on first use, and each property looks up its image by name and casts it to Bitmap.
 */
namespace SiteEditor.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的字符串等（导航树的节点图标）。
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created lazily on first access and reused afterwards; the base name must match
                // the embedded resource name for any lookup to find something.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("SiteEditor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap course_learn
        {
            // GetObject returns null for an unknown name and the cast then yields null rather than
            // throwing, while a non-bitmap resource under this name would make the cast throw.
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("course_learn"))); }
        }

        internal static System.Drawing.Bitmap folder_home
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder_home"))); }
        }

        internal static System.Drawing.Bitmap house
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("house"))); }
        }

        internal static System.Drawing.Bitmap jiaoxuehudong
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("jiaoxuehudong"))); }
        }

        internal static System.Drawing.Bitmap sitemap
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sitemap"))); }
        }

        internal static System.Drawing.Bitmap vt_folder
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("vt_folder"))); }
        }

        internal static System.Drawing.Bitmap vt_folder_click
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("vt_folder_click"))); }
        }

        internal static System.Drawing.Bitmap vt_page
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("vt_page"))); }
        }
    }
}
