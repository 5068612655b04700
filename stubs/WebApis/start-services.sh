#!/usr/bin/env bash
# Starts the servers the app's outside calls go to on this machine: the WebApis stand-in (weather
# timeline, video playlist items, blog feed, Firebase Cloud Messaging) on 127.0.0.1:$WEBAPIS_PORT
# (default 5080), built first if needed, and MariaDB for the place search (Shared/db/setup-db.sh; needs root).
# Progress goes to stderr; the variables to export go to stdout, so callers can do
#   eval "$(bash stubs/WebApis/start-services.sh)"
# "start-services.sh stop" stops the WebApis server this script started (MariaDB keeps running).
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(cd "$HERE/../.." && pwd)"
PORT="${WEBAPIS_PORT:-5080}"
BASE_URL="http://127.0.0.1:$PORT"
RUN_DIR="${WEBAPIS_RUN_DIR:-${TMPDIR:-/tmp}/webapis-$PORT}"
PID_FILE="$RUN_DIR/webapis.pid"
LOG_FILE="$RUN_DIR/webapis.log"
# The push sender's service-account key for the FCM stand-in: written by the server at each start,
# with a new private key, never kept in the repository.
SERVICE_ACCOUNT_FILE="$RUN_DIR/firebase-service-account.json"

log()
{
    echo "[start-services] $*" >&2
}

answers()
{
    [ "$(curl -s --max-time 2 "$BASE_URL/health" 2>/dev/null || true)" = "ok" ]
}

if [ "${1:-}" = "stop" ]; then
    if [ -f "$PID_FILE" ] && kill -0 "$(cat "$PID_FILE")" 2>/dev/null; then
        kill "$(cat "$PID_FILE")"
        log "stopped WebApis (pid $(cat "$PID_FILE"))"
    fi
    rm -f "$PID_FILE"
    exit 0
fi

mkdir -p "$RUN_DIR"

if answers; then
    log "WebApis already answers on $BASE_URL"
else
    log "building WebApis"
    dotnet build "$HERE/WebApis.csproj" -nologo -v q -clp:ErrorsOnly >&2
    DLL="$HERE/bin/Debug/net10.0/WebApis.dll"
    log "starting WebApis on $BASE_URL (log: $LOG_FILE)"
    WEBAPIS_PORT="$PORT" WEBAPIS_SERVICE_ACCOUNT_FILE="$SERVICE_ACCOUNT_FILE" setsid nohup dotnet "$DLL" > "$LOG_FILE" 2>&1 < /dev/null &
    echo $! > "$PID_FILE"
    for _ in $(seq 1 60); do
        if answers; then
            break
        fi
        sleep 0.5
    done
    if ! answers; then
        log "WebApis did not answer on $BASE_URL; log follows" >&2
        cat "$LOG_FILE" >&2
        exit 1
    fi
fi

bash "$ROOT/Shared/db/setup-db.sh" >&2

log "ready"
echo "export WEATHER_API_BASE_URL=$BASE_URL"
echo "export YOUTUBE_API_BASE_URL=$BASE_URL"
echo "export BLOG_FEED_URL=$BASE_URL/feed"
echo "export FCM_API_BASE_URL=$BASE_URL"
echo "export FIREBASE_SERVICE_ACCOUNT_FILE=$SERVICE_ACCOUNT_FILE"
