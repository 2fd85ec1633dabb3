// Stand-in for OWIN and ASP.NET Identity, which no registry serves here: only the members SteamStats calls.
// Signing in with Steam is not rebuilt: SteamSignInModule signs a request in as the user whose id its "user" cookie holds.
using System.Security.Principal;
using System.Web;
using Microsoft.Owin;

namespace Microsoft.Owin
{
    public interface IOwinContext
    {
    }

    class OwinContext : IOwinContext
    {
    }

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

        public void Dispose()
        {
        }
    }
}

namespace System.Web
{
    public static class HttpContextBaseExtensions
    {
        public static IOwinContext GetOwinContext(this HttpContextBase context)
        {
            return new OwinContext();
        }
    }
}

namespace Microsoft.AspNet.Identity.Owin
{
    public static class OwinContextExtensions
    {
        public static T Get<T>(this IOwinContext context) where T : new()
        {
            return new T();
        }

        public static T GetUserManager<T>(this IOwinContext context) where T : new()
        {
            return new T();
        }
    }
}

namespace Microsoft.AspNet.Identity
{
    public static class IdentityExtensions
    {
        public static string GetUserId(this IIdentity identity)
        {
            return identity.Name;
        }
    }
}
