#!/usr/bin/env python3
"""Builds a project and leaves out, with the first error as the reason, each of its files that does not compile yet.

    python3 .ci/leave-out.py PART/Assembly.csproj [--fresh]

The files left out stand in the project's ItemGroup labelled LeftOut, one line each with its reason;
a build with -p:LeaveOut=false takes them all in again, to show every error that is left.
--fresh first clears that list, so that files whose gaps are filled come back in.
The project's references must build already (build the parts layer by layer, as in README.md).
"""
import os, re, subprocess, sys, time
from xml.sax.saxutils import escape

ERR = re.compile(r"^(?P<file>/[^(:]+?)\((?P<line>\d+),\d+\): error (?P<code>\w+): (?P<msg>.*?) \[(?P<proj>[^\]]+)\]$")
START = '  <ItemGroup Label="LeftOut" Condition="\'$(LeaveOut)\' != \'false\'">'

def read_left_out(text):
    found = {}
    group = re.search(r'<ItemGroup Label="LeftOut"[^>]*>(.*?)</ItemGroup>', text, re.S)
    text = group.group(1) if group else ""
    for m in re.finditer(r'<(Compile|Page|ApplicationDefinition) Remove="([^"]+)" /> <!-- (.*?) -->', text):
        found[(m.group(1), m.group(2))] = m.group(3)
    return found

NO_START = '\n  <!-- Its start (Main or App) is left out: a library until it compiles. -->\n  <PropertyGroup Label="LeftOutStart" Condition="\'$(LeaveOut)\' != \'false\'">\n    <OutputType>Library</OutputType>\n  </PropertyGroup>\n'

def write_left_out(path, entries, no_start=False):
    text = open(path).read()
    text = text.replace(NO_START, "")
    text = re.sub(r'\n  <!-- Left out until their gaps are filled[^\n]*-->\n  <ItemGroup Label="LeftOut"[^>]*>.*?</ItemGroup>\n', '', text, flags=re.S)
    if entries:
        body = "\n".join(f'    <{k} Remove="{escape(f)}" /> <!-- {r} -->' for (k, f), r in sorted(entries.items(), key=lambda e: (e[0][1], e[0][0])))
        block = f"\n  <!-- Left out until their gaps are filled (the first build error of each); README.md lists them. -->\n{START}\n{body}\n  </ItemGroup>\n"
        text = text.replace("\n</Project>", block + "\n</Project>")
    if no_start:
        text = text.replace("\n</Project>", NO_START + "\n</Project>")
    open(path, "w").write(re.sub(r"\n\n\n+", "\n\n", text))

def reason(code, msg):
    msg = msg.replace("--", "-").replace('"', "'")
    msg = re.sub(r" \(are you missing [^)]*\)", "", msg)
    return f"{code}: {msg}"[:160]

def main():
    proj = os.path.abspath(sys.argv[1])
    pdir = os.path.dirname(proj)
    text = open(proj).read()
    entries = {} if "--fresh" in sys.argv else read_left_out(text)
    no_start = NO_START in text and "--fresh" not in sys.argv
    waits = 0
    for rnd in range(60):
        write_left_out(proj, entries, no_start)
        out = subprocess.run(["dotnet", "build", proj, "-p:BuildProjectReferences=false", "-nologo", "-v:q", "-clp:NoSummary"],
                             capture_output=True, text=True).stdout
        new = {}
        other = []
        for line in out.splitlines():
            m = ERR.match(line.strip())
            if not m:
                if ": error " in line:
                    other.append(line.strip())
                continue
            f = m.group("file")
            if not f.startswith(pdir + "/"):
                other.append(line.strip())
                continue
            rel = os.path.relpath(f, pdir)
            if rel.startswith("obj/"):
                base = os.path.basename(rel).split(".g.")[0].split(".g.i.")[0]
                cands = [os.path.relpath(os.path.join(r, n), pdir) for r, _, ns in os.walk(os.path.join(pdir, "src")) for n in ns if n == base + ".xaml"]
                if not cands:
                    other.append(line.strip())
                    continue
                rel = cands[0]
            if not os.path.exists(os.path.join(pdir, rel)):
                # a #line of generated code names a view that is not there: leave out the generated file
                base = os.path.splitext(os.path.basename(rel.replace("\\", "/")))[0]
                cands = [os.path.relpath(os.path.join(r, n), pdir) for r, _, ns in os.walk(os.path.join(pdir, "src")) for n in ns if n == base + ".g.cs"]
                if not cands:
                    other.append(line.strip())
                    continue
                rel = cands[0]
            rel = rel.replace("/", "\\")
            r = reason(m.group("code"), m.group("msg"))
            if rel.endswith(".xaml"):
                new.setdefault(("ApplicationDefinition" if rel.endswith("App.xaml") else "Page", rel), r)
                if os.path.exists(os.path.join(pdir, rel.replace("\\", "/") + ".cs")):
                    new.setdefault(("Compile", rel + ".cs"), "its view " + os.path.basename(rel.replace("\\", "/")) + " is left out")
            else:
                new.setdefault(("Compile", rel), r)
        new = {k: v for k, v in new.items() if k not in entries}
        if not new:
            if other and all("CS5001" in o for o in other) and not no_start:
                no_start = True
                continue
            if any("CS0006" in o for o in other) and waits < 6:
                waits += 1  # a referenced DLL is being rebuilt: wait for it
                time.sleep(20)
                continue
            if other:
                print("\n".join(sorted(set(other))[:40]))
                print(f"{proj}: errors outside the project's files remain")
                return 1
            print(f"{proj}: builds, {len(entries)} left out")
            return 0
        entries.update(new)
        print(f"round {rnd}: {len(new)} more left out", flush=True)
    return 1

if __name__ == "__main__":
    sys.exit(main())
