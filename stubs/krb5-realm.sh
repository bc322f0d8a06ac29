# Stand-in for Active Directory: a local MIT Kerberos realm, CALROZO.TEST, from Debian's packages
# krb5-kdc, krb5-admin-server and krb5-user, against which the program's Negotiate sign-in runs
# unchanged. Source it from the project's root (". stubs/krb5-realm.sh"): it makes the realm in .krb5/
# once (the user calrozo, password calrozo, and the service HTTP/localhost in a keytab), starts its
# KDC on 127.0.0.1, gets the user's ticket and exports KRB5_CONFIG, KRB5_KDC_PROFILE, KRB5_KTNAME and
# KRB5CCNAME. The system's /etc/krb5.conf stays untouched.
krb5_dir="$PWD/.krb5"
krb5_port="${KRB5_PORT:-18088}"
export KRB5_CONFIG="$krb5_dir/krb5.conf" KRB5_KDC_PROFILE="$krb5_dir/kdc.conf"
export KRB5_KTNAME="FILE:$krb5_dir/http.keytab" KRB5CCNAME="FILE:$krb5_dir/ccache"
if [ ! -f "$krb5_dir/http.keytab" ]; then
    rm -rf "$krb5_dir" && mkdir -p "$krb5_dir"
    cat > "$KRB5_CONFIG" <<CONF
[libdefaults]
    default_realm = CALROZO.TEST
    rdns = false
    dns_canonicalize_hostname = false
    dns_lookup_kdc = false
    dns_lookup_realm = false
[realms]
    CALROZO.TEST = {
        kdc = 127.0.0.1:$krb5_port
    }
[domain_realm]
    localhost = CALROZO.TEST
CONF
    cat > "$KRB5_KDC_PROFILE" <<CONF
[kdcdefaults]
    kdc_ports = $krb5_port
    kdc_tcp_ports = $krb5_port
[realms]
    CALROZO.TEST = {
        database_name = $krb5_dir/principal
        key_stash_file = $krb5_dir/stash
    }
[logging]
    kdc = FILE:$krb5_dir/kdc.log
CONF
    kdb5_util create -s -r CALROZO.TEST -P "$(openssl rand -hex 16)" > /dev/null 2>&1
    kadmin.local -q "addprinc -pw calrozo calrozo" > /dev/null 2>&1
    kadmin.local -q "addprinc -randkey HTTP/localhost" > /dev/null 2>&1
    kadmin.local -q "ktadd -k $krb5_dir/http.keytab HTTP/localhost" > /dev/null 2>&1
fi
if ! (exec 3<> "/dev/tcp/127.0.0.1/$krb5_port") 2> /dev/null; then
    krb5kdc -n > /dev/null 2>&1 &
    for _ in $(seq 50); do
        (exec 3<> "/dev/tcp/127.0.0.1/$krb5_port") 2> /dev/null && break
        sleep 0.2
    done
fi
echo calrozo | kinit calrozo > /dev/null
