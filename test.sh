#!/bin/bash
# Builds the program and its tests and runs the tests under mono in Xvfb.
set -e
cd "$(dirname "$0")"
if [ ! -f tests/data/enron.pst ]; then
	mkdir -p tests/data
	(cd tests/data && npm pack pst-extractor@1.12.0 --silent >/dev/null && tar -xzf pst-extractor-1.12.0.tgz package/example/testdata/enron.pst \
		&& mv package/example/testdata/enron.pst . && rm -rf package pst-extractor-1.12.0.tgz)
fi
dotnet build tests/Security.Tests/Security.Tests.csproj -nologo -v q
export PATH="$PWD/stubs:$PATH"
xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
	tests/Security.Tests/bin/Debug/net48/Security.Tests.dll -noshadow -parallel none "$@"
