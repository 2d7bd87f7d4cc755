# make test: build the stand-ins, the program and the tests, and run the tests under Xvfb.
# make run [ROLE=-Factory|-Dealer]: start the program with the printer stand-in on /tmp/ttyPRN.
OUT = src/bin/Debug/net48
XUNIT = $(HOME)/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
REGISTRY = /etc/mono/registry/LocalMachine/software/printer utility tool
PRELOAD = LD_PRELOAD=$(CURDIR)/stubs/libfakeserial.so

build:
	gcc -shared -fPIC -o stubs/libfakeserial.so stubs/fakeserial.c -ldl
	gcc -shared -fPIC -o stubs/libshell32.so stubs/shell32.c
	dotnet build tests/Tests.csproj

test: build
	xvfb-run -a env $(PRELOAD) mono $(XUNIT) tests/bin/Debug/net48/Tests.dll -parallel none -noshadow

run: build
	mkdir -p "$(REGISTRY)"
	echo '<values><value name="Version" type="string">1.0.0</value></values>' > "$(REGISTRY)/values.xml"
	python3 stubs/printer.py /tmp/ttyPRN --log /tmp/printer.log & \
	cd stubs && $(if $(DISPLAY),,xvfb-run -a) env $(PRELOAD) mono ../$(OUT)/PrinterUtility.exe $(ROLE); \
	kill $$!

.PHONY: build test run
