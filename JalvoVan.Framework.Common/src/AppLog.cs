using System;
using System.Diagnostics;

namespace JalvoVan.Framework.Common
{
    /// <summary>
    /// The portal's error log: entries go to the trace listeners that web.config names.
    /// </summary>
    public static class AppLog
    {
        public static void LogError(Exception ex, string login)
        {
            Trace.TraceError("{0} [{1}] {2}", DateTime.Now.ToString("s"), login, ex);
        }
    }
}
