#!/bin/bash
# Starts (or stops: servers.sh stop) MariaDB, standing in for Oracle, and the server replacement
# stubs/KsServer on 127.0.0.1. Data lives in .data/ (ignored by git). Can be run twice.
set -e
root="$(cd "$(dirname "$0")/.." && pwd)"
data="$root/.data"
sock="$data/mysql.sock"
db_port=3307
ks_port=8087
conn="Server=127.0.0.1;Port=$db_port;User ID=fenbevel;Password=fenbevel;Database=ksdomain;CharSet=utf8mb4"

stop() {
  for f in "$data/ksserver.pid" "$data/mariadb.pid"; do
    if [ -f "$f" ]; then
      pid="$(cat "$f")"
      kill "$pid" 2>/dev/null || true
      for i in $(seq 30); do kill -0 "$pid" 2>/dev/null || break; sleep 1; done
      rm -f "$f"
    fi
  done
}

if [ "$1" = "stop" ]; then stop; exit 0; fi

mkdir -p "$data"
if ! mariadb-admin --socket="$sock" ping >/dev/null 2>&1; then
  fresh=0
  if [ ! -d "$data/db/mysql" ]; then
    mariadb-install-db --user=root --datadir="$data/db" >/dev/null
    fresh=1
  fi
  mariadbd --user=root --datadir="$data/db" --socket="$sock" --port=$db_port --bind-address=127.0.0.1 \
    --pid-file="$data/mariadb.pid" --sql-mode=ORACLE,EMPTY_STRING_IS_NULL --character-set-server=utf8mb4 --skip-log-bin >"$data/mariadb.log" 2>&1 &
  for i in $(seq 60); do mariadb-admin --socket="$sock" ping >/dev/null 2>&1 && break; sleep 1; done
  if [ $fresh = 1 ]; then
    sql="mariadb --socket=$sock -uroot --default-character-set=utf8mb4"
    $sql -e "create user 'fenbevel'@'127.0.0.1' identified by 'fenbevel'; grant all on *.* to 'fenbevel'@'127.0.0.1';"
    for f in stubs/KsServer/db/schema.sql stubs/KsServer/db/seed.sql Fenbevel/Questionnaire/db/schema.sql Fenbevel/Questionnaire/db/seed.sql; do
      $sql < "$root/$f"
    done
  fi
fi

if ! (exec 3<>/dev/tcp/127.0.0.1/$ks_port) 2>/dev/null; then
  [ -f "$root/stubs/KsServer/bin/KsServer.exe" ] || dotnet build "$root/stubs/KsServer" -v q -nologo >/dev/null
  (cd "$root/stubs/KsServer"; nohup mono bin/KsServer.exe $ks_port "$conn" >"$data/ksserver.log" 2>&1 & echo $! >"$data/ksserver.pid")
  for i in $(seq 60); do (exec 3<>/dev/tcp/127.0.0.1/$ks_port) 2>/dev/null && break; sleep 1; done
fi
echo "MariaDB on 127.0.0.1:$db_port, KsServer on 127.0.0.1:$ks_port"
