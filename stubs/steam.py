# Stand-in for the Steam Web API, which can't be reached from here: serves GetServerList and
# GetPlayerSummaries on 127.0.0.1:80 from the servers and players of stubs/steam.json.
import json
import os
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

data = json.load(open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "steam.json")))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        if url.path.startswith("/IGameServersService/GetServerList/"):
            parts = query.get("filter", [""])[0].split("\\")[1:]
            address = dict(zip(parts[::2], parts[1::2])).get("addr")
            response = {"servers": [data["servers"][address]] if address in data["servers"] else []}
        elif url.path.startswith("/ISteamUser/GetPlayerSummaries/"):
            ids = query.get("steamids", [""])[0].split(",")
            response = {"players": [dict(data["players"][i], steamid=i) for i in ids if i in data["players"]]}
        else:
            self.send_error(404)
            return
        body = json.dumps({"response": response}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", 80), Handler).serve_forever()
