/*
 * Registers one Web API route, api/{controller}/{id}, with id optional. Each action is chosen by
 * its HTTP verb and method-name prefix.
 */
using System.Web.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;

namespace OROTA
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Rutas de API web

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
