// Tooltips of the main page (ResourceTools.UpdateTooltip): a control of any window calls
// top.showDetails with its tooltip text (URL-encoded) and the tooltip page's address on mouse
// over, and hideTooltip on mouse out. The text shows in a box beside the mouse.
function showDetails(event, text, url) {
    var tip = document.getElementById('Tooltip');
    if (!tip) {
        tip = document.createElement('div');
        tip.id = 'Tooltip';
        tip.className = 'cTooltip';
        document.body.appendChild(tip);
    }
    tip.textContent = decodeURIComponent(text.replace(/\+/g, ' '));
    var x = event.clientX, y = event.clientY, frame = event.view && event.view.frameElement;
    if (frame) {
        var r = frame.getBoundingClientRect();
        x += r.left;
        y += r.top;
    }
    tip.style.left = (x + 12) + 'px';
    tip.style.top = (y + 12) + 'px';
    tip.style.display = 'block';
}

function hideTooltip(event) {
    var tip = document.getElementById('Tooltip');
    if (tip) tip.style.display = 'none';
}
