using System;
using System.Collections.Generic;
using System.Web;

namespace CommonLib
{
    /// <summary>
    /// Values kept for the current web request (HttpContext.Items), or for the current thread
    /// outside a request, so concurrent requests never share them.
    /// </summary>
    internal static class RequestState
    {
        [ThreadStatic]
        private static Dictionary<string, object> threadItems;

        public static object Get(string key)
        {
            HttpContext ctx = HttpContext.Current;
            if (ctx != null) return ctx.Items[key];
            object value = null;
            if (threadItems != null) threadItems.TryGetValue(key, out value);
            return value;
        }

        public static void Set(string key, object value)
        {
            HttpContext ctx = HttpContext.Current;
            if (ctx != null)
            {
                ctx.Items[key] = value;
                return;
            }
            if (threadItems == null) threadItems = new Dictionary<string, object>();
            threadItems[key] = value;
        }
    }
}
