// The about box (LanriVik/AboutBox.aspx) starts this on load: its information scrolls up in its
// panel, and starts again from the top at its end.
function InitializeMarquee() {
    var panel = document.getElementById('panelInfo');
    if (!panel) return;
    panel.style.height = '200px';
    panel.style.overflow = 'hidden';
    setInterval(function () {
        panel.scrollTop = panel.scrollTop + panel.clientHeight < panel.scrollHeight ? panel.scrollTop + 1 : 0;
    }, 60);
}
