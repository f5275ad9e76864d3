#!/usr/bin/env bash
# Starts CYLEDOR.Web on 127.0.0.1: the built site under mono-fastcgi-server4 behind nginx, the FTP server
# that FTPDBServerPath names (rooted at the DefaultDBPath folder) and a mail catcher for mailSettings.
#   bash start.sh        start (after: dotnet build src)
#   bash start.sh stop   stop
# SITE (default: site), HTTP_PORT (8080), FCGI_PORT (9000), FTP_PORT (2121), SMTP_PORT (2525), SMS_PORT (2626) and EDIS_PORT (2727) may be set.
# The SMS gateway stand-in (stubs/smsgateway.py) listens on SMS_PORT: an SMS provider's URL points at http://127.0.0.1:SMS_PORT/.
# The eDIS stand-in (stubs/edis.py) listens on EDIS_PORT (the setting EDISServiceURL).
# The site's web.config gets this machine's folders and ports; the database, the DefaultDBPath folder
# (dbfiles/), the NSDL output folder and the logs (run/) all live in the site folder.
set -euo pipefail
SITE=$(readlink -f "${SITE:-$(dirname "$0")/site}")
HTTP_PORT=${HTTP_PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
FTP_PORT=${FTP_PORT:-2121}
SMTP_PORT=${SMTP_PORT:-2525}
SMS_PORT=${SMS_PORT:-2626}
EDIS_PORT=${EDIS_PORT:-2727}
STUBS=$(readlink -f "$(dirname "$0")/stubs")
RUN=$SITE/run

stop() {
  for p in "$RUN"/*.pid; do
    [ -f "$p" ] && kill "$(cat "$p")" 2>/dev/null || true
    rm -f "$p"
  done
}
if [ "${1:-}" = stop ]; then stop; exit 0; fi
stop
set_value() { sed -i "s|key=\"$1\" value=\"[^\"]*\"|key=\"$1\" value=\"$2\"|" "$SITE/web.config"; }
set_value DataString "Data Source=$SITE/App_Data/cyledor.db"
set_value LDDataString "Data Source=$SITE/App_Data/ld.db"
set_value DefaultDBPath "$SITE/dbfiles/"
set_value NSDLOutputPath "$SITE/nsdloutput/"
set_value FTPDBServerPath "ftp://127.0.0.1:$FTP_PORT/"
set_value EDISServiceURL "http://127.0.0.1:$EDIS_PORT/"
sed -i "s|<network host=\"127.0.0.1\" port=\"[0-9]*\"|<network host=\"127.0.0.1\" port=\"$SMTP_PORT\"|" "$SITE/web.config"
setting() { sed -n "s|.*key=\"$1\" value=\"\([^\"]*\)\".*|\1|p" "$SITE/web.config"; }
mkdir -p "$RUN/nginx" "$SITE/dbfiles"
chmod 777 "$RUN/nginx"
cd "$SITE"

export MONO_IOMAP=all
fastcgi-mono-server4 --applications=/:"$SITE" --socket=tcp:127.0.0.1:"$FCGI_PORT" --root="$SITE" \
  > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"

/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$FTP_PORT" -d "$SITE/dbfiles" -w \
  -u "$(setting DBUser)" -P "$(setting DBPassword)" > "$RUN/ftp.log" 2>&1 &
echo $! > "$RUN/ftp.pid"

/usr/bin/python3 -u -W ignore -m smtpd -n -c DebuggingServer 127.0.0.1:"$SMTP_PORT" > "$RUN/mail.log" 2>&1 &
echo $! > "$RUN/mail.pid"

/usr/bin/python3 "$STUBS/smsgateway.py" "$SMS_PORT" "$RUN/sms.log" > "$RUN/smsgateway.log" 2>&1 &
echo $! > "$RUN/smsgateway.pid"

/usr/bin/python3 "$STUBS/edis.py" "$EDIS_PORT" "$RUN/edis.json" > "$RUN/edis.log" 2>&1 &
echo $! > "$RUN/edis.pid"

cat > "$RUN/nginx/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx/nginx.pid;
error_log $RUN/nginx/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/nginx;
  client_max_body_size 200m;
  server {
    listen 127.0.0.1:$HTTP_PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_read_timeout 600;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
nginx -c "$RUN/nginx/nginx.conf" -p "$RUN/nginx" > "$RUN/nginx.log" 2>&1 &
echo $! > "$RUN/nginx.pid"
echo "CYLEDOR.Web on http://127.0.0.1:$HTTP_PORT/ (FTP 127.0.0.1:$FTP_PORT, mail 127.0.0.1:$SMTP_PORT, SMS 127.0.0.1:$SMS_PORT, eDIS 127.0.0.1:$EDIS_PORT); stop: bash start.sh stop"
