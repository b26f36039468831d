#!/usr/bin/env python3
"""Stand-in for the marketplace's servers (shop search, shop pages, item sales, listing search),
which cannot be reached here. It is an HTTP proxy on 127.0.0.1: with http_proxy pointing at it,
the program's requests arrive as absolute URIs, and every page is computed from shops.json beside
this file. Usage: server.py [port] (default 8765)."""
import json, os, secrets, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

DATA = json.load(open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "shops.json"), encoding="utf-8"))
COOKIES = set()  # cookie values the listing page has handed out


def items_of(shop):
    """The shop's items; a "generate" rule makes item n of count from expressions in n."""
    rule = shop.get("generate")
    if not rule:
        return shop["items"]
    return [{"id": shop["id"] * 1000 + n, "name": rule["name"].format(n=n), "price": rule["price"],
             "sales": eval(rule["sales"], {}, {"n": n}), "weight": eval(rule["weight"], {}, {"n": n})}
            for n in range(1, rule["count"] + 1)]


def shop_url(shop):
    return "http://shop%d.taobao.com" % shop["id"]


def item_url(item):
    return "http://item.taobao.com/item.htm?id=%d" % item["id"]


def shop_search(q):
    spans = "".join('<span class="shop-info-list"><a href="%s">%s</a></span>' % (shop_url(s), s["owner"])
                    for s in DATA["shops"] if q and q in s["owner"])
    return "<html><body><div class='list'>%s</div></body></html>" % spans


def list_item(item):
    # Items on offer show their price one level deeper.
    price = "<strong>%.2f元</strong>" % item["price"]
    if item.get("promo"):
        price = "<div class='promo'>%s</div>" % price
    return ('<li><div class="item"><div class="desc"><a href="%s">%s</a></div><div class="price">%s</div></div></li>'
            % (item_url(item), item["name"], price))


def detail_item(item):
    return ('<dl class="item"><dt class="photo"></dt><dd class="detail"><a href="%s">%s</a><div class="attribute">'
            '<div class="cprice-area"><span class="c-price">%.2f元</span></div></div></dd></dl>'
            % (item_url(item), item["name"], item["price"]))


def shop_page(shop, query):
    layout = shop["layout"]
    page = int((query.get("pageNum") or query.get("pageNo") or ["1"])[0])
    items = items_of(shop)
    size = shop.get("pageSize", 20)
    total = max(1, (len(items) + size - 1) // size)
    shown = items[(page - 1) * size:page * size]
    if layout == "list":
        body = ('<div class="shop-hesper"><div class="mode">列表模式</div>'
                '%s<ul class="shop-list">%s</ul></div>' % ("".join(
                    '<ul class="shop-list"><li><div class="item"><div class="desc"><a href="%s">自动推荐：%s</a></div></div></li></ul>'
                    % (item_url(i), i["name"]) for i in items[:1]), "".join(map(list_item, shown))))
        pager, next_url = "pagination pagination-mini", "%s/?search=y&pageNum=%d&viewType=list" % (shop_url(shop), page + 1)
    elif layout == "detail":
        body = '<div class="shop-hesper">%s</div>' % "".join(map(detail_item, shown))
        pager, next_url = "page-top page-mini", "%s/search.htm?search=y&pageNo=%d" % (shop_url(shop), page + 1)
    else:
        body = '<div class="gallery">%s</div>' % "".join('<div class="photo">%s</div>' % i["name"] for i in shown)
        pager, next_url = "pager", "%s/?search=y&page=%d" % (shop_url(shop), page + 1)
    nav = '<div class="%s"><span>%d/%d</span>%s</div>' % (
        pager, page, total, '<a href="%s">下一页</a>' % next_url if page < total else "")
    return "<html><body>%s%s</body></html>" % (body, nav)


def all_items():
    return [(s, i) for s in DATA["shops"] for i in items_of(s)]


def sales(query):
    callback, item_id = query.get("callback", ["jsonp"])[0], query.get("id", [""])[0]
    for shop, item in all_items():
        if str(item["id"]) == item_id:
            return '%s({"item":{"sold":%d,"id":%d}})' % (callback, item["sales"], item["id"])
    return "%s({})" % callback


def listing(query):
    nick = query.get("nick", [""])[0]
    listed = [i for s, i in all_items() if s["owner"] == nick and i["weight"] > 0]
    listed.sort(key=lambda i: -i["weight"])
    start = int(query.get("s", ["0"])[0])
    rows = [{"fullTitle": i["name"], "itemId": str(i["id"]), "currentPrice": "%.2f" % i["price"]}
            for i in listed[start:start + 96]]
    body = {"page": {"totalNumber": str(len(listed)), "start": str(start)}, "itemList": rows}
    return "%s(%s)" % (query.get("callback", ["jsonp"])[0], json.dumps(body, ensure_ascii=False, separators=(",", ":")))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host, query = url.hostname or "", parse_qs(url.query)
        headers = {}
        if host == "shopsearch.taobao.com":
            text = shop_search(query.get("q", [""])[0])
        elif host == "detailskip.taobao.com":
            text = sales(query)
        elif host == "list.taobao.com" and "json" not in query:
            token = secrets.token_hex(8)
            COOKIES.add(token)
            headers["Set-Cookie"] = "cna=%s; Path=/" % token
            text = "<html><body>宝贝列表</body></html>"
        elif host == "list.taobao.com":
            sent = self.headers.get("Cookie", "").replace(" ", "").split(";")
            if not any(c.startswith("cna=") and c[4:] in COOKIES for c in sent):
                text = "<html><body>请开启cookie</body></html>"
            else:
                text = listing(query)
        else:
            shop = next((s for s in DATA["shops"] if host == "shop%d.taobao.com" % s["id"]), None)
            if shop is None:
                self.send_error(404)
                return
            text = shop_page(shop, query)
        data = text.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        for name, value in headers.items():
            self.send_header(name, value)
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Handler).serve_forever()
