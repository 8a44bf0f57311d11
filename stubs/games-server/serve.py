#!/usr/bin/env python3
# Stand-in for the games-list web server that More games downloads from: on 127.0.0.1 it answers a
# proxied GET with the file of this folder named by the URL's last segment, whatever the host.
# Usage: python3 serve.py [PORT], then point the game at it with http_proxy=http://127.0.0.1:PORT
import http.server
import os
import sys

FOLDER = os.path.dirname(os.path.abspath(__file__))


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        name = os.path.basename(self.path.split("?")[0])
        path = os.path.join(FOLDER, name)
        if name.endswith((".txt", ".png")) and os.path.isfile(path):
            with open(path, "rb") as f:
                data = f.read()
            self.send_response(200)
            self.send_header("Content-Length", str(len(data)))
            self.end_headers()
            self.wfile.write(data)
        else:
            self.send_error(404)


port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
