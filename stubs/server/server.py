#!/usr/bin/env python3
"""Stand-in for the monitoring service, its sign-in service and the download host (not the real
services). One HTTPS server on 127.0.0.1:443; the Host header says which service is asked.
Standard library only. Tokens live in memory; the monitors are read from monitors.json at every
request, so editing that file changes the next answer.

    server.py CERT KEY [PORT]
"""
import json
import os
import secrets
import ssl
import sys
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
codes = {}    # device code -> {"user_code", "approved"}
grants = {}   # (refresh_token, client_id, client_secret) -> True
tokens = {}   # access token -> expiry time


def load(name):
    with open(os.path.join(HERE, name)) as f:
        return json.load(f)


def version(text):
    return tuple(int(p) if p.isdigit() else 0 for p in text.split("."))


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body, kind="application/json"):
        data = body if isinstance(body, bytes) else (json.dumps(body) if kind == "application/json" else body).encode()
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def route(self, method):
        url = urlsplit(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length).decode() if length else ""
        host = (self.headers.get("Host") or "").split(":")[0]
        parts = url.path.strip("/").split("/")
        if host.startswith("accounts."):
            return self.accounts(method, parts, query, body)
        if host.startswith("downloads."):
            if method == "GET" and url.path == "/deskapp/CaldeNex.msi":
                return self.answer(200, ("placeholder package, version %s\n" % load("data.json")["latestVersion"]).encode(), "application/octet-stream")
            return self.answer(404, {"message": "not found"})
        return self.service(method, url.path, query, body)

    def service(self, method, path, query, body):
        data = load("data.json")
        if method == "GET" and path == "/":
            return self.answer(200, "ok", "text/plain")
        if method == "GET" and path == "/app/CheckWidgetCompatibility":
            mine, latest = version(query.get("v", "")), version(data["latestVersion"])
            code = "1001" if mine < latest else "1000" if mine > latest else "0"
            return self.answer(200, {"eC": code, "vN": data["latestVersion"]})
        if method == "POST" and path == "/androidModule.do":
            form = {k: v[0] for k, v in parse_qs(body).items()}
            if form.get("execute") != "userAuthentication":
                return self.answer(400, {"status": "failure"})
            known = form.get("apikey") in data["apiKeys"]
            return self.answer(200, {"apiValidation": "true", "status": "success" if known else "failure"})
        if method == "GET" and path == "/api/current_status":
            token = (self.headers.get("Authorization") or "").partition(" ")[2]
            if tokens.get(token, 0) <= time.time():
                return self.answer(401, {"error": {"code": 401, "message": "Invalid OAuth token"}})
            return self.answer(200, load("monitors.json"))
        return self.answer(404, {"message": "not found"})

    def accounts(self, method, parts, query, body):
        if method == "POST" and parts[:3] == ["oauthapp", "v1", "verify"] and len(parts) == 5 and parts[4] == "init":
            device, user = secrets.token_hex(16), "%06d" % secrets.randbelow(1000000)
            codes[device] = {"user_code": user, "approved": False}
            address = "https://%s/installoauthapp/v1/userverify/%s" % (self.headers.get("Host"), parts[3])
            return self.answer(200, {"status_code": 200, "resource_name": "init", "message": "success", "init": [{
                "user_code": user, "device_code": device, "interval": 10, "expires_in": 600,
                "verification_url": address, "verification_uri_complete": address + "?code=" + user, "href": address}]})
        if method == "GET" and parts[:3] == ["installoauthapp", "v1", "userverify"]:
            for entry in codes.values():
                if entry["user_code"] == query.get("code"):
                    entry["approved"] = True
                    return self.answer(200, "Code %s approved. You can go back to the application.\n" % entry["user_code"], "text/plain")
            return self.answer(404, "Unknown code\n", "text/plain")
        if method == "POST" and parts[:3] == ["oauthapp", "v1", "verify"] and len(parts) == 5 and parts[4] == "poll":
            try:
                device = json.loads(body)["poll"]["code"]
            except (ValueError, KeyError, TypeError):
                return self.answer(400, {"status_code": 400, "message": "bad request"})
            entry = codes.get(device)
            if entry is None or not entry["approved"]:
                return self.answer(400, {"status_code": 400, "message": "authorization_pending"})
            del codes[device]
            grant = (secrets.token_hex(20), secrets.token_hex(8), secrets.token_hex(16))
            grants[grant] = True
            return self.answer(200, {"status_code": 200, "resource_name": "poll", "message": "success", "poll": {
                "refresh_token": grant[0], "client_id": grant[1], "client_secret": grant[2],
                "ZID": secrets.token_hex(6), "token_type": "Bearer", "href": ""}})
        if method == "POST" and parts == ["oauth", "v2", "token"]:
            grant = (query.get("refresh_token"), query.get("client_id"), query.get("client_secret"))
            if query.get("grant_type") != "refresh_token" or grant not in grants:
                return self.answer(400, {"error": "invalid_code"})
            token, lifetime = secrets.token_hex(20), load("data.json")["tokenLifetime"]
            tokens[token] = time.time() + lifetime
            return self.answer(200, {"access_token": token, "expires_in": lifetime,
                                     "api_domain": "https://" + self.headers.get("Host"), "token_type": "Bearer"})
        return self.answer(404, {"message": "not found"})

    def do_GET(self):
        self.route("GET")

    def do_POST(self):
        self.route("POST")


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[3]) if len(sys.argv) > 3 else 443), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(sys.argv[1], sys.argv[2])
    server.socket = context.wrap_socket(server.socket, server_side=True)
    server.serve_forever()
