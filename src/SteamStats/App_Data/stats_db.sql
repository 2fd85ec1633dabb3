CREATE DATABASE IF NOT EXISTS stats_db;
USE stats_db;
CREATE TABLE IF NOT EXISTS hlstats_Servers (serverId INT, name TEXT, address TEXT, port INT, publicaddress TEXT, game TEXT, kills INT, headshots INT, act_players INT, max_players INT, act_map TEXT, sortorder INT);
CREATE TABLE IF NOT EXISTS hlstats_players (playerId INT, lastName TEXT, lastAddress TEXT, kills INT, deaths INT, suicides INT, shots INT, hits INT, teamkills INT, headshots INT, kill_streak INT, death_streak INT, createdate INT, last_event INT);
CREATE TABLE IF NOT EXISTS hlstats_playeruniqueids (playerId INT, uniqueId TEXT);
CREATE TABLE IF NOT EXISTS AspNetUsers (Id TEXT, STEAMID TEXT);
CREATE USER IF NOT EXISTS statsuser IDENTIFIED BY 'YOUR_DB_PASSWORD';
GRANT SELECT ON stats_db.* TO statsuser;
