#!/usr/bin/env python3
"""Stand-in for the two web sites the plug-in reads: an HTTP proxy on 127.0.0.1 that serves, for a
request of http://HOST/PATH?QUERY, the file FOLDER/HOST/PATH (the query is ignored), else 404.
Usage: sites.py [PORT] [FOLDER]; FOLDER defaults to the folder of this file."""
import http.server, os, sys, urllib.parse

FOLDER = os.path.abspath(sys.argv[2] if len(sys.argv) > 2 else os.path.dirname(__file__))


class Proxy(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        file = os.path.normpath(os.path.join(FOLDER, url.hostname or "", urllib.parse.unquote(url.path).lstrip("/")))
        if not url.hostname or not file.startswith(FOLDER + os.sep) or not os.path.isfile(file):
            return self.send_error(404)
        data = open(file, "rb").read()
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    do_CONNECT = do_HEAD = do_POST = lambda self: self.send_error(404)
    log_message = lambda self, *args: None


if __name__ == "__main__":
    http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 18088), Proxy).serve_forever()
