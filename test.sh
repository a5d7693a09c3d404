# Starts the page and checks each job through HTTP.
set -m
bash run.sh &
server=$!
url=http://localhost:8080/
page=$(curl -sf --retry 30 --retry-all-errors --retry-delay 1 $url)
passed=0 failed=0
check() { grep -q "$1" <<< "$2" && passed=$((passed + 1)) || { failed=$((failed + 1)); echo "failed: $1"; }; }
check '<td>Rome</td><td>Sunny</td>' "$page"
hidden=$(sed -n 's/.*name="\(__[A-Z]*\)" id="[^"]*" value="\([^"]*\)".*/--data-urlencode \1=\2/p' <<< "$page")
curl -so /dev/null $url -d 'dropDownList=Rome&textBox=Windy&button=Update' $hidden
check '<td>Rome</td><td>Windy</td>' "$(curl -s $url)"
echo "$passed passed, $failed failed"
kill -- -$server
[ $failed = 0 ]
