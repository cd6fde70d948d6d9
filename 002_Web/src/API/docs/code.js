// API documentation page: sends a method's request from the page and shows the answer.
// A method's responseCopy keeps a value of its answer (e.g. the access token) in Docs.API.clipboard, which fills the headers of the other methods.
var ApiCode = {
    valueAt: function (obj, path) {
        var parts = path.split('.');
        for (var i = 0; i < parts.length && obj !== undefined && obj !== null; i++) obj = obj[parts[i]];
        return obj;
    },
    tryIt: function (div, url, method) {
        var uri = ApiDocs.el('input');
        uri.size = 80;
        if (method.uriParameters) {
            var query = [];
            for (var i = 0; i < method.uriParameters.length; i++) {
                var parameter = method.uriParameters[i];
                var example = parameter.fields ? ApiDocs.example(parameter.fields) : {};
                if (!parameter.fields) example[parameter.name] = parameter.value;
                for (var name in example) {
                    if (example[name] !== '' && typeof example[name] !== 'object') query.push(encodeURIComponent(name) + '=' + encodeURIComponent(example[name]));
                }
            }
            uri.value = '?' + query.join('&');
        }
        div.appendChild(uri);
        var body = null;
        if (method.bodyParameters) {
            body = ApiDocs.el('textarea');
            var parameters = method.bodyParameters;
            body.value = JSON.stringify(parameters.length == 1 && parameters[0].fields ? ApiDocs.example(parameters[0].fields) : ApiDocs.example(parameters), null, 2);
            div.appendChild(body);
        }
        var button = ApiDocs.el('button', 'Send');
        button.type = 'button';
        var output = ApiDocs.el('pre');
        button.onclick = function () { ApiCode.send(url + uri.value, method, body ? body.value : null, output); };
        div.appendChild(button);
        div.appendChild(output);
    },
    send: function (url, method, body, output) {
        var request = new XMLHttpRequest();
        request.open(method.type, url);
        request.setRequestHeader('Content-Type', 'application/json');
        var clipboard = Docs.API.clipboard;
        for (var i = 0; i < (method.headers || []).length; i++) {
            var header = method.headers[i];
            if (clipboard[header.field]) request.setRequestHeader(header.name, clipboard[header.field]);
        }
        request.onload = function () {
            output.textContent = request.status + '\n' + request.responseText;
            var copy = method.responseCopy;
            if (copy && request.status == copy.statusCode) {
                var value = ApiCode.valueAt(JSON.parse(request.responseText), copy.field);
                if (value !== undefined) clipboard[copy.field] = copy.format ? copy.format.replace('{0}', value) : value;
            }
        };
        request.send(body);
    }
};
