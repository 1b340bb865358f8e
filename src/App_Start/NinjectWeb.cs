/*
 * Registers Ninject's HTTP module with ASP.NET before the application starts, through the
 * WebActivatorEx pre-start hook on Start.
 */
using Microsoft.Web.Infrastructure.DynamicModuleHelper;
using Ninject.Web;
using evvotor.App_Start;

[assembly: WebActivatorEx.PreApplicationStartMethod(typeof(NinjectWeb), "Start")]
namespace evvotor.App_Start
{
	public static class NinjectWeb
	{
		public static void Start()
		{
			DynamicModuleUtility.RegisterModule(typeof (NinjectHttpModule));
		}

	}
}
