# Test: the client prints the stand-in's updates and their rate.
dotnet build src/wccoa/WCCOAClientExample1 || exit 1
(sleep 4; echo "Sys:A 1"; echo "Sys:B 2"; sleep 6; echo "Sys:C 3") | timeout 30 python3 stubs/proxy.py &
sleep 1
timeout 30 dotnet run --no-build --project src/wccoa/WCCOAClientExample1 x 127.0.0.1 root > test.out
grep -qxF " Sys:B" test.out && grep -Eqx "[0-9.E+-]+" test.out && echo "1 passed, 0 failed" && exit
echo "0 passed, 1 failed"; exit 1
