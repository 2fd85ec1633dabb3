CREATE DATABASE IF NOT EXISTS stats_db;
USE stats_db;
CREATE TABLE IF NOT EXISTS hlstats_Servers (serverId INT PRIMARY KEY, name VARCHAR(255), address VARCHAR(32), port INT, publicaddress VARCHAR(64), game VARCHAR(32), kills INT, headshots INT, act_players INT, max_players INT, act_map VARCHAR(64), sortorder INT);
CREATE TABLE IF NOT EXISTS hlstats_players (playerId INT PRIMARY KEY, lastName VARCHAR(64), lastAddress VARCHAR(32), kills INT, deaths INT, suicides INT, shots INT, hits INT, teamkills INT, headshots INT, kill_streak INT, death_streak INT, createdate INT, last_event INT);
CREATE TABLE IF NOT EXISTS hlstats_playeruniqueids (playerId INT, uniqueId VARCHAR(64));
CREATE TABLE IF NOT EXISTS AspNetUsers (Id VARCHAR(128) PRIMARY KEY, STEAMID VARCHAR(32));
CREATE USER IF NOT EXISTS 'statsuser'@'%' IDENTIFIED BY 'YOUR_DB_PASSWORD';
GRANT SELECT ON stats_db.* TO 'statsuser'@'%';
