using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;

namespace JalvoVan.Framework.Web.UI
{
    /// <summary>
    /// Virtual file whose content is a manifest resource read from an assembly in the bin folder,
    /// named by path segments.
    /// </summary>
    class AssemblyResourceVirtualFile : VirtualFile
    {
        private string path;

        public AssemblyResourceVirtualFile(string virtualPath) : base(virtualPath)
        {
            //removes the base path of the URL
            path = VirtualPathUtility.ToAppRelative(virtualPath);
        }

        public override Stream Open()
        {
            //remove the app base path from the path
            //this gives us the ~/AssemblyResourceLoader.axd <ASSEMBLY STRING> <RESOURCE PATH>
            string[] parts = path.Split('/');

            //parts[2] should contain the assembly name
            string assemblyName = parts[2];
            //parts[3] should contain the manifest resource name
            string resourceName = parts[3];

            string binDirectory = Path.GetFullPath(HttpRuntime.BinDirectory);
            // The trailing separator stops a sibling folder whose name starts with the bin name
            // from passing the prefix check below.
            if (!binDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                binDirectory += Path.DirectorySeparatorChar;

            // The full path resolves any ".." segments, so the check below rejects a file outside
            // bin.
            assemblyName = Path.GetFullPath(Path.Combine(binDirectory, assemblyName));
            if (!assemblyName.StartsWith(binDirectory, StringComparison.OrdinalIgnoreCase))
                throw new Exception("Failed to load " + parts[2]);

            Assembly theAssembly = Assembly.LoadFile(assemblyName);

            if (theAssembly == null)
                throw new Exception("Failed to load " + assemblyName);

            // Returns null when no resource has that name; the caller receives the open stream.
            Stream resource = theAssembly.GetManifestResourceStream(resourceName);

            if (resource == null)
                throw new Exception("Failed to load " + resourceName);

            return resource;
        }
    }
}
