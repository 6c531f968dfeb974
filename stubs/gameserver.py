# 替身：游戏服务器（通用游戏与三国）的登录和充值接口，仅供本机运行与测试，不是真正的游戏服务器。
# 在 127.0.0.1:8090；也作 http_proxy，使页面写死的 sanguo-api.example 指向本机。
import hashlib
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

GAME_KEY, SANGUO_KEY = "YOUR_GAME_SIGN_KEY", "YOUR_SANGUO_SIGN_KEY"
credited = set()


def md5(s):
    return hashlib.md5(s.encode()).hexdigest()


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        g = lambda *names: "".join(q.get(n, "") for n in names)
        s = lambda *names: "&".join(n + "=" + q.get(n, "") for n in names)
        if url.path == "/login.php":
            ok, who = g("uid", "serverid", "time") + GAME_KEY, ("uid", "serverid")
        elif url.path == "/homeapi/login.php":
            ok, who = s("qid", "time", "sid") + SANGUO_KEY, ("qid", "sid")
        elif url.path == "/pay.php":
            ok, who = g("uid", "serverid", "time", "order", "amount", "point") + GAME_KEY, ("order",)
        elif url.path == "/homeapi/pay.php":
            ok, who = s("sid", "PayNum", "PayToUserId", "PayTime", "PayMoney", "PayGold") + SANGUO_KEY, ("PayNum",)
        else:
            return self.send_error(404)
        if md5(ok) != q.get("sign"):
            body = "sign error"
        elif "pay" in url.path:
            body = "dsuccess" if q[who[0]] in credited else "success"
            credited.add(q[who[0]])
        else:
            body = "login ok " + s(*who)
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.end_headers()
        self.wfile.write(body.encode())


HTTPServer(("127.0.0.1", 8090), Handler).serve_forever()
