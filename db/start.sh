#!/usr/bin/env bash
# Starts the sample MariaDB server (and Xvfb when no X display is up) for dNetODBC and prints
# the environment to use them.   Usage:  eval "$(bash db/start.sh)"
# Server files live in $DNET_DB_DIR (default /tmp/dnetdb); a server of ours that is still
# running there is reused. db/sample.sql (it drops and recreates the database) is loaded when
# the data is not all there or DNET_DB_RELOAD=1; $DNET_DB_DIR/odbc.ini is rewritten with the
# DSN dNetSample.
# Everything but the export lines goes to stderr.
set -euo pipefail
REPO=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
DIR=${DNET_DB_DIR:-/tmp/dnetdb}
mkdir -p "$DIR"; DIR=$(cd "$DIR" && pwd)
SOCK=$DIR/mysqld.sock PID=$DIR/mariadb.pid
log() { echo "start.sh: $*" >&2; }
exec 9>"$DIR/.lock"; flock 9          # one start at a time per folder

alive() { [ -s "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null; }
port_busy() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
client() { mariadb --no-defaults -uroot --socket="$SOCK" "$@"; }

if alive "$PID" && [ -s "$DIR/port" ] && client -e 'SELECT 1' >/dev/null 2>&1; then
  PORT=$(cat "$DIR/port"); log "reusing MariaDB pid $(cat "$PID") on port $PORT"
else
  [ -s "$PID" ] && { kill "$(cat "$PID")" 2>/dev/null || true; rm -f "$PID"; }
  if [ ! -d "$DIR/data/mysql" ]; then
    log "initializing $DIR/data"
    mariadb-install-db --no-defaults --datadir="$DIR/data" --user="$(id -un)" \
      --auth-root-authentication-method=socket --skip-test-db >"$DIR/install.log" 2>&1 \
      || { cat "$DIR/install.log" >&2; exit 1; }
  fi
  PORT=33061
  while port_busy "$PORT"; do PORT=$((PORT + 1)); done
  echo "$PORT" >"$DIR/port"
  MARIADBD=$(command -v mariadbd || command -v mysqld || echo /usr/sbin/mariadbd)
  log "starting $MARIADBD on 127.0.0.1:$PORT"
  setsid nohup "$MARIADBD" --no-defaults --datadir="$DIR/data" --socket="$SOCK" \
    --pid-file="$PID" --port="$PORT" --bind-address=127.0.0.1 --user="$(id -un)" \
    --log-error="$DIR/error.log" --skip-log-bin </dev/null >/dev/null 2>&1 9>&- &
  for _ in $(seq 1 60); do client -e 'SELECT 1' >/dev/null 2>&1 && break; sleep 0.5; done
  client -e 'SELECT 1' >/dev/null 2>&1 || { tail -20 "$DIR/error.log" >&2; exit 1; }
fi
# Load the sample data when it is missing or incomplete (or DNET_DB_RELOAD=1); a running
# server's data is left alone otherwise, so that tests running meanwhile are not disturbed.
ROWS=$(client -N -e 'SELECT COUNT(*) FROM dnetsample.gaugedata' 2>/dev/null || echo 0)
if [ "${DNET_DB_RELOAD:-0}" = 1 ] || [ "$ROWS" != 960 ]; then
  client <"$REPO/db/sample.sql"; log "loaded db/sample.sql"
fi

DRIVER=/usr/lib/x86_64-linux-gnu/odbc/libmaodbc.so
[ -f "$DRIVER" ] || DRIVER=$(dpkg -L odbc-mariadb 2>/dev/null | grep '/libmaodbc\.so$' | head -1)
cat >"$DIR/odbc.ini.new" <<INI
[dNetSample]
Description = dNetODBC sample gauges
Driver = $DRIVER
SERVER = 127.0.0.1
PORT = $PORT
DATABASE = dnetsample
INI
mv -f "$DIR/odbc.ini.new" "$DIR/odbc.ini"

# X display for the forms: keep a live one, else use/start Xvfb on :99.
DISP=${DISPLAY:-}
if [ -z "$DISP" ] || [ ! -S "/tmp/.X11-unix/X$(d=${DISP#*:}; echo "${d%%.*}")" ]; then
  DISP=:99
  if ! alive /tmp/.X99-lock; then
    rm -f /tmp/.X99-lock /tmp/.X11-unix/X99     # left by an Xvfb that was killed
    log "starting Xvfb $DISP"
    setsid nohup Xvfb "$DISP" -screen 0 1280x1024x24 -nolisten tcp </dev/null >"$DIR/xvfb.log" 2>&1 9>&- &
    for _ in $(seq 1 40); do [ -S /tmp/.X11-unix/X99 ] && break; sleep 0.25; done
  fi
fi

q() { printf '%q' "$1"; }
echo "export ODBCINI=$(q "$DIR/odbc.ini")"
echo "export DNET_DB_PORT=$PORT"
echo "export DNET_DB_DIR=$(q "$DIR")"
echo "export DISPLAY=$DISP"
echo "export MONO_IOMAP=all"
echo "export MONO_HELP_VIEWER=$(q "$REPO/stubs/bin/help-viewer")"
case ":$PATH:" in *":$REPO/stubs/bin:"*) ;; *) echo "export PATH=$(q "$REPO/stubs/bin"):\$PATH";; esac
