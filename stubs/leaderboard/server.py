#!/usr/bin/env python3
"""Stand-in for the game's leaderboard server, which is not here: ranks the players of players.csv
beside it by score and answers the menu's leaderboard request, on 127.0.0.1 (port 8631 or the first
argument). The game's URL stays as it is: HTTP_PROXY points the game's requests here."""
import csv, json, os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

PLAYERS = os.path.join(os.path.dirname(os.path.abspath(__file__)), "players.csv")


class Leaderboard(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if not url.path.endswith("/leaderboard.php"):
            self.send_error(404)
            return
        email = parse_qs(url.query).get("email", [""])[0]
        with open(PLAYERS, newline="") as f:
            players = sorted(csv.DictReader(f), key=lambda p: -int(p["score"]))
        top = [{"name": p["name"], "email": p["email"], "score": int(p["score"])} for p in players[:10]]
        mine = [{"name": p["name"], "score": int(p["score"]), "rank": rank}
                for rank, p in enumerate(players, 1) if email and p["email"] == email]
        body = json.dumps({"status": True, "data": {"leaderboard": top, "my_score": mine}}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8631), Leaderboard).serve_forever()
