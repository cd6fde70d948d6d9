// API documentation page: lists the API changes (DocsChanges.changes, from API/docs/changelog.json when there is one).
var ApiChangelog = {
    render: function () {
        var changes = DocsChanges.changes;
        if (!changes || !changes.length) return;
        var root = document.getElementById('apiChanges');
        root.appendChild(ApiDocs.el('h2', 'Changes'));
        var ul = ApiDocs.el('ul');
        for (var i = 0; i < changes.length; i++) {
            var change = changes[i];
            ul.appendChild(ApiDocs.el('li', typeof change === 'string' ? change : JSON.stringify(change)));
        }
        root.appendChild(ul);
    }
};
