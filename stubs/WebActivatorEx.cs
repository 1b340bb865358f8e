// Stand-in for the WebActivatorEx package, which no registry serves here: runs the start methods that the
// site's assembly names before the application starts, and its shutdown methods when the application ends.
using System;
using System.Linq;
using System.Reflection;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.PreApplicationStartMethodAttribute), "Run")]
namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : Attribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            Method = type.GetMethod(methodName);
        }

        public MethodInfo Method { get; }

        public static void Run()
        {
            var attributes = typeof(PreApplicationStartMethodAttribute).Assembly.GetCustomAttributes<PreApplicationStartMethodAttribute>();
            foreach (var start in attributes.Where(a => !(a is ApplicationShutdownMethodAttribute)))
                start.Method.Invoke(null, null);
            AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
            {
                foreach (var stop in attributes.OfType<ApplicationShutdownMethodAttribute>())
                    stop.Method.Invoke(null, null);
            };
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ApplicationShutdownMethodAttribute : PreApplicationStartMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }
}
