#!/usr/bin/env python3
# Stand-in for the image hosts, which can't be reached here: an HTTP proxy on 127.0.0.1:PORT that
# stores an uploaded file, answers a link in the hoster's pattern and serves the file there.
import hashlib, re, sys, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

FILE_FIELDS = {"http://www.directupload.net/index.php?mode=upload": "bilddatei",
               "http://www.imageshack.us/index.php": "fileupload"}
stored = {}


def posted_file(body, content_type, field):
    boundary = content_type.split("boundary=")[1].encode()
    for part in body.split(b"--" + boundary):
        head, _, data = part.partition(b"\r\n\r\n")
        if re.search(b'; name="' + field.encode() + b'"', head):
            return data[:-2]


def link(field, data):
    digest = hashlib.sha1(data).hexdigest()
    if field == "bilddatei":
        return "http://s1.directupload.net/images/%s/%s.png" % (time.strftime("%y%m%d"), digest[:12])
    server = 10 + int(digest[:4], 16) % 90
    return "http://img%d.imageshack.us/img%d/%04d/%s.png" % (server, server, int(digest[4:8], 16) % 10000, digest[8:20])


class ImageHost(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def answer(self, code, body, content_type="text/html"):
        self.send_response(code)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        body = self.rfile.read(int(self.headers["Content-Length"]))
        field = FILE_FIELDS.get(self.path)
        if field is None:
            return self.answer(404, b"")
        data = posted_file(body, self.headers["Content-Type"], field)
        if data is None:
            return self.answer(200, b"<html>No file was uploaded.</html>")
        url = link(field, data)
        stored[url] = data
        self.answer(200, ('<html><a href="%s">%s</a></html>' % (url, url)).encode())

    def do_GET(self):
        if self.path in stored:
            return self.answer(200, stored[self.path], "image/png")
        self.answer(404, b"")


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), ImageHost).serve_forever()
