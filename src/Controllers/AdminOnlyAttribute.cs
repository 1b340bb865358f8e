using System.Web.Mvc;

namespace evvotor.Controllers
{
    // Sends anyone who isn't signed in as an admin to the login page.
    public class AdminOnlyAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (!"Admin".Equals(filterContext.HttpContext.Session["user"]))
                filterContext.Result = new RedirectResult("/Home/Login");
        }
    }
}
