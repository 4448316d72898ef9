#!/usr/bin/env bash
# Lists 21 messages: only the newest 20 come out, newest first.
cd "$(dirname "$0")/.."
export GRAPH_MAILBOX=$(mktemp -d)
mkdir $GRAPH_MAILBOX/Inbox
for i in {1..21}; do
    printf 'From: s%s@x.org\nDate: %s Jan 2026 10:00 +0000\nSubject: M%s\n\n' $i $i $i > $GRAPH_MAILBOX/Inbox/$i.eml
done
output=$(dotnet run --no-build 2>&1)
lines=$(grep -E '^[0-9-]{10} ' <<< "$output")
rm -r $GRAPH_MAILBOX
if [ $(wc -l <<< "$lines") = 20 ] && [ "$(head -1 <<< "$lines")" = "2026-01-21 s21@x.org: M21" ]; then
    echo "1 passed, 0 failed"
else
    echo "$output"
    echo "0 passed, 1 failed"
    exit 1
fi
