#!/usr/bin/env python3
"""Stand-in for the cloud server and the downloads host, for runs and tests on this machine.

Standard library only. Accounts, passwords and each account's scans come from data/accounts.json;
a scan's files sit in data/scans/<file name> and are zipped on request. Deletions and sign-outs
last while the server runs. Usage: python3 stubs/server.py [port]  (default 8765, on 127.0.0.1)

  POST   /api/login                     {"accountNo", "passWord"} -> {"token", "data": account}
  GET    /api/files                     the account's scans
  GET    /api/files/<uploadTimeStr>/download   the scan's zip, with Content-Length
  DELETE /api/files/<uploadTimeStr>     removes the scan from the account
  POST   /api/logoutAll                 every token of the account stops working
  GET    /images/downloaderBackground.png, /Messages/messages.txt   the downloads host

The /api calls but login need the header "token"; a wrong or missing one gets 401.
"""
import io
import json
import os
import secrets
import sys
import zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "data")
with open(os.path.join(DATA, "accounts.json"), encoding="utf-8") as f:
    ACCOUNTS = {a["accountNo"]: a for a in json.load(f)}
TOKENS = {}  # token -> accountNo


class Handler(BaseHTTPRequestHandler):
    def reply(self, status, body, content_type="application/json; charset=utf-8"):
        if not isinstance(body, bytes):
            body = json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def account(self):
        """The signed-in account of the request's token, or None after answering 401."""
        account_no = TOKENS.get(self.headers.get("token"))
        if account_no is None:
            self.reply(401, {"message": "Phiên đăng nhập không hợp lệ hoặc đã hết hạn"})
            return None
        return ACCOUNTS[account_no]

    def scan(self, account, upload_time):
        for scan in account["scans"]:
            if scan["uploadTimeStr"] == upload_time:
                return scan
        self.reply(404, {"message": "Không tìm thấy tệp"})
        return None

    def do_GET(self):
        path = unquote(self.path.split("?")[0])
        if path in ("/images/downloaderBackground.png", "/Messages/messages.txt"):
            with open(os.path.join(DATA, "downloads", path.lstrip("/")), "rb") as f:
                body = f.read()
            self.reply(200, body, "image/png" if path.endswith(".png") else "text/plain; charset=utf-8")
        elif path == "/api/files":
            account = self.account()
            if account:
                self.reply(200, account["scans"])
        elif path.startswith("/api/files/") and path.endswith("/download"):
            account = self.account()
            scan = account and self.scan(account, path[len("/api/files/"):-len("/download")])
            if scan:
                folder = os.path.join(DATA, "scans", os.path.splitext(scan["fileName"])[0])
                buffer = io.BytesIO()
                with zipfile.ZipFile(buffer, "w", zipfile.ZIP_DEFLATED) as archive:
                    for name in sorted(os.listdir(folder)):
                        archive.write(os.path.join(folder, name), name)
                self.reply(200, buffer.getvalue(), "application/zip")
        else:
            self.reply(404, {"message": "Không tìm thấy"})

    def do_POST(self):
        if self.path == "/api/login":
            length = int(self.headers.get("Content-Length") or 0)
            try:
                form = json.loads(self.rfile.read(length) or b"{}")
            except ValueError:
                form = {}
            account = ACCOUNTS.get(form.get("accountNo"))
            if account is None or account["passWord"] != form.get("passWord"):
                self.reply(401, {"message": "Sai tài khoản hoặc mật khẩu"})
                return
            token = secrets.token_hex(16)
            TOKENS[token] = account["accountNo"]
            self.reply(200, {"token": token, "data": account["data"]})
        elif self.path == "/api/logoutAll":
            account = self.account()
            if account:
                for token in [t for t, a in TOKENS.items() if a == account["accountNo"]]:
                    del TOKENS[token]
                self.reply(200, {"message": "OK"})
        else:
            self.reply(404, {"message": "Không tìm thấy"})

    def do_DELETE(self):
        path = unquote(self.path)
        account = self.account() if path.startswith("/api/files/") else None
        scan = account and self.scan(account, path[len("/api/files/"):])
        if scan:
            account["scans"].remove(scan)
            self.reply(200, {"message": "OK"})
        elif not path.startswith("/api/files/"):
            self.reply(404, {"message": "Không tìm thấy"})


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
