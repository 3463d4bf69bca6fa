#!/usr/bin/env bash
# Stands in for the install step (the MSI installer) and starts the stand-ins this machine lacks:
# Windows Installer (stubs/msiexec.exe) and the monitoring, sign-in and download services
# (stubs/server). Safe to run twice; run as root.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)

# 1. Debian packages for the build and the runs.
need=()
for p in mono-devel mono-csharp-shell libgdiplus xvfb xauth openssl ca-certificates-mono python3; do
  dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi

# 2. What the installer writes to HKLM (Mono keeps it in its own registry files).
csharp -e '
var general = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\EVDEZACorp\Evsavo DeskApp\General");
if (general.GetValue("ServerUrl") == null) general.SetValue("ServerUrl", "https://www.evsavo.com/");
if (general.GetValue("Version") == null) general.SetValue("Version", "1.0.0");
var proxy = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\EVDEZACorp\Evsavo DeskApp\Proxy");
if (proxy.GetValue("useProxy") == null) proxy.SetValue("useProxy", "False");
foreach (var name in new[] { "serverName", "port", "proxyUserName", "proxyPassword" })
    if (proxy.GetValue(name) == null) proxy.SetValue(name, "");
general.Close(); proxy.Close();'

# 3. Every host the code names, on this machine.
hosts="www.evsavo.com www.evsavo.eu www.evsavo.in www.evsavo.net.au www.evsavo.uk www.evsavo.sa app.evsavo.jp www.evsavo.ca
accounts.signin.example accounts.signin-eu.example accounts.signin-in.example accounts.signin-au.example
accounts.signin-jp.example accounts.signin-sa.example accounts.signin-ca.example downloads.monitorapp.example"
for h in $hosts; do
  grep -qE "^127\.0\.0\.1[[:space:]]+$h\$" /etc/hosts || echo "127.0.0.1 $h" >> /etc/hosts
done

# 4. A local certificate authority and a server certificate for those hosts, trusted system-wide
#    (ca-certificates-mono copies it into Mono's store).
certs="$here/certs"
if [ ! -f "$certs/server.crt" ]; then
  mkdir -p "$certs"
  # A new name for each authority: Mono's store files certificates by name.
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=CaldeNex stand-in CA $(date +%s%N)" \
    -keyout "$certs/ca.key" -out "$certs/ca.crt" 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=www.evsavo.com" \
    -keyout "$certs/server.key" -out "$certs/server.csr" 2>/dev/null
  printf 'subjectAltName=%s\n' "$(for h in $hosts; do printf 'DNS:%s,' "$h"; done | sed 's/,$//')" > "$certs/san.ext"
  openssl x509 -req -in "$certs/server.csr" -CA "$certs/ca.crt" -CAkey "$certs/ca.key" -CAcreateserial \
    -days 3650 -extfile "$certs/san.ext" -out "$certs/server.crt" 2>/dev/null
fi
if ! cmp -s "$certs/ca.crt" /usr/local/share/ca-certificates/caldenex-stand-in.crt; then
  cp "$certs/ca.crt" /usr/local/share/ca-certificates/caldenex-stand-in.crt
  update-ca-certificates >/dev/null 2>&1
fi

# 5. The stand-in services on 127.0.0.1:443.
if ! (exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null; then
  setsid nohup python3 "$here/server/server.py" "$certs/server.crt" "$certs/server.key" \
    > "$certs/server.log" 2>&1 < /dev/null &
  for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null && break; sleep 0.1; done
fi

# 6. Windows Installer's stand-in on every user's PATH.
ln -sf "$here/msiexec.exe" /usr/local/bin/msiexec.exe
