#!/usr/bin/env python3
# Stand-in for the My Robots web service that FormMyRobots posts the robot's status to: listens on
# 127.0.0.1 (port 8093, or the first argument), prints every request it receives with its fields,
# and answers 200. Start it with: python3 stubs/MyRobotsService/service.py [port]
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit


class Handler(BaseHTTPRequestHandler):
    def answer(self, body):
        fields = parse_qs(urlsplit(self.path).query)
        fields.update(parse_qs(body))
        print(self.command, self.path, {k: v[0] for k, v in fields.items()}, flush=True)
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.end_headers()
        self.wfile.write(b"OK")

    def do_GET(self):
        self.answer("")

    def do_POST(self):
        self.answer(self.rfile.read(int(self.headers.get("Content-Length", 0))).decode())

    def log_message(self, *args):
        pass


HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8093), Handler).serve_forever()
