// The main page: refreshes the session information and the notifications, and takes back the
// values that help lists choose for the text boxes of the windows (see Window.js).
var TooltipLoadingText = '';

function CallInternalService(method, onResult) {
    var request = new XMLHttpRequest();
    request.open('POST', 'WebServices/wsInternal.asmx/' + method, true);
    request.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    request.onload = function () {
        if (request.status == 200) onResult(JSON.parse(request.responseText).d);
    };
    request.send('{}');
}

function RefreshSessionInformation() {
    CallInternalService('GetSessionInformation', function (information) {
        if (information == '[NOSESSION]') { window.location.href = window.location.href; return; }
        var div = document.querySelector('.cDesktopSessionInformation');
        if (div) div.innerHTML = information;
    });
}

function checkNotifications() {
    CallInternalService('CheckNotifications', function (result) {
        if (!result) return;
        var notification = eval('(' + result + ')');
        var img = document.querySelector('.cMainPageNotification img');
        var count = document.querySelector('.cMainPageNotificationsCount');
        if (img) { img.src = notification.imageURL; img.title = notification.tooltip; }
        if (count) {
            count.textContent = notification.totalNew;
            count.style.visibility = notification.totalNew > 0 ? 'visible' : 'hidden';
        }
    });
}

function OnLoad(sessionInformationTimeout, notificationRefreshTimeout) {
    if (sessionInformationTimeout > 0) setInterval(RefreshSessionInformation, sessionInformationTimeout);
    if (notificationRefreshTimeout > 0) setInterval(checkNotifications, notificationRefreshTimeout);
}

// MobileUse: 0 automatic (a touch device counts as mobile), 1 yes, 2 no.
function CheckMobiles(mobileUse) {
    var mobile = mobileUse == 1 || (mobileUse == 0 && 'ontouchstart' in window);
    if (mobile) document.body.className += ' cMobile';
}

function CanOpenToolboxWindow() {
    return !Windows['Toolbox'];
}

// A help list window (windowId) chose a value for a text box of its parent window.
function UpdateTextbox(windowId, parentId, textboxId, value, closeWindow, fireOnChange) {
    WindowExecute(parentId, "var t=document.getElementById('" + textboxId + "'); if(t){ t.value=" + JSON.stringify(value) + "; "
        + (fireOnChange ? "if(t.onchange) t.onchange(); " : "") + "t.focus(); }", closeWindow ? windowId : '');
}

function SetFocusOnTextBox(windowId, parentId, textboxId, closeWindow) {
    WindowExecute(parentId, "var t=document.getElementById('" + textboxId + "'); if(t) t.focus();", closeWindow ? windowId : '');
}

// A POS report screen wrote its report: its window closes and the report file, if any, opens in
// a window of its own.
function POSReportClose(id, url) {
    WindowClose(id);
    if (url) OpenWindow('ViewReport' + id, '', url, 800, 600);
}
function ArticleReportClose(url) { POSReportClose('reportPOSArticles', url); }
function FamilyReportClose(url) { POSReportClose('reportPOSFamilies', url); }
function PaymentTypeReportClose(url) { POSReportClose('reportPOSPaymentTypes', url); }
function TerminalCashFlowReportClose(url) { POSReportClose('reportPOSTerminalCashFlow', url); }
function TotalsByDayReportClose(url) { POSReportClose('reportPOSTotalsByDay', url); }
function TotalsByHoursReportClose(url) { POSReportClose('reportPOSTotalsByHours', url); }
function UserReportClose(url) { POSReportClose('reportPOSUsers', url); }

// A control's tooltip (ResourceTools.UpdateTooltip writes the calls into the windows): its text,
// URL-encoded, shows beside the mouse until the mouse leaves the control.
function showDetails(e, text, file) {
    var tip = document.getElementById('DIVTooltip');
    if (!tip) {
        tip = document.createElement('div');
        tip.id = 'DIVTooltip';
        tip.style.cssText = 'position:absolute;z-index:100000;background:#ffffe0;border:1px solid #808080;padding:2px';
        document.body.appendChild(tip);
    }
    var x = e.clientX, y = e.clientY, frame = e.view && e.view.frameElement;
    if (frame) { var r = frame.getBoundingClientRect(); x += r.left; y += r.top; }
    tip.textContent = decodeURIComponent(text.replace(/\+/g, ' '));
    tip.style.left = (x + 12) + 'px';
    tip.style.top = (y + 12) + 'px';
    tip.style.display = 'block';
}

function hideTooltip(e) {
    var tip = document.getElementById('DIVTooltip');
    if (tip) tip.style.display = 'none';
}
