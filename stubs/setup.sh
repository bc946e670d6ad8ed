#!/bin/bash
# Builds the native stand-ins (kernel32, J2534 PassThru device) and installs them for Mono:
# libkernel32.so into /usr/local/lib, libj2534.so registered as a PassThru 04.04 device.
# Run as root, from any folder.
set -e
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
bin="$here/bin"
device="FenveZaStub"
mkdir -p "$bin"
gcc -std=c99 -O2 -Wall -fPIC -shared -o "$bin/libkernel32.so" "$here/kernel32/kernel32.c" -ldl
gcc -std=c99 -O2 -Wall -fPIC -shared -o "$bin/libj2534.so" "$here/j2534/j2534.c" -lpthread

install -m 755 "$bin/libkernel32.so" /usr/local/lib/libkernel32.so
ldconfig

key="/etc/mono/registry/LocalMachine/software/passthrusupport.04.04/${device,,}"
mkdir -p "$key"
printf '<values><value name="FunctionLibrary" type="string">%s</value></values>\n' \
    "$bin/libj2534.so" > "$key/values.xml"
echo "stubs installed: /usr/local/lib/libkernel32.so, $key/values.xml"
