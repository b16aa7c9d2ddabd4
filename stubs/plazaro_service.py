#!/usr/bin/env python3
"""Stand-in for the Plazaro booking service API (https://www.plazaro.com/api/v1), which the
till's Plazaro module (src/Modules/PlazaroModule.cs) polls. It answers the module's calls under
/api/v1/cytavik/... from reservations and retail sale accounts it holds in memory, checking the
X-Api-Key header (401 when wrong). Until POST settings/enable, the data calls answer 403, which
the module takes as "not enabled" (it enables and retries). Point the till at it with the
appSetting plazaroApiUrl = http://127.0.0.1:PORT/api/v1.

    python3 stubs/plazaro_service.py [--port 8780] [--key KEY] [--data state.json]

--port 0 picks a free port; the first line printed is the API address. --data loads a JSON
object over the initial state below. Stand-in-only paths (no key needed), for a person or a test:
    POST   /admin/reservations   {"room_name", "room_type_name", "service_name", "start", "end",
                                  "ppr", "items": [{"name", "price", "amount", "vat_rate"}]}
    POST   /admin/retail-sale-accounts  {"name", "items": [{"type", "name", ...}]}
                                  -> the new reservation or account (missing fields get defaults)
    DELETE /admin/reservations/ID, /admin/retail-sale-accounts/ID  -> checks out / closes it
    GET    /admin/state           -> everything held, items included
"""
import argparse
import json
import re
import sys
import threading
from datetime import datetime, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

state = {
    "enabled": False,  # the CytaVik module of this property, set by POST settings/enable
    "subdomain": "demo",
    "general": {"name": "Penzion Demo", "email": "info@example.com", "phone": "+420 600 000 000",
                "company_id": "12345678", "company_vat_id": "CZ12345678", "company_name": "Demo s.r.o.",
                "company_address": "Hlavní 1", "company_city": "Praha", "company_zip": "11000",
                "company_is_vat_payer": True},
    "reservations": [],
    "retail-sale-accounts": [],
    "next_id": {"reservations": 1001, "retail-sale-accounts": 2001},
}
lock = threading.Lock()
KINDS = "(reservations|retail-sale-accounts)"
ITEM_KEYS = {"reservations": ("name", "price", "vat_rate"), "retail-sale-accounts": ("type", "name", "price", "vat_rate")}


def find(kind, id):
    return next((r for r in state[kind] if r["id"] == int(id)), None)


def create(kind, record):
    record.update(id=state["next_id"][kind], items=[])
    state["next_id"][kind] += 1
    state[kind].append(record)
    return record


def add_items(kind, record, items):
    """Adds each posted line to the line with the same name, price and VAT (and type); a negative
    amount takes it off, and a line that reaches zero is dropped."""
    keys = ITEM_KEYS[kind]
    for item in items:
        item = {k: item.get(k, "other" if k == "type" else None) for k in keys + ("amount",)}
        line = next((l for l in record["items"] if all(l[k] == item[k] for k in keys)), None)
        if line is None:
            line = dict(item, amount=0)
            record["items"].append(line)
        line["amount"] += item["amount"]
    record["items"] = [l for l in record["items"] if l["amount"] != 0]


def public(record):
    return {k: v for k, v in record.items() if k != "items"}


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body=None):
        data = b"" if body is None else json.dumps(body, ensure_ascii=False).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        return self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode()

    def do_GET(self):
        self.handle_call("GET")

    def do_POST(self):
        self.handle_call("POST")

    def do_DELETE(self):
        self.handle_call("DELETE")

    def handle_call(self, method):
        with lock:
            try:
                code, body = self.route(method, self.path.split("?")[0].rstrip("/"))
            except (ValueError, KeyError, TypeError) as e:
                code, body = 400, {"error": str(e)}
        self.reply(code, body)

    def route(self, method, path):
        m = re.fullmatch(r"/admin/" + KINDS + r"(?:/(\d+))?", path)
        if m:
            kind, id = m.groups()
            if method == "POST" and id is None:
                data = json.loads(self.body())
                now = datetime.now()
                fields = {"reservations": {"room_name": "", "room_type_name": "", "service_name": "", "ppr": 1,
                                           "start": now.strftime("%Y-%m-%d"), "end": (now + timedelta(days=1)).strftime("%Y-%m-%d")},
                          "retail-sale-accounts": {"name": "", "created": now.strftime("%Y-%m-%d %H:%M:%S")}}[kind]
                record = create(kind, {k: data.get(k, v) for k, v in fields.items()})
                add_items(kind, record, data.get("items", []))
                return 201, record
            if method == "DELETE" and id is not None and find(kind, id):
                state[kind].remove(find(kind, id))
                return 204, None
            return 404, {"error": "not found"}
        if path == "/admin/state" and method == "GET":
            return 200, state

        if not path.startswith("/api/v1/cytavik/"):
            return 404, {"error": "not found"}
        if self.headers.get("X-Api-Key") != args.key:
            return 401, {"error": "invalid API key"}
        path = path[len("/api/v1/cytavik"):]
        if path == "/test" and method == "GET":
            return 204, None
        if path == "/settings/enable" and method == "POST":
            state["enabled"] = True
            return 201, {"enabled": True}
        if not state["enabled"]:
            return 403, {"error": "CytaVik module is not enabled"}
        if path == "/settings/general" and method == "GET":
            return 200, {"general": state["general"]}
        if path == "/settings/subdomain" and method == "GET":
            return 200, {"subdomain": state["subdomain"]}
        if path == "/reservations" and method == "GET":
            return 200, [public(r) for r in state["reservations"]]
        if path == "/retail-sale-accounts/open" and method == "GET":
            return 200, [public(r) for r in state["retail-sale-accounts"]]
        if path == "/retail-sale-accounts" and method == "POST":
            name = parse_qs(self.body()).get("name", [""])[0]
            if not name:
                return 422, {"error": "name is required"}
            record = create("retail-sale-accounts", {"name": name, "created": datetime.now().strftime("%Y-%m-%d %H:%M:%S")})
            return 201, public(record)
        m = re.fullmatch("/" + KINDS + r"/(\d+)/items", path)
        if m and find(*m.groups()):
            kind, record = m.group(1), find(*m.groups())
            if method == "GET":
                return 200, record["items"]
            if method == "POST":
                items = json.loads(self.body())
                add_items(kind, record, items)
                return 201, items
        return 404, {"error": "not found"}

    def log_message(self, format, *a):
        sys.stderr.write("plazaro stand-in: " + format % a + "\n")


if __name__ == "__main__":
    p = argparse.ArgumentParser(description="Stand-in for the Plazaro booking service API")
    p.add_argument("--host", default="127.0.0.1")
    p.add_argument("--port", type=int, default=8780)
    p.add_argument("--key", default="plazaro-test-key", help="the API key the till must send")
    p.add_argument("--data", help="JSON file laid over the initial state")
    args = p.parse_args()
    if args.data:
        with open(args.data, encoding="utf-8") as f:
            state.update(json.load(f))
    server = ThreadingHTTPServer((args.host, args.port), Handler)
    print("http://%s:%d/api/v1" % server.server_address, flush=True)
    server.serve_forever()
