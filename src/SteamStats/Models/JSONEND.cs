/*
 * Asks the Steam Web API's game server list for servers at one address and returns the first
 * server's JSON object, or null when none is listed.
 */
using System;
using System.Net;
using Newtonsoft.Json.Linq;

namespace SteamStats.Models
{
    public class JSONEND
    {
        public JToken JSONtoServer(string ip)
        {
            using (WebClient wc = new WebClient())
            {
                var st = string.Format(@"http://api.steampowered.com/IGameServersService/GetServerList/v1/?key=YOUR_STEAM_API_KEY&filter=\addr\{0}", ip);
                var url = new Uri(st);
                var json = wc.DownloadString(url);
                return JObject.Parse(json)["response"]["servers"]?.First;
            }
        }
    }
}
