/*
 * Looks up a user's Steam id in a MySQL table by user id. FindByIdAsync fills a DataTable through
 * a parameterized query and builds an ApplicationUser from the first row, or returns null when no
 * row matches.
 */
using MySql.Data.MySqlClient;
using SteamStats.Models;
using System.Data;
using System.Threading.Tasks;

namespace SteamStats.Models
{
    public class ApplicationUser
    {
        public string Id { get; set; }
        public string STEAMID { get; set; }
    }
}

namespace SteamStats
{
    public class ApplicationUserManager
    {
        public async Task<ApplicationUser> FindByIdAsync(string userId)
        {
            string sConnectionString = @"User Id=statsuser;password=YOUR_DB_PASSWORD;Host=db.example;Database=stats_db;Persist Security Info=True";
            DataTable dataTable = new DataTable();
            MySqlConnection con = new MySqlConnection(sConnectionString);
            MySqlDataAdapter sda = new MySqlDataAdapter(@"SELECT STEAMID FROM AspNetUsers WHERE Id = @Id", con);
            // Binding the id as a parameter keeps userId out of the SQL text.
            sda.SelectCommand.Parameters.AddWithValue("@Id", userId);
            // The adapter opens the closed connection for the fill and closes it again afterwards.
            await sda.FillAsync(dataTable);
            if (dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is read if several share the Id.
            return new ApplicationUser { Id = userId, STEAMID = (string)dataTable.Rows[0]["STEAMID"] };
        }
    }

    public class ApplicationSignInManager
    {
    }
}
