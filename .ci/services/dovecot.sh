#!/usr/bin/env bash
# Concentrators' mailbox stand-in: Debian's dovecot with IMAP over TLS on 127.0.0.1:993,
# a self-signed certificate for imap.vendor-mail.example / imap.concentrator-mail.example that this
# machine trusts (system store and Mono's, via cert-sync), one test mailbox in a passwd-file:
# koncentrator@vendor-mail.example / pccomm-test, and those host names pointed at 127.0.0.1.
# frmMain.ReadFromMailbox logs in as <Config tab user><Config tab domain> on imap.<domain>:993.
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive

command -v dovecot >/dev/null || apt-get install -y -qq dovecot-imapd >/dev/null
command -v openssl >/dev/null || apt-get install -y -qq openssl >/dev/null

id vmail >/dev/null 2>&1 || useradd -r -U -d /var/mail/vmail -s /usr/sbin/nologin vmail
install -d -o vmail -g vmail /var/mail/vmail

crt=/etc/dovecot/private/pccomm-imap.pem
key=/etc/dovecot/private/pccomm-imap.key
if [ ! -s "$crt" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -keyout "$key" -out "$crt" \
        -subj "/CN=imap.vendor-mail.example" \
        -addext "subjectAltName=DNS:imap.vendor-mail.example,DNS:imap.concentrator-mail.example" \
        -addext "basicConstraints=critical,CA:TRUE" 2>/dev/null
    chmod 600 "$key"
fi
if ! cmp -s "$crt" /usr/local/share/ca-certificates/pccomm-imap.crt; then
    cp "$crt" /usr/local/share/ca-certificates/pccomm-imap.crt
    update-ca-certificates >/dev/null 2>&1
    if command -v cert-sync >/dev/null; then cert-sync --quiet /etc/ssl/certs/ca-certificates.crt; fi
fi

echo "koncentrator@vendor-mail.example:{PLAIN}pccomm-test" > /etc/dovecot/pccomm-users
cat > /etc/dovecot/conf.d/99-pccomm.conf <<CONF
listen = 127.0.0.1
protocols = imap
ssl = required
ssl_cert = <$crt
ssl_key = <$key
mail_location = maildir:~/Maildir
passdb {
  driver = passwd-file
  args = scheme=PLAIN username_format=%u /etc/dovecot/pccomm-users
}
userdb {
  driver = static
  args = uid=vmail gid=vmail home=/var/mail/vmail/%d/%n
}
service imap-login {
  inet_listener imap {
    port = 0
  }
}
CONF

if pidof dovecot >/dev/null; then doveadm reload; else dovecot; fi

for h in imap.vendor-mail.example imap.concentrator-mail.example; do
    grep -q "[[:space:]]${h//./\\.}\b" /etc/hosts || printf "\n127.0.0.1 %s\n" "$h" >> /etc/hosts
done
