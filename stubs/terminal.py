#!/usr/bin/env python3
"""Stand-in for the card payment terminal that TerminalForm (src/UI/TerminalForm.cs) charges; it
replaces the terminal's HTTP interface on the shop's network. Run it and point the program at it
(config terminalEnabled = 1, terminalAddress = 127.0.0.1:<port>, terminalPassword = <password>):

    python3 stubs/terminal.py [--port 8182] [--password PASSWORD]

Rule: an amount up to 10 000,00 Kč (1 000 000 haléřů) is approved (ResponseCode "00"); a larger
amount is declined with ResponseCode "51" (insufficient funds).

Calls (JSON bodies, HTTP basic authentication with an empty user name and the password):
  POST /payment {"Amount": <haléře>, "Currency": 203}   -> Payment {TransactionId, IsStarted, Status}
  GET  /transaction/<id>/status   -> TransactionStatus: "InProgress" for the first second, while
                                     the card is being presented, then "Finished"
  GET  /transaction/<id>/result   -> TransactionResult of the finished transaction
  POST /transaction/<id>/confirm {"IsConfirmed": true} -> TransactionConfirm; only an approved
                                     transaction can be confirmed
"""
import argparse, base64, itertools, json, random, threading, time, uuid
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

LIMIT = 1000000
PRESENT_SECONDS = 1.0
transactions = {}
sequence = itertools.count(1)
lock = threading.Lock()


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body):
        data = json.dumps(body).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def authorized(self):
        expected = "Basic " + base64.b64encode((":" + args.password).encode()).decode()
        if self.headers.get("Authorization") == expected:
            return True
        self.reply(401, {"error": "wrong password"})
        return False

    def body(self):
        return json.loads(self.rfile.read(int(self.headers.get("Content-Length") or 0)) or b"{}")

    def transaction(self):
        parts = self.path.strip("/").split("/")
        with lock:
            t = transactions.get(parts[1]) if len(parts) == 3 and parts[0] == "transaction" else None
        if t is None:
            self.reply(404, {"error": "unknown transaction"})
        return t, parts[-1]

    def do_POST(self):
        if not self.authorized():
            return
        if self.path.strip("/") == "payment":
            request = self.body()
            t = {"id": uuid.uuid4().hex, "amount": int(request["Amount"]), "currency": int(request.get("Currency", 203)),
                 "started": time.time(), "confirmed": False}
            with lock:
                transactions[t["id"]] = t
            return self.reply(200, {"TransactionId": t["id"], "IsStarted": t["amount"] > 0, "Status": "InProgress"})
        t, action = self.transaction()
        if t is None:
            return
        if action != "confirm":
            return self.reply(404, {"error": "unknown call"})
        if "result" not in t:
            return self.reply(409, {"error": "transaction not finished"})
        t["confirmed"] = t["result"]["ResponseCode"] == "00" and bool(self.body().get("IsConfirmed"))
        self.reply(200, {"TransactionId": t["id"], "IsConfirmed": t["confirmed"]})

    def do_GET(self):
        if not self.authorized():
            return
        t, action = self.transaction()
        if t is None:
            return
        finished = time.time() - t["started"] >= PRESENT_SECONDS
        if action == "status":
            return self.reply(200, {"TransactionId": t["id"], "Status": "Finished" if finished else "InProgress"})
        if action != "result":
            return self.reply(404, {"error": "unknown call"})
        if not finished:
            return self.reply(409, {"error": "transaction not finished"})
        with lock:
            if "result" not in t:
                approved = t["amount"] <= LIMIT
                code = "00" if approved else "51"
                now = datetime.now().strftime("%Y-%m-%dT%H:%M:%S")
                t["result"] = {
                    "TransactionId": t["id"], "TransactionType": "Sale", "Amount": t["amount"], "Currency": t["currency"],
                    "ResponseCode": code, "ResponseMessage": "Schváleno" if approved else "Nedostatek prostředků na účtu",
                    "AuthCode": "%06d" % random.randrange(1000000) if approved else "", "SequenceNumber": next(sequence),
                    "Pan": "************%04d" % random.randrange(10000), "CardInputType": "Contactless",
                    "DateTimeServer": now, "DateTimeTerminal": now, "TerminalIdAcquier": "STANDIN1",
                    "EmvResponseData": {"SmartCardScheme": 0, "AuthorisationResponseCode": code},
                }
        self.reply(200, t["result"])

    def log_message(self, format, *a):
        pass


parser = argparse.ArgumentParser(description="Stand-in card payment terminal")
parser.add_argument("--port", type=int, default=8182)
parser.add_argument("--password", default="")
args = parser.parse_args()
ThreadingHTTPServer(("127.0.0.1", args.port), Handler).serve_forever()
