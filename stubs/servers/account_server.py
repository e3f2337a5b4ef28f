#!/usr/bin/env python3
"""Stand-in for the program's sign-in service (login, register, logout, VIP query), which cannot
be had. It keeps the accounts registered with it (in memory, or in the JSON file --data names)
and answers every VIP query as not paid.

    python3 stubs/servers/account_server.py --port 8767 [--data accounts.json]

POST JSON to /register or /login {"account":..., "password":...}, to /logout or /vip
{"token":...}. Every answer is JSON {"success": true|false, "message": ...}; /login adds
"token", /vip adds "vip": false. Listens on 127.0.0.1 only; port 0 takes a free port. The first
line printed is "listening on http://127.0.0.1:PORT".
"""
import argparse
import hashlib
import json
import os
import secrets
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

lock = threading.Lock()
accounts = {}   # account -> hash of account and password
sessions = {}   # token -> account
data_file = None


def digest(account, password):
    return hashlib.sha256((account + "\0" + password).encode("utf-8")).hexdigest()


def register(req):
    account, password = str(req.get("account") or "").strip(), str(req.get("password") or "")
    if not account or not password:
        return {"success": False, "message": "账户和密码不能为空"}
    if account in accounts:
        return {"success": False, "message": "账户已存在"}
    accounts[account] = digest(account, password)
    if data_file:
        with open(data_file, "w", encoding="utf-8") as f:
            json.dump(accounts, f)
    return {"success": True, "message": "注册成功"}


def login(req):
    account = str(req.get("account") or "").strip()
    if accounts.get(account) != digest(account, str(req.get("password") or "")):
        return {"success": False, "message": "账户或密码错误"}
    token = secrets.token_hex(16)
    sessions[token] = account
    return {"success": True, "message": "登录成功", "token": token}


def logout(req):
    sessions.pop(str(req.get("token")), None)
    return {"success": True, "message": "已登出"}


def vip(req):
    if str(req.get("token")) not in sessions:
        return {"success": False, "message": "请先登录"}
    return {"success": True, "vip": False, "message": "未开通VIP"}


ROUTES = {"/register": register, "/login": login, "/logout": logout, "/vip": vip}


class Handler(BaseHTTPRequestHandler):
    # HTTP/1.1: keeps connections open and answers "Expect: 100-continue", as .NET clients ask.
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        route = ROUTES.get(self.path.split("?")[0].rstrip("/"))
        try:
            req = json.loads(self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8"))
        except ValueError:
            req = None
        if route is None or not isinstance(req, dict):
            status, body = 400, {"success": False, "message": "bad request"}
        else:
            with lock:
                status, body = 200, route(req)
        data = json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    global data_file
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8767)
    parser.add_argument("--data")
    args = parser.parse_args()
    data_file = args.data
    if data_file and os.path.exists(data_file):
        with open(data_file, encoding="utf-8") as f:
            accounts.update(json.load(f))
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("listening on http://127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
