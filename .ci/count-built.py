#!/usr/bin/env python3
"""Prints how many of the first commit's source files each part compiles, and the total.

A file is compiled when it is under a part's src/ and not named in that part's not-yet-built.txt.
A file renamed or moved since is looked for under its new path.
"""
import os, subprocess, sys

root = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
os.chdir(root)
first = subprocess.run(["git", "rev-list", "--max-parents=0", "HEAD"], capture_output=True,
                       text=True, check=True).stdout.split()[-1]
files = subprocess.run(["git", "ls-tree", "-r", "--name-only", first], capture_output=True,
                       text=True, check=True).stdout.split("\n")
status = subprocess.run(["git", "diff", "--name-status", "-M", "-z", first], capture_output=True,
                        text=True, check=True).stdout.split("\0")
renamed = {}
i = 0
while i < len(status) - 1:
    if status[i].startswith("R"):
        renamed[status[i + 1]] = status[i + 2]
        i += 3
    else:
        i += 2
total = built = 0
for part in sorted({f.split("/")[0] for f in files if "/src/" in f}):
    mine = [f[len(part) + 1:] for f in files if f.startswith(part + "/src/")]
    listed = set()
    nyb = os.path.join(part, "not-yet-built.txt")
    if os.path.exists(nyb):
        with open(nyb, encoding="utf-8") as f:
            listed = {line.split("\t")[0].strip() for line in f if line.strip()}
    now = [renamed.get(part + "/" + m, part + "/" + m) for m in mine]
    compiled = [p for p in now if p.split("/", 1)[1] not in listed and os.path.exists(p)]
    total += len(mine)
    built += len(compiled)
    print(f"{part}: {len(compiled)} of {len(mine)} first-commit files compiled")
print(f"compiled: {built} of {total} first-commit files ({100.0 * built / max(total, 1):.1f}%)")
