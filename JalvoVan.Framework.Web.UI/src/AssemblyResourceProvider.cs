using System;
using System.Collections;
using System.Web;
using System.Web.Caching;
using System.Web.Hosting;

namespace JalvoVan.Framework.Web.UI
{
    /// <summary>
    /// Serves the virtual files under ~/{prefix}/ from manifest resources of the assemblies in bin
    /// ("~/{prefix}/{assembly}.dll/{resource}", see AssemblyResourceVirtualFile); every other path
    /// is handed on to the provider registered before it.
    /// </summary>
    public class AssemblyResourceProvider : VirtualPathProvider
    {
        private readonly string prefix;

        public AssemblyResourceProvider(string prefix)
        {
            this.prefix = "~/" + prefix + "/";
        }

        private bool IsResourcePath(string virtualPath)
        {
            return VirtualPathUtility.ToAppRelative(virtualPath).StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }

        public override bool FileExists(string virtualPath)
        {
            return IsResourcePath(virtualPath) || Previous.FileExists(virtualPath);
        }

        public override VirtualFile GetFile(string virtualPath)
        {
            return IsResourcePath(virtualPath) ? new AssemblyResourceVirtualFile(virtualPath) : Previous.GetFile(virtualPath);
        }

        /// <summary>A resource changes only with its assembly, which restarts the application: no dependency.</summary>
        public override CacheDependency GetCacheDependency(string virtualPath, IEnumerable virtualPathDependencies, DateTime utcStart)
        {
            return IsResourcePath(virtualPath) ? null : Previous.GetCacheDependency(virtualPath, virtualPathDependencies, utcStart);
        }
    }
}
