// Stand-in for the embedded resources of System.Data.Entity (EF4) that Mono's build of it lacks:
// the CSDL/SSDL/MSL and provider-manifest schemas any model load reads. A request for one of them
// is handed on to EntityFramework.dll of the EntityFramework 6.4.4 package, which holds them under
// the same names.
using System;
using System.Reflection;

namespace EntityFrameworkResources
{
    public static class ResourceShim
    {
        private static readonly Assembly Source = typeof(System.Data.Entity.DbContext).Assembly;
        private static bool registered;

        /// <summary>Call once at start, before any model is loaded.</summary>
        public static void Register()
        {
            lock (Source)
            {
                if (registered) return;
                AppDomain.CurrentDomain.ResourceResolve += Resolve;
                registered = true;
            }
        }

        private static Assembly Resolve(object sender, ResolveEventArgs args)
        {
            return args.Name.StartsWith("System.Data.Resources.", StringComparison.Ordinal)
                && Source.GetManifestResourceInfo(args.Name) != null ? Source : null;
        }
    }
}
