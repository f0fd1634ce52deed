#!/usr/bin/env bash
# テスト用 FTPS サーバ（vsftpd）を 127.0.0.1:2121 で起動する。root で実行する。
# テスト CA と localhost の証明書を作り、Mono が信頼するように登録し、FTP アカウントを用意する。
# 停止: pkill -f brains-vsftpd.conf
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
FTP_USER=brainsftp
FTP_PASS=brainsftp-pass
FTP_HOME=/srv/brainsftp
CERT_DIR=/etc/brains-ftps

mkdir -p "$CERT_DIR" /var/run/vsftpd/empty
if [ ! -f "$CERT_DIR/localhost.crt" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Brains Test CA" \
    -keyout "$CERT_DIR/ca.key" -out "$CERT_DIR/ca.crt" 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=localhost" \
    -keyout "$CERT_DIR/localhost.key" -out "$CERT_DIR/localhost.csr" 2>/dev/null
  printf 'subjectAltName=DNS:localhost,IP:127.0.0.1\nextendedKeyUsage=serverAuth\n' > "$CERT_DIR/ext.cnf"
  openssl x509 -req -in "$CERT_DIR/localhost.csr" -CA "$CERT_DIR/ca.crt" -CAkey "$CERT_DIR/ca.key" \
    -CAcreateserial -days 3650 -extfile "$CERT_DIR/ext.cnf" -out "$CERT_DIR/localhost.crt" 2>/dev/null
  cp "$CERT_DIR/ca.crt" /usr/local/share/ca-certificates/brains-test-ca.crt
  update-ca-certificates >/dev/null   # ca-certificates-mono が Mono の証明書ストアにも反映する
fi

if ! id "$FTP_USER" >/dev/null 2>&1; then
  useradd -d "$FTP_HOME" -s /bin/sh "$FTP_USER"
fi
echo "$FTP_USER:$FTP_PASS" | chpasswd
mkdir -p "$FTP_HOME/updates"   # テストの DownloadFtpHome
chown -R "$FTP_USER:$FTP_USER" "$FTP_HOME"

cp "$here/vsftpd.conf" /etc/brains-vsftpd.conf
pkill -f brains-vsftpd.conf || true
vsftpd /etc/brains-vsftpd.conf
for i in $(seq 1 50); do
  (exec 3<>/dev/tcp/127.0.0.1/2121) 2>/dev/null && exit 0
  sleep 0.1
done
echo "vsftpd did not start" >&2
exit 1
