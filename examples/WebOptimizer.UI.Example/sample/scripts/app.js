// Application start
function start(name) {
    var greeting = "Hello, " + name;
    return greeting;
}
