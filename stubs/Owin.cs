// Stand-in for OWIN, ASP.NET Identity and Steam sign-in: SteamSignInModule signs a request in as its "user" cookie's user id.
using System.Security.Principal;
using System.Web;
using Microsoft.Owin;

namespace Microsoft.Owin
{
    public interface IOwinContext { }

    class OwinContext : IOwinContext { }

    public class SteamSignInModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.AuthenticateRequest += (sender, e) =>
            {
                HttpCookie cookie = application.Request.Cookies["user"];
                if (cookie != null)
                {
                    application.Context.User = new GenericPrincipal(new GenericIdentity(cookie.Value), new string[0]);
                }
            };
        }

        public void Dispose() { }
    }
}

namespace System.Web
{
    public static class HttpContextBaseExtensions
    {
        public static IOwinContext GetOwinContext(this HttpContextBase context) => new OwinContext();
    }
}

namespace Microsoft.AspNet.Identity.Owin
{
    public static class OwinContextExtensions
    {
        /// <summary>
        /// Get and GetUserManager build a fresh T on each call, unlike ASP.NET Identity, which
        /// returns the instance registered for the request.
        /// </summary>
        public static T Get<T>(this IOwinContext context) where T : new() => new T();

        public static T GetUserManager<T>(this IOwinContext context) where T : new() => new T();
    }
}

namespace Microsoft.AspNet.Identity
{
    public static class IdentityExtensions
    {
        public static string GetUserId(this IIdentity identity) => identity.Name;
    }
}
