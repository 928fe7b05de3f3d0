#!/usr/bin/env python3
"""Stand-in for the game's web services (profile lookup, session profile, skin download), for tests
and tries on this machine. Start: python3 stubs/game_services.py PORT SKINS_DIR
A player is known when NAME.png is in SKINS_DIR, in any letter case; replies give the file's spelling."""
import base64, hashlib, json, os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

port, folder = int(sys.argv[1]), sys.argv[2]


def uuid(name):
    return hashlib.md5(name.lower().encode()).hexdigest()


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        key = self.path.rstrip("/").split("/")[-1]
        files = {f[:-4]: os.path.join(folder, f) for f in os.listdir(folder) if f.lower().endswith(".png")}
        by_name = {n.lower(): n for n in files}
        by_id = {uuid(n): n for n in files}
        if self.path.startswith("/users/profiles/minecraft/") and key.lower() in by_name:
            name = by_name[key.lower()]
            return self.reply(200, json.dumps({"id": uuid(name), "name": name}).encode())
        if self.path.startswith("/session/minecraft/profile/") and key in by_id:
            name = by_id[key]
            value = {"timestamp": int(os.path.getmtime(files[name]) * 1000), "profileId": key, "profileName": name,
                     "textures": {"SKIN": {"url": "http://%s/skins/%s" % (self.headers["Host"], key)}}}
            textures = {"name": "textures", "value": base64.b64encode(json.dumps(value).encode()).decode()}
            return self.reply(200, json.dumps({"id": key, "name": name, "properties": [textures]}).encode())
        if self.path.startswith("/skins/") and key in by_id:
            with open(files[by_id[key]], "rb") as f:
                return self.reply(200, f.read(), "image/png")
        error = {"error": "NotFoundException", "errorMessage": "Couldn't find any profile with name or id " + key}
        self.reply(404, json.dumps(error).encode())

    def reply(self, status, body, kind="application/json"):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
