/*
 * Handles the Index action by returning the view that MVC's naming convention resolves, without
 * passing a model.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace SteamStats.Controllers
{
    public class ISPHomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
