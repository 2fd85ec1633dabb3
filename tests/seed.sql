USE stats_db;
DELETE FROM hlstats_Servers; DELETE FROM hlstats_players; DELETE FROM hlstats_playeruniqueids; DELETE FROM AspNetUsers;
INSERT INTO hlstats_Servers (serverId, name, address, port, publicaddress, game, sortorder) VALUES
  (1, 'CSGO Public', '203.0.113.10', 27015, 'play.example:27015', 'csgo', 1),
  (2, 'CSGO Private', '203.0.113.11', 27016, '', 'csgo', 2),
  (3, 'TF2', '203.0.113.12', 27015, '', 'tf', 3);
INSERT INTO hlstats_players (playerId, lastName, kills, deaths, shots, hits) VALUES (7, 'GabeLastName', 50, 20, 120, 30);
INSERT INTO hlstats_playeruniqueids VALUES (7, '0:11101');
INSERT INTO AspNetUsers VALUES ('gabe', '76561197960287930');
