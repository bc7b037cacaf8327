using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace OROTA
{
    // Note: For instructions on enabling IIS6 or IIS7 classic mode, 
    // visit http://go.microsoft.com/?LinkId=9394801

    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            // Web API routes are added before MVC routes, so api/ URLs match the API route before
            // {controller}/{action}/{id}.
            WebApiConfig.Register(GlobalConfiguration.Configuration);
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);   
        }
    }
}
