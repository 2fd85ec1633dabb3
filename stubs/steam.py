# Stand-in for the Steam Web API: GetServerList and GetPlayerSummaries on 127.0.0.1:80, from stubs/steam.json.
import json
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

data = json.load(open("stubs/steam.json"))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        if url.path.startswith("/IGameServersService/GetServerList/"):
            parts = query["filter"][0].split("\\")[1:]
            address = dict(zip(parts[::2], parts[1::2])).get("addr")
            response = {"servers": [data["servers"][address]]} if address in data["servers"] else {}
        else:
            ids = query["steamids"][0].split(",")
            response = {"players": [dict(data["players"][i], steamid=i) for i in ids if i in data["players"]]}
        self.send_response(200)
        self.end_headers()
        self.wfile.write(json.dumps({"response": response}).encode())


HTTPServer(("127.0.0.1", 80), Handler).serve_forever()
