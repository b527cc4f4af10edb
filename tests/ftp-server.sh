#!/bin/bash
# Starts the FTP server the FTP tests (FtpTests.cs) run against: pure-ftpd on 127.0.0.1 only,
# with one virtual user whose folder is under /tmp. Safe to run again: the user is set anew and
# a server already running is left as it is. Needs root and the pure-ftpd package.
# Port, user, password and folder follow the same environment variables the tests read.
set -e
PORT="${FSB_FTP_PORT:-2121}"
FTPUSER="${FSB_FTP_USER:-fsbtest}"
FTPPASS="${FSB_FTP_PASSWORD:-fsbtest-pw}"
HOME_DIR="${FSB_FTP_FOLDER:-/tmp/fsbraronex-ftp/home}"
BASE=/tmp/fsbraronex-ftp
mkdir -p "$BASE" "$HOME_DIR"
chown nobody:nogroup "$HOME_DIR"
rm -f "$BASE/pureftpd.passwd" "$BASE/pureftpd.pdb"
# A SHA-512 crypt hash (perl's crypt): pure-pw's own argon2 hash makes every login take seconds.
HASH=$(perl -e 'print crypt($ARGV[0], "\$6\$fsbraronex\$")' "$FTPPASS")
echo "$FTPUSER:$HASH:$(id -u nobody):$(id -g nobody)::$HOME_DIR/./::::::::::::" > "$BASE/pureftpd.passwd"
pure-pw mkdb "$BASE/pureftpd.pdb" -f "$BASE/pureftpd.passwd"
if [ -f "$BASE/pure-ftpd.pid" ] && kill -0 "$(cat "$BASE/pure-ftpd.pid")" 2>/dev/null; then
  exit 0
fi
pure-ftpd -S "127.0.0.1,$PORT" -l "puredb:$BASE/pureftpd.pdb" -E -A -H -B \
  -p 30000:30099 -g "$BASE/pure-ftpd.pid"
for i in $(seq 1 50); do
  (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && exit 0
  sleep 0.1
done
echo "pure-ftpd did not start on 127.0.0.1:$PORT" >&2
exit 1
