# Builds the page, serves it on port 8080 with the SQL Server stand-in.
set -e
mkdir -p bin
mcs -t:library -out:bin/Weather.dll -r:System.Web -r:System.Configuration -r:System.Data src/*.cs
python3 stubs/sqlserver.py Weather.sql &
fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:9000 &
exec nginx -p "$PWD/" -c nginx.conf -g 'daemon off;'
