#!/usr/bin/env bash
# Builds the graph server stand-in (src/, see GraphServerMain.java) into graph-server-main.jar with javac and
# jar, on Debian's libapache-jena-java and default-jdk-headless. The jar goes where a Debug build looks for it
# (EnvPaths.GraphServerDir: Graph.Server/target under the folder that holds the solution), or into the folder
# given as the first argument. Its manifest lists the Jena jars and the jars of the packages Jena depends on
# (Class-Path), so `java -jar graph-server-main.jar` and `java -cp "<that folder>/*" tdb2.tdbloader` both run.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
out="${1:-$here/../../Graph.Server/target}"
mkdir -p "$out"
out="$(cd "$out" && pwd)"

# The jars in /usr/share/java of a Debian package.
jars_of() { dpkg -L "$1" 2>/dev/null | grep -E '^/usr/share/java/[^/]+\.jar$' || true; }
# The packages a Debian package depends on (first choice of each alternative).
depends_of() { dpkg-query -W -f='${Depends}' "$1" 2>/dev/null | tr ',' '\n' | sed -E 's/\|.*//; s/\(.*\)//; s/^ +//; s/ +$//' | grep -v '^$' || true; }

packages="libapache-jena-java"
for p in $(depends_of libapache-jena-java); do
  packages="$packages $p $(depends_of "$p")"
done

classpath=()
for p in $(echo "$packages" | tr ' ' '\n' | grep -- '-java$' | sort -u); do
  for j in $(jars_of "$p"); do
    name="$(basename "$j")"
    # Jena's own command-line tools stay out (this jar has its own tdb2.tdbloader); of SLF4J only the API
    # and the simple logger (to stderr), so that one binding is found.
    case "$name" in
      jena-cmds*) continue ;;
      slf4j-api*|slf4j-simple*) ;;
      *slf4j*) continue ;;
    esac
    # The versioned file of a jar that also stands under its plain name is left out.
    [[ "$name" =~ -[0-9][0-9.]*(-[a-z]+)?\.jar$ ]] && [ -e "/usr/share/java/${name%%-[0-9]*}.jar" ] && continue
    classpath+=("$j")
  done
done

work="$(mktemp -d)"
trap 'rm -rf "$work"' EXIT
javac -nowarn -encoding UTF-8 -d "$work/classes" -cp "$(IFS=:; echo "${classpath[*]}")" \
  $(find "$here/src" -name '*.java')

# Debian's jena-core holds Jena's Xerces classes under xerces.* but their message bundles under
# org/apache/jena/ext/xerces/, where they are not found (the first xsd datatype fails to initialise);
# the bundles are copied into this jar under the name the classes look for.
(cd "$work" && unzip -q -o /usr/share/java/jena-core.jar 'org/apache/jena/ext/xerces/*.properties' -d bundles)
mkdir -p "$work/classes/xerces"
cp -r "$work/bundles/org/apache/jena/ext/xerces/." "$work/classes/xerces/"

{
  echo "Main-Class: graphserver.GraphServerMain"
  # Manifest lines are at most 72 bytes; longer values go on continuation lines that start with a space.
  echo "Class-Path: ${classpath[*]}" | fold -w 70 | sed '2,$s/^/ /'
} > "$work/manifest.txt"
jar --create --file "$out/graph-server-main.jar" --manifest "$work/manifest.txt" -C "$work/classes" .
echo "$out/graph-server-main.jar"
