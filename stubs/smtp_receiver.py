#!/usr/bin/env python3
"""Stand-in for the mail server that receives the e-mailed closings (MailService).

Replaces: the SMTP server that App.config's system.net/mailSettings points SmtpClient at.
A minimal SMTP receiver on 127.0.0.1: it accepts every message and writes it, as received,
to <dir>/<n>-<recipient>.eml, so a person or a test can read it. Nothing is relayed.

    python3 stubs/smtp_receiver.py [--port 2525] [--dir /tmp/cytavik-mail]
"""
import argparse
import os
import socketserver
import time


class Handler(socketserver.StreamRequestHandler):
    def reply(self, line):
        self.wfile.write((line + "\r\n").encode("ascii"))

    def handle(self):
        self.reply("220 localhost stand-in SMTP ready")
        sender, recipients = None, []
        while True:
            line = self.rfile.readline()
            if not line:
                return
            command = line.decode("utf-8", "replace").strip()
            verb = command[:4].upper()
            if verb in ("EHLO", "HELO"):
                self.reply("250 localhost")
            elif verb == "MAIL":
                sender, recipients = command[10:].strip(), []
                self.reply("250 OK")
            elif verb == "RCPT":
                recipients.append(command[8:].strip().strip("<>"))
                self.reply("250 OK")
            elif verb == "DATA":
                self.reply("354 End data with <CR><LF>.<CR><LF>")
                lines = []
                while True:
                    data = self.rfile.readline()
                    if not data or data in (b".\r\n", b".\n"):
                        break
                    # Undo the dot-stuffing of lines that start with a dot.
                    lines.append(data[1:] if data.startswith(b"..") else data)
                self.server.store(sender, recipients, b"".join(lines))
                self.reply("250 OK")
            elif verb == "RSET":
                sender, recipients = None, []
                self.reply("250 OK")
            elif verb == "NOOP":
                self.reply("250 OK")
            elif verb == "QUIT":
                self.reply("221 Bye")
                return
            else:
                self.reply("502 Command not implemented")


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True

    def __init__(self, port, folder):
        super().__init__(("127.0.0.1", port), Handler)
        self.folder = folder
        os.makedirs(folder, exist_ok=True)

    def store(self, sender, recipients, message):
        name = "%d-%s.eml" % (time.time_ns(), (recipients or ["nobody"])[0].replace("/", "_"))
        with open(os.path.join(self.folder, name), "wb") as f:
            f.write(b"X-Envelope-From: " + (sender or "").encode() + b"\r\n")
            f.write(b"X-Envelope-To: " + ", ".join(recipients).encode() + b"\r\n")
            f.write(message)


if __name__ == "__main__":
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=2525)
    parser.add_argument("--dir", default="/tmp/cytavik-mail")
    args = parser.parse_args()
    Server(args.port, args.dir).serve_forever()
