#!/usr/bin/env bash
# Local SMTP server for Mailer (src/Helpers/Mailer.cs): Debian's postfix on 127.0.0.1, port 587 with STARTTLS,
# under the server name the code uses (smtp.eu.mailgun.org, pointed at this machine by /etc/hosts), with a
# self-signed certificate that this machine (and Mono's store) trusts. It takes mail for any address and
# delivers it to one maildir, /var/mail/pccomm/Maildir/new/ (Delivered-To names the recipient). No AUTH is
# asked for. Log: /var/log/postfix.log.
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
HOST=smtp.eu.mailgun.org
BASE=/var/mail/pccomm
CERT=/etc/postfix/pccomm-smtp.crt
KEY=/etc/postfix/pccomm-smtp.key

grep -qE "^127\.0\.0\.1[[:space:]]+$HOST([[:space:]]|\$)" /etc/hosts || echo "127.0.0.1 $HOST" >> /etc/hosts

apt-get install -y -qq -o DPkg::Lock::Timeout=600 postfix openssl ca-certificates >/dev/null

# Certificate for the server name, trusted by the system store and (through ca-certificates-mono's hook) by Mono.
if [ ! -s "$CERT" ] || [ ! -s "$KEY" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=$HOST" \
        -addext "subjectAltName=DNS:$HOST" -keyout "$KEY" -out "$CERT" 2>/dev/null
    chmod 600 "$KEY"
fi
if ! cmp -s "$CERT" /usr/local/share/ca-certificates/pccomm-smtp.crt; then
    cp "$CERT" /usr/local/share/ca-certificates/pccomm-smtp.crt
    update-ca-certificates >/dev/null 2>&1
fi
if command -v cert-sync >/dev/null; then cert-sync --quiet /etc/ssl/certs/ca-certificates.crt >/dev/null 2>&1 || true; fi

# Every address is a virtual mailbox delivered to the maildir $BASE/Maildir/, owned by user vmail.
id vmail >/dev/null 2>&1 || useradd --system --home-dir "$BASE" --shell /usr/sbin/nologin vmail
mkdir -p "$BASE" && chown vmail:vmail "$BASE"
echo '/./ OK' > /etc/postfix/pccomm_domains
postconf -e "inet_interfaces = loopback-only" "inet_protocols = ipv4" "mydestination = localhost" \
    "mynetworks = 127.0.0.0/8" "smtpd_tls_cert_file = $CERT" "smtpd_tls_key_file = $KEY" \
    "smtpd_tls_security_level = may" "smtpd_relay_restrictions = permit_mynetworks, reject" \
    "virtual_mailbox_domains = regexp:/etc/postfix/pccomm_domains" \
    "virtual_mailbox_maps = static:Maildir/" "virtual_mailbox_base = $BASE" \
    "virtual_uid_maps = static:$(id -u vmail)" "virtual_gid_maps = static:$(id -g vmail)" \
    "virtual_mailbox_limit = 0" "message_size_limit = 0" \
    "maillog_file = /var/log/postfix.log"
postconf -M "submission/inet=submission inet n - n - - smtpd"
postconf -P "submission/inet/smtpd_tls_security_level=encrypt"
newaliases

# a restart, not a reload: inet_interfaces changes only on start
if postfix status >/dev/null 2>&1; then postfix stop >/dev/null 2>&1; fi
postfix start >/dev/null 2>&1
for _ in $(seq 1 30); do
    (exec 3<>/dev/tcp/127.0.0.1/587) 2>/dev/null && break
    sleep 1
done
(exec 3<>/dev/tcp/127.0.0.1/587) 2>/dev/null || { echo "smtp.sh: postfix does not listen on 587" >&2; exit 1; }
echo "smtp.sh: postfix on $HOST:587 (STARTTLS), mail in $BASE/Maildir/new"
