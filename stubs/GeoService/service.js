#!/usr/bin/env node
// Stand-in for the two web servers the program calls by fixed address: the geocoder that YahooGeoCode
// asks for a city's coordinates (My Robots, Find) and the version.txt that Help > Check For Latest
// EZ-Builder Version reads. It listens on 127.0.0.1 (port 8094, or the second argument) as the HTTP
// proxy named by http_proxy, prints every request with its answer, and passes nothing on: any other
// address gets an error. Coordinates come from the npm package zipcodes; version.txt answers VERSION.
// Start it with: npm ci --prefix stubs/GeoService && node stubs/GeoService/service.js VERSION [port]
const http = require("http");
const zipcodes = require("zipcodes");

const [version, port = "8094"] = process.argv.slice(2);
if (!version) {
    console.error("usage: node service.js VERSION [port]");
    process.exit(1);
}

function geocode(query) {
    const city = query.get("city") || "", state = query.get("state") || "";
    const place = zipcodes.lookupByName(city, state)[0];
    if (!place)
        return [400, "text/xml", `<Error><Message>No place named ${city}, ${state}</Message></Error>`];
    return [200, "text/xml", `<ResultSet><Result><Latitude>${place.latitude}</Latitude>` +
        `<Longitude>${place.longitude}</Longitude></Result></ResultSet>`];
}

function route(url) {
    const where = url.host + url.pathname;
    if (where === "local.yahooapis.com/MapsService/V1/geocode")
        return geocode(url.searchParams);
    if (where === "www.vendor.example/EZ-Builder/version.txt")
        return [200, "text/plain", version];
    return [502, "text/plain", "Not served by this stand-in, which reaches no network"];
}

const server = http.createServer((req, res) => {
    const [status, type, body] = route(new URL(req.url, "http://" + req.headers.host));
    console.log(req.method, req.url, "->", status, body);
    res.writeHead(status, { "Content-Type": type });
    res.end(body);
});
server.on("connect", (req, socket) => {
    console.log(req.method, req.url, "-> 502");
    socket.end("HTTP/1.1 502 Not served by this stand-in\r\n\r\n");
});
server.listen(Number(port), "127.0.0.1");
