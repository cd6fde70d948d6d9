// A printer driven by the browser (connection RemoteXML, processed by the client): the server
// leaves what it is to print in the page's array ContentToBeProcessedInClient (each item the
// Base64 of the bytes with the printer's codes) and registers a call to PeripheralProcessContent
// (InternalReports.cContentToBeProcessedByClient.Process). Each item is posted in turn to the
// printer's address as <print raw="true|false">Base64</print>; then the page's
// PeripheralFinishedExecuting(response), or PeripheralErrorExecuting(response) at the first
// failure, runs. An address with no host is the machine of the browser.
function PeripheralProcessContent(progressID, connectionType, address, printInRawMode) {
    var contents = (window.ContentToBeProcessedInClient || []).splice(0);
    var progress = progressID ? document.getElementById(progressID) : null;
    var url = /^https?:\/\//i.test(address) ? address : 'http://' + (/^:/.test(address) ? 'localhost' : '') + address;
    if (progress) progress.style.display = '';

    function done(ok, response) {
        if (progress) progress.style.display = 'none';
        var callback = ok ? window.PeripheralFinishedExecuting : window.PeripheralErrorExecuting;
        if (callback) callback(response);
    }

    function send(index, response) {
        if (index >= contents.length) return done(true, response);
        var request = new XMLHttpRequest();
        request.open('POST', url, true);
        request.setRequestHeader('Content-Type', 'text/xml; charset=utf-8');
        request.onload = function () {
            if (request.status >= 200 && request.status < 300) send(index + 1, request.responseText);
            else done(false, request.status + ' ' + request.statusText);
        };
        request.onerror = function () { done(false, url); };
        request.send('<?xml version="1.0" encoding="utf-8"?><print raw="' + (printInRawMode ? 'true' : 'false') + '">' + contents[index] + '</print>');
    }

    send(0, '');
}
