// Before the application starts: serve the resources Mono's System.Data.Entity lacks
// (stand-in in stubs/EntityFrameworkResources), so IxnoLorEntities and ProfileManagerEntities load.
using System.Web;

[assembly: PreApplicationStartMethod(typeof(EntityFrameworkResources.ResourceShim), "Register")]
