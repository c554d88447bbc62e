#!/bin/sh
# Regenerates the test CSD files of this folder with openssl (the files are committed;
# this script documents how they were made). Nothing here is a real SAT certificate:
# a throw-away test CA signs CSD-like certificates for SAT's test RFCs.
#   csd.cer      CSD of EKU9003173C9 (DER), serial "30001000000500003416", 2017-01-01..2035-12-31
#   csd.key      its private key, encrypted PKCS#8 DER, password 12345678a
#   otro.key     another key (same password) that does not match csd.cer
#   otro_rfc.cer CSD of another SAT test RFC (XIA190128J61), with the key of csd.cer
#   csd_comillas.key the key of csd.cer under a password with quotes and spaces: Clave "de" prueba
# Usage: sh make_csd.sh   (writes into the folder of this script)
set -e
cd "$(dirname "$0")"
PASS=12345678a
T=$(mktemp -d)
trap 'rm -rf "$T"' EXIT

cat > "$T/ca.cnf" <<CNF
[ ca ]
default_ca = testca
[ testca ]
dir = $T
database = $T/index.txt
new_certs_dir = $T
serial = $T/serial
default_md = sha256
policy = anything
unique_subject = no
copy_extensions = none
email_in_dn = no
[ anything ]
commonName = optional
[ req ]
distinguished_name = dn
prompt = no
[ dn ]
CN = AC DE PRUEBAS MITERIA
[ v3_ca ]
basicConstraints = critical, CA:TRUE
keyUsage = critical, keyCertSign, cRLSign
subjectKeyIdentifier = hash
[ v3_csd ]
basicConstraints = CA:FALSE
keyUsage = critical, digitalSignature, nonRepudiation
subjectKeyIdentifier = hash
authorityKeyIdentifier = keyid
CNF
touch "$T/index.txt"

# throw-away test CA
openssl req -new -x509 -newkey rsa:2048 -nodes -keyout "$T/ca.pem" -out "$T/ca.crt" \
  -days 7300 -config "$T/ca.cnf" -extensions v3_ca 2>/dev/null

# issue SUBJECT KEYFILE SAT-SERIAL OUTFILE
issue() {
  openssl req -new -key "$2" -out "$T/req.csr" -utf8 -config "$T/ca.cnf" -subj "$1"
  # certificate serial = the ASCII digits of the SAT serial written in hex
  printf '%s' "$3" | od -An -tx1 | tr -d ' \n' > "$T/serial"
  echo >> "$T/serial"
  openssl ca -batch -config "$T/ca.cnf" -in "$T/req.csr" -cert "$T/ca.crt" -keyfile "$T/ca.pem" \
    -extensions v3_csd -preserveDN -notext -utf8 \
    -startdate 20170101000000Z -enddate 20351231235959Z -out "$T/out.crt" 2>/dev/null
  openssl x509 -in "$T/out.crt" -outform DER -out "$4"
}

openssl genrsa -out "$T/csd.pem" 2048 2>/dev/null
openssl genrsa -out "$T/otro.pem" 2048 2>/dev/null

# SAT CSD subject: the RFC in x500UniqueIdentifier ("RFC / RFC of the legal representative"),
# the CURP in serialNumber, and OU (the branch) last: CSDs carry OU, FIEL certificates do not.
issue "/CN=ESCUELA KEMPER URGATE SA DE CV/name=ESCUELA KEMPER URGATE SA DE CV/O=ESCUELA KEMPER URGATE SA DE CV/x500UniqueIdentifier=EKU9003173C9 \/ XAXX010101000/serialNumber= \/ XEXX010101HNEXXXA4/OU=Escuela Kemper Urgate" \
  "$T/csd.pem" 30001000000500003416 csd.cer
issue "/CN=XENON INDUSTRIAL ARTICLES SA DE CV/name=XENON INDUSTRIAL ARTICLES SA DE CV/O=XENON INDUSTRIAL ARTICLES SA DE CV/x500UniqueIdentifier=XIA190128J61 \/ XAXX010101000/serialNumber= \/ XEXX010101HNEXXXA4/OU=Xenon Industrial Articles" \
  "$T/csd.pem" 30001000000500003417 otro_rfc.cer

# encrypted PKCS#8 DER keys, as SAT delivers them
openssl pkcs8 -topk8 -v2 des3 -in "$T/csd.pem" -outform DER -out csd.key -passout pass:$PASS
openssl pkcs8 -topk8 -v2 des3 -in "$T/otro.pem" -outform DER -out otro.key -passout pass:$PASS
openssl pkcs8 -topk8 -v2 des3 -in "$T/csd.pem" -outform DER -out csd_comillas.key -passout 'pass:Clave "de" prueba'
chmod 644 csd.cer csd.key otro.key otro_rfc.cer csd_comillas.key
