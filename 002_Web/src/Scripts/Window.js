// The windows of the main page: every screen opens in a window (a frame over the desktop) that
// these functions open, stack, move, resize and close. The server writes the calls (cWindow).
var Windows = {};
var WindowZIndex = 100;
var WindowProperty = { Draggable: 1, Resizable: 2, VisibleHeader: 4, ShowClose: 8, Center: 128, Modal: 256, Dialog: 512, MustBeUnique: 2048, Minimized: 4096, Maximized: 8192 };

// A window's page knows its window and its parent's from jOS and jOSP.
// A URL that names its window already (jOS) is kept as it is.
function WindowAddParameters(url, id, parentId) {
    if (/[?&]jOS=/.test(url)) return url;
    url = url.replace(/([?&])jOSP=[^&]*&?/, '$1').replace(/[?&]$/, '');
    return url + (url.indexOf('?') < 0 ? '?' : '&') + 'jOS=' + encodeURIComponent(id) + '&jOSP=' + encodeURIComponent(parentId || '');
}

function WindowOpen(id, title, url, width, height, properties, notification, icon, parentId, closeMenu) {
    if (closeMenu && document.activeElement) document.activeElement.blur();
    var existing = Windows[id];
    if (existing) {
        WindowToFront(id);
        if (!(properties & WindowProperty.MustBeUnique)) existing.frame.src = WindowAddParameters(url, id, parentId);
        return;
    }
    var w = { id: id, parentId: parentId, properties: properties };
    if (properties & WindowProperty.Modal) {
        w.overlay = document.createElement('div');
        w.overlay.className = 'cWindowOverlay';
        w.overlay.style.zIndex = ++WindowZIndex;
        document.body.appendChild(w.overlay);
    }
    var div = document.createElement('div');
    div.className = 'cWindow';
    div.id = 'Window_' + id;
    div.style.width = (width > 0 ? width : 640) + 'px';
    var header = document.createElement('div');
    header.className = 'cWindowHeader';
    if (icon) {
        var img = document.createElement('img');
        img.src = icon;
        header.appendChild(img);
    }
    var span = document.createElement('span');
    span.className = 'cWindowTitle';
    span.textContent = title;
    header.appendChild(span);
    var close = document.createElement('a');
    close.className = 'cWindowClose';
    close.href = '#';
    close.textContent = 'x';
    close.onclick = function () { WindowClose(id); return false; };
    header.appendChild(close);
    div.appendChild(header);
    var frame = document.createElement('iframe');
    frame.name = id;
    frame.className = 'cWindowFrame';
    frame.style.height = (height > 0 ? height : 420) + 'px';
    frame.src = WindowAddParameters(url, id, parentId);
    div.appendChild(frame);
    div.onmousedown = function () { WindowToFront(id); };
    w.div = div;
    w.frame = frame;
    w.title = span;
    Windows[id] = w;
    document.body.appendChild(div);
    WindowDraggable(w, header);
    if (properties & WindowProperty.Maximized) {
        div.style.left = '0px';
        div.style.top = '0px';
        div.style.width = window.innerWidth + 'px';
        frame.style.height = (window.innerHeight - header.offsetHeight) + 'px';
    } else {
        WindowCenter(w);
    }
    WindowToFront(id);
}

function WindowCenter(w) {
    w.div.style.left = Math.max(0, (window.innerWidth - w.div.offsetWidth) / 2) + 'px';
    w.div.style.top = Math.max(0, (window.innerHeight - w.div.offsetHeight) / 2) + 'px';
}

function WindowDraggable(w, header) {
    header.onmousedown = function (e) {
        var dx = e.clientX - w.div.offsetLeft, dy = e.clientY - w.div.offsetTop;
        document.onmousemove = function (m) { w.div.style.left = (m.clientX - dx) + 'px'; w.div.style.top = (m.clientY - dy) + 'px'; };
        document.onmouseup = function () { document.onmousemove = null; document.onmouseup = null; };
    };
}

function WindowToFront(id) {
    var w = Windows[id];
    if (w) w.div.style.zIndex = ++WindowZIndex;
}

function WindowClose(id) {
    var w = Windows[id];
    if (!w) return;
    w.div.parentNode.removeChild(w.div);
    if (w.overlay) w.overlay.parentNode.removeChild(w.overlay);
    delete Windows[id];
}

function WindowCloseAll() {
    for (var id in Windows) if (typeof Windows[id] == 'object' && Windows[id].div) WindowClose(id);
}

function WindowResize(id, width, height, center) {
    var w = Windows[id];
    if (!w) return;
    w.div.style.width = width + 'px';
    w.frame.style.height = height + 'px';
    if (center) WindowCenter(w);
}

function WindowSetTitle(id, title) {
    var w = Windows[id];
    if (w) w.title.textContent = title;
}

function WindowRefresh(id) {
    var w = Windows[id];
    if (w) w.frame.contentWindow.location.reload();
    else if (!id) window.location.reload();
}

function WindowRefreshMain(showProgress) {
    if (showProgress) document.body.className += ' cWaiting';
    window.location.href = window.location.href;
}

// Runs a script in a window's page ('' is the main page), and then closes the caller's window
// when one is named (a message box answered, a progress box done); a failure is written to the
// console with the page class that asked.
function WindowExecute(id, script, callerId, callerClass) {
    var target = id ? (Windows[id] ? Windows[id].frame.contentWindow : null) : window;
    if (target) {
        try { target.eval(script); }
        catch (e) { if (window.console) console.error((callerClass || callerId || '') + ': ' + e); }
    }
    if (callerId) setTimeout(function () { WindowClose(callerId); }, 0);
}

function IsWindowOpened(id) {
    return !!Windows[id];
}

function WindowExecuteJavascript(id, script, callerId) {
    WindowExecute(id, script, callerId);
}

// The forms that some pages call: OpenWindow(id, title, url, width, height, ...) opens a modal
// window; Windows.getWindow(id) and Windows.close(id).
function OpenWindow(id, title, url, width, height) {
    WindowOpen(id, title, url, parseInt(width), parseInt(height), WindowProperty.Dialog | WindowProperty.Modal | WindowProperty.Center | WindowProperty.ShowClose, 0, '', '', false);
}
Windows.getWindow = function (id) { return Windows[id]; };
Windows.close = function (id) { WindowClose(id); };
