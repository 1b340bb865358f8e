// Stand-in for the Ninject.Web package, which no registry serves here: injects the kernel's services into
// each Web Forms page before it runs.
using System.Web;
using System.Web.UI;
using Ninject.Web.Common;

namespace Ninject.Web
{
    public sealed class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.PreRequestHandlerExecute += (sender, e) =>
            {
                if (context.Context.Handler is Page page)
                    new Bootstrapper().Kernel.Inject(page);
            };
        }

        public void Dispose() { }
    }
}
