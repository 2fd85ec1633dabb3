/*
 * Carries one Steam player's display name, profile link, full avatar and last logoff time.
 */
using System;

namespace SteamStats.Models
{
    public class Player
    {
        public DateTime lastlogoff { get; set; }
        public string avatarfull { get; set; }
        public string profileurl { get; set; }
        public string personaname { get; set; }
    }
}
