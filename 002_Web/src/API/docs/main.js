// API documentation page: lists the categories, controllers and methods of Docs.API (built by API/_default.aspx).
var ApiDocs = {
    el: function (tag, text, cls) {
        var e = document.createElement(tag);
        if (text !== undefined && text !== null) e.appendChild(document.createTextNode(text));
        if (cls) e.className = cls;
        return e;
    },
    // Example value of a field list, from the defaults the server gives
    example: function (fields) {
        var obj = {};
        for (var i = 0; i < (fields || []).length; i++) {
            var f = fields[i];
            if (f.fields) obj[f.name] = f.type.indexOf('[]') > 0 ? [ApiDocs.example(f.fields)] : ApiDocs.example(f.fields);
            else obj[f.name] = f.values ? f.values : f.value;
        }
        return obj;
    },
    fieldList: function (title, fields) {
        var div = ApiDocs.el('div');
        div.appendChild(ApiDocs.el('b', title));
        var ul = ApiDocs.el('ul');
        for (var i = 0; i < fields.length; i++) {
            var f = fields[i];
            var li = ApiDocs.el('li', f.name + ' : ' + f.type + (f.required ? ' (required)' : '') + (f.requiresAtLeastOne ? ' (at least one)' : '') + (f.placeholder ? ' ' + f.placeholder : ''));
            if (f.typeEnumDetails) li.appendChild(document.createTextNode(' [' + f.typeEnumDetails.map(function (e) { return e.name + '=' + e.value; }).join(', ') + ']'));
            if (f.fields && f.fields.length) li.appendChild(ApiDocs.fieldList('', f.fields));
            ul.appendChild(li);
        }
        div.appendChild(ul);
        return div;
    },
    render: function () {
        var api = Docs.API, root = document.getElementById('apiDocs');
        root.appendChild(ApiDocs.el('h1', api.title + ' API'));
        for (var c = 0; c < api.categories.length; c++) {
            var cat = api.categories[c];
            root.appendChild(ApiDocs.el('h2', cat.name));
            for (var k = 0; k < cat.controllers.length; k++) {
                var ctrl = cat.controllers[k];
                root.appendChild(ApiDocs.el('h3', ctrl.name + (ctrl.requiresAuthentication ? ' (token)' : '')));
                if (ctrl.description) root.appendChild(ApiDocs.el('p', ctrl.description));
                for (var m = 0; m < ctrl.methods.length; m++) {
                    root.appendChild(ApiDocs.method(api, cat, ctrl, ctrl.methods[m]));
                }
            }
        }
    },
    method: function (api, cat, ctrl, method) {
        var div = ApiDocs.el('div', null, 'apiMethod');
        var url = api.baseAddress + '/' + cat.name + '/' + ctrl.name;
        var head = ApiDocs.el('div');
        head.appendChild(ApiDocs.el('span', method.type, 'apiType'));
        head.appendChild(ApiDocs.el('span', url));
        div.appendChild(head);
        if (method.description) div.appendChild(ApiDocs.el('p', method.description));
        if (method.uriParameters) div.appendChild(ApiDocs.fieldList('URI parameters', method.uriParameters));
        if (method.bodyParameters) div.appendChild(ApiDocs.fieldList('Body', method.bodyParameters));
        if (method.responseHTTPStatusCodes) div.appendChild(ApiDocs.el('p', 'HTTP status: ' + method.responseHTTPStatusCodes.join(', ')));
        if (method.return) div.appendChild(ApiDocs.fieldList('Response', method.return.fields));
        ApiCode.tryIt(div, url, method);
        return div;
    }
};

window.addEventListener('load', function () {
    ApiDocs.render();
    if (window.ApiChangelog) ApiChangelog.render();
});
