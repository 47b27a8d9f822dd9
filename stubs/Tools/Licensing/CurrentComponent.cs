// Plain stand-in for the suite's licensing client: it reports the component that the add-in
// registered at start-up (ConfigAppDomain.SetComponentName). It grants and checks nothing.
using Ac.Products;
using JalleZa.Utilities.AppDomainUtils;

namespace Ac.AppApi.License
{
    /// <summary>The component the add-in registered.</summary>
    public static class CurrentComponent
    {
        public static Component InstalledComponent => new Component { Title = ConfigAppDomain.GetComponentName() };
    }
}
