#!/bin/bash
# Starts the site with start.sh, loads tests/seed.sql and checks each job.
cd "$(dirname "$0")/.." || exit 1
setsid ./start.sh > /tmp/steamstats-start.log 2>&1 &
start=$!
trap 'kill -- -$start' EXIT
until curl -sf -o /dev/null http://127.0.0.1:8080/Home/About; do
    kill -0 $start 2>/dev/null || { cat /tmp/steamstats-start.log; exit 1; }
    sleep 2
done
mysql < tests/seed.sql || exit 1
passed=0 failed=0
check() {  # name, url or text, then the patterns it must hold
    local name=$1 text=$2; shift 2
    [[ $text == http* ]] && text=$(curl -s -m 120 -b user=gabe "$text")
    for pattern; do
        grep -q -- "$pattern" <<< "$text" || { echo "FAIL $name: no '$pattern' in: $text"; failed=$((failed + 1)); return; }
    done
    echo "ok $name"; passed=$((passed + 1))
}
site=http://127.0.0.1:8080
check About $site/Home/About "Your application description page."
check Contact $site/Home/Contact "Your contact page."
check ISPHome $site/ISPHome/Index "<h2>ISP</h2>"
check "steam32id even" "$site/Home/steam32id?id=76561197960287930" "^0:11101$"
check "steam32id odd" "$site/Home/steam32id?id=76561197960287931" "^1:11101$"
echo 'class T { static void Main() { var home = new SteamStats.Controllers.HomeController(); foreach (var table in new[] { home.livestat(), home.livestat2() }) foreach (System.Data.DataRow r in table.Result.Rows) System.Console.Write(r["name"] + " " + r["addr"] + "|"); } }' > /tmp/livestat.cs
mcs -out:/tmp/livestat.exe -r:src/SteamStats/bin/SteamStats.dll -r:src/SteamStats/bin/System.Web.Mvc.dll -r:System.Data /tmp/livestat.cs
servers="CSGO Public play.example:27015|CSGO Private 203.0.113.11:27016|"
check "livestat and livestat2" "$(cd src/SteamStats/bin && MONO_PATH=. mono /tmp/livestat.exe 2>&1)" "^$servers$servers$"
check Index $site/ "Dust2 Only</td><td>de_dust2</td><td>12/20" "Mirage Retakes</td><td>de_mirage</td><td>3/10" "<td>offline" "Inferno Casual</td><td>de_inferno</td><td>0/16"
check Stats $site/Home/Stats ">Gabe</a>" "<td>GabeLastName</td>" "Kills</th><td>50<" "Deaths</th><td>20<" "Accuracy</th><td>25.0000<"
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
