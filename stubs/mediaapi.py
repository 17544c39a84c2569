#!/usr/bin/env python3
"""Stand-in for the media provider's API on 127.0.0.1: GET /mediaapi/geturl.php answers the address
of a source's clip, built from media_source, media_item and media_extension, and an empty body when
user_key or private_key is empty. Usage: mediaapi.py PORT"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path != "/mediaapi/geturl.php":
            self.send_error(404)
            return
        query = {name: values[0] for name, values in parse_qs(url.query).items()}
        body = ""
        if query.get("user_key") and query.get("private_key"):
            body = "http://127.0.0.1:%d/media/%s/%s.%s" % (self.server.server_port, query["media_source"], query["media_item"], query["media_extension"])
        data = body.encode()
        self.send_response(200)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
