#!/bin/bash
# 构建并启动两个站点（start.sh），检查登录、进入游戏与充值到账，最后停止
cd "$(dirname "$0")/.."
log=$(mktemp)
bash start.sh > "$log" 2>&1 & started=$!
cp tests/guard.aspx src/Web_Game/guard.aspx
trap 'kill $started; wait $started; rm -f src/Web_Game/guard.aspx' EXIT
for i in $(seq 900); do
  curl -sf -o /dev/null 127.0.0.1:8080/Game/dologin.aspx && curl -sf -o /dev/null 127.0.0.1:8081/pay/payok.bak.aspx && break
  kill -0 $started 2>/dev/null || { cat "$log"; exit 1; }
  sleep 1
done
passed=0 failed=0
check() { if [[ "$2" == *$3* ]]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL $1: $2"; fi; }
db() { mariadb duoe -N -e "$1"; }
db "REPLACE INTO UserGroup VALUES (1, '普通会员', '/g1.gif');
  REPLACE INTO \`User\` (UserID, UserName, Password, Integral) VALUES (9, 'tester', 'pw', 50);
  REPLACE INTO GameServer VALUES (3, 7, 'http://127.0.0.1:8090/login.php', 'http://127.0.0.1:8090/pay.php');
  INSERT INTO PayLog (OrderID, UserID, UserName, ServerID, CMoney, setok) VALUES
  ('B-$$', 9, 'tester', 3, 10, 1), ('S-$$', 9, 'tester', 3, 10, 1), ('D-$$', 9, 'tester', 3, 10, 2)"
me='Duoe=UserID=9&Password=pw'
game=127.0.0.1:8080 pay=127.0.0.1:8081

# 登录状态与 UserPage 的 IsLogin、IsRef
check signed-in "$(curl -s -b "$me" $game/guard.aspx)" "9 tester 50 普通会员 多易游戏"
check wrong-password "$(curl -s -b 'Duoe=UserID=9&Password=x' $game/guard.aspx)" "你尚未登录*top.location.href='/user/login.aspx'"
check not-posted "$(curl -s -b "$me" "$game/guard.aspx?g=ref")" "不支持直接访问*self.location.href='/user/'"
check posted "$(curl -s -b "$me" -d a=1 -e http://$game/ "$game/guard.aspx?g=ref")" "9 tester"

# 进入游戏
check launch-not-signed-in "$(curl -s "$game/Game/dologin.aspx?id=3")" "未登录无法进入游戏*top.location.href='/user/login.html'"
check launch-no-server "$(curl -s -b "$me" "$game/Game/dologin.aspx?id=404")" "无法获取相关服务器*top.location.href='/'"
check launch-page "$(curl -s -b "$me" "$game/Game/dologin.aspx?id=3")" '<iframe src="http://127.0.0.1:8090/login.php?uid=9&amp;uname=tester'
check launch-game "$(curl -sL -b "$me" "$game/Game/dologin.aspx?id=3&t=go")" "login ok uid=9&serverid=7"
check launch-sanguo "$(curl -sL --noproxy 127.0.0.1 -x 127.0.0.1:8090 -b "$me" "$game/Game/dologin.sgz.aspx?id=3&t=go")" "login ok qid=9&sid=7"

# 充值到账
check pay-game "$(curl -si "$pay/pay/payok.bak.aspx?o=B-$$" | grep Location) $(db "SELECT setok FROM PayLog WHERE OrderID='B-$$'")" "/pay/showorder.aspx?o=B-$$"$'\r'" 2"
check pay-sanguo "$(curl -si "$pay/pay/payok.sgz.aspx?o=S-$$" | grep Location) $(db "SELECT setok FROM PayLog WHERE OrderID='S-$$'")" "/pay/showorder.aspx?o=S-$$"$'\r'" 2"
check pay-short-id "$(curl -s "$pay/pay/payok.bak.aspx?o=B-1")" "订单号错误*top.location.href='/pay/'"
check pay-no-order "$(curl -s "$pay/pay/payok.sgz.aspx?o=NO-$$")" "无法获取相关订单*top.location.href='/pay/'"
curl -s -o /dev/null "$pay/pay/payok.bak.aspx?o=D-$$"
check pay-credited-not-resent "sent $(grep -c "order=D-$$" "$log")" "sent 0"
db "UPDATE PayLog SET setok=1 WHERE OrderID='B-$$'"
curl -s -o /dev/null "$pay/pay/payok.bak.aspx?o=B-$$"
check pay-dsuccess "$(db "SELECT setok FROM PayLog WHERE OrderID='B-$$'") $(grep -c "order=B-$$" "$log")" "2 2"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
