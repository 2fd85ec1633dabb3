/*
 * Serves the site's home, about, contact and player stats pages. Stats looks up the signed-in
 * user's stored Steam ID and uses it twice. It fetches that player's profile JSON from the Steam
 * Web API and maps it with gotdata. It converts the ID with steam32id and uses the result to query
 * the MySQL stats tables in playerstat. Index loads four server results into ViewData.
 */
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using SteamStats.Models;
using SteamStats;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity.Validation;
using System.Net;
using System.Web;
using System.Web.Mvc;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;

namespace SteamStats.Controllers
{
    public class HomeController : Controller
    {

        private ApplicationSignInManager _signInManager;
        private ApplicationUserManager _userManager;

        /// <summary>
        /// Counts the rows in hlstats_Players whose game is csgo.
        /// </summary>
        string totalplayers = @"SELECT
				count(*)
			FROM
				hlstats_Players
			WHERE 
				game='csgo'";

        /// <summary>
        /// Builds addr from publicaddress when it is non-empty, otherwise from address and port
        /// joined by a colon.
        /// </summary>
        string livestats = @"SELECT
                serverId,
                name,
                IF(publicaddress != '',
                    publicaddress,
                    concat(address, ':', port)
                ) AS addr,
                kills,
                headshots,              
                act_players,                                
                max_players,
                act_map        
            FROM
                hlstats_Servers
            WHERE
                game='csgo'
            ORDER BY
                sortorder, name, serverId";
        public HomeController()
        {
        }
        /// <summary>
        /// The injected managers take precedence over the OWIN context lookups in the property
        /// getters below.
        /// </summary>
        public HomeController(ApplicationUserManager userManager, ApplicationSignInManager signInManager)
        {
            UserManager = userManager;
            SignInManager = signInManager;
        }
        public ApplicationSignInManager SignInManager
        {
            get
            {
                // With the parameterless constructor the field stays null, so the manager comes
                // from the current request's OWIN context on each access.
                return _signInManager ?? HttpContext.GetOwinContext().Get<ApplicationSignInManager>();
            }
            private set
            {
                _signInManager = value;
            }
        }

        public ApplicationUserManager UserManager
        {
            get
            {
                return _userManager ?? HttpContext.GetOwinContext().GetUserManager<ApplicationUserManager>();
            }
            private set
            {
                _userManager = value;
            }
        }
        public string returl { get; set; }
        /// <summary>
        /// Subtracts the constant, keeps the low bit as X and halves the rest. For example,
        /// 76561197960265733 gives 5, which is odd, so X=1 and (5-1)/2=2, giving "1:2". Non-numeric
        /// input throws a FormatException from Convert.ToInt64.
        /// </summary>
        public string steam32id(string id)
        {
            long X, S2ID;
            S2ID = (Convert.ToInt64(id) - 76561197960265728);

            if (S2ID % 2 == 1)
            {
                X = 1;
            }
            else
            {
                X = 0;
            }

            S2ID = (S2ID - X) / 2;
            string STEAM32ID = string.Format("{0}:{1}", X, S2ID);
            return STEAM32ID;
        }

        public string JSONtoSteam(string id)
        {
            // Downloads synchronously, so the request thread blocks until Steam answers.
            using (WebClient wc = new WebClient())
            {
                var st = string.Format("http://api.steampowered.com/ISteamUser/GetPlayerSummaries/v0002/?key=YOUR_STEAM_API_KEY&steamids={0}", id);
                var url = new Uri(st);
                var json = wc.DownloadString(url);
                return json;
            }
        }

        public async Task<DataTable> livestat2()
        {
            string sConnectionString = @"User Id=statsuser;password=YOUR_DB_PASSWORD;Host=db.example;Database=stats_db;Persist Security Info=True";
            DataTable dataTable = new DataTable();
            MySqlConnection con = new MySqlConnection(sConnectionString);
            MySqlDataAdapter sda = new MySqlDataAdapter(livestats, con);
            // Fill opens the closed connection itself and closes it again afterwards.
            await sda.FillAsync(dataTable);
            return dataTable;
        }

        public async Task<DataTable> livestat()
        {
            string sConnectionString = @"User Id=statsuser;password=YOUR_DB_PASSWORD;Host=db.example;Database=stats_db;Persist Security Info=True";
            DataTable dataTable = new DataTable();
            MySqlConnection con = new MySqlConnection(sConnectionString);
            MySqlDataAdapter sda = new MySqlDataAdapter(livestats, con);
            await sda.FillAsync(dataTable);
            return dataTable;
        }

        /// <summary>
        /// Takes the same long numeric ID as JSONtoSteam and converts it to the "X:Y" form stored
        /// in hlstats_playeruniqueids.
        /// </summary>
        public async Task<DataTable> playerstat(string idd)
        {
            string STEAM32 = steam32id(idd);
            string sConnectionString = @"User Id=statsuser;password=YOUR_DB_PASSWORD;Host=db.example;Database=stats_db;Persist Security Info=True";
            DataTable dataTable = new DataTable();
            MySqlConnection con = new MySqlConnection(sConnectionString);
            // When no uniqueId matches, the subquery yields NULL and the table comes back with no
            // rows. Accuracy is hits/shots*100, so 50 hits from 200 shots gives 25.
            MySqlDataAdapter sda = new MySqlDataAdapter(@"SELECT playerId as 'Tracker ID', lastName as 'Last User Name', lastAddress as 'Last IP Address', kills as 'Kills',deaths as 'Deaths',suicides as 'Suicides',
shots as 'Total Shots',hits as 'Total Hits',teamkills as 'TeamKills', headshots as 'HeadShots',kill_streak as 'Longest KillStreak',death_streak as 'Longest DeathStreak',DATE_FORMAT( FROM_UNIXTIME( createdate ),'%d-%m-%y %r' ) as 'First Seen On',DATE_FORMAT( FROM_UNIXTIME( last_event ),'%d-%m-%y %r' ) as 'Last Seen On', ((hits/ shots)*100) as 'Accuracy' FROM `hlstats_players` 
WHERE playerId = (SELECT playerId from hlstats_playeruniqueids where uniqueId= @uniqueId )", con);
            // The ID is bound as a parameter rather than spliced into the SQL text.
            sda.SelectCommand.Parameters.AddWithValue("@uniqueId", STEAM32);
            await sda.FillAsync(dataTable);
            return dataTable;
        }

        /// <summary>
        /// Reads only the first entry of response.players. An empty array or a missing lastlogoff
        /// throws instead of returning a partial Player.
        /// </summary>
        public Player gotdata(string jss)
        {
            JObject result = JObject.Parse(jss);
            Player play = new Player();
            var response = result["response"]["players"][0];
            // lastlogoff is seconds since the Unix epoch, so adding it to 1970-01-01 yields the
            // logoff time as given by Steam.
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            time = time.AddSeconds(((double)response["lastlogoff"]));
            play.lastlogoff = time;
            play.avatarfull = (string)response["avatarfull"];
            play.profileurl = (string)response["profileurl"];
            play.personaname = (string)response["personaname"];
            return play;
        }

        public ActionResult Index()
        {
            // Each server's result goes under its own ViewData key so the view can show them
            // separately.
            ViewData["livestat"] = new SteamStats.Models.JSONEND().JSONtoServer("203.0.113.10");
            ViewData["livestat1"] = new SteamStats.Models.JSONEND().JSONtoServer("203.0.113.11");
            ViewData["livestat2"] = new SteamStats.Models.JSONEND().JSONtoServer("203.0.113.12");
            ViewData["livestat3"] = new SteamStats.Models.JSONEND().JSONtoServer("203.0.113.13");
            return View();
        }

        public async Task<ActionResult> Stats()
        {
            // Needs a signed-in user whose record holds STEAMID, since both the API call and the
            // database query use it.
            var user = await UserManager.FindByIdAsync(User.Identity.GetUserId());
            var gstat = JSONtoSteam(user.STEAMID);
            ViewData["sapi"] = gotdata(gstat);
            ViewData["playerstat"] = await playerstat(user.STEAMID);
            return View();
        }

        public ActionResult About()
        {
            ViewBag.Message = "Your application description page.";
            return View();
        }

        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";
            return View();
        }
    }
}
