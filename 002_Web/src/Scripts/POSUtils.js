// The point of sale (MTransactions/pos.aspx) and its windows (MTransactions/POS*.aspx, the POS
// reports): the functions that their server code writes calls to. The point of sale asks its
// server for an operation by posting back "Operation|parameter" on lnkPostBackWithValidation or
// lnkPostBackWithoutValidation (POS.RunOperation), and reads the answer from the hidden fields
// that the postback brings back: messages, the lines added, the payment's answer, previews.
// Its windows are pages in a frame over it (IFRAME + the window's name), which call it as parent.

var $j = window.$j || window.jQuery;
var RC = window.RC || { ATTENTION: 'ATTENTION' };
var BUTTONOK = 1;

var ePeripheralOperations = { PrintingDocument: 1, PrintingOrder: 2 };
var IsProcessingPeripheralOperation = false;
var CurrentPeripheralOperation = 0;
var ExitProcedure = '';
var cEditArticles = { bEditMode: false, EditMode: function () { this.bEditMode = !this.bEditMode; } };
var POSScriptsPath = document.currentScript ? document.currentScript.src.replace(/[^\/]*$/, '') : '';

function POSElement(id) {
    return document.getElementById(id);
}

function POSValue(id) {
    var element = POSElement(id);
    return !element ? '' : element.value !== undefined ? element.value : element.textContent;
}

function POSJSONObject() {
    return POSValue('txtJSON') ? JSON.parse(POSValue('txtJSON')) : {};
}

// The overlay that keeps the page from clicks while a device or a report works.
function ShowOverlay() {
    var overlay = POSElement('POSOverlay');
    if (!overlay) {
        overlay = document.createElement('div');
        overlay.id = 'POSOverlay';
        overlay.style.cssText = 'position:fixed;left:0;top:0;right:0;bottom:0;z-index:2000';
        document.body.appendChild(overlay);
    }
    overlay.style.display = '';
}

function HideOverlay() {
    var overlay = POSElement('POSOverlay');
    if (overlay) overlay.style.display = 'none';
}

function StartedProcessing() {
    IsProcessingPeripheralOperation = true;
    ShowOverlay();
}

function FinishedProcessing() {
    IsProcessingPeripheralOperation = false;
    HideOverlay();
}

// A printout sent by the browser ended (the point of sale and the close of the day register
// the short form of the printing script, so the page defines these).
function PeripheralFinishedExecuting(response) {
    IsProcessingPeripheralOperation = false;
    CurrentPeripheralOperation = 0;
    HideOverlay();
}

function PeripheralErrorExecuting(response) {
    PeripheralFinishedExecuting(response);
    POSMessage(RC.ATTENTION, response);
}

// A message box: its title, its text (the server's, as HTML), OK and, when asked, a cancel
// button; onClose(ok) runs when it closes.
function POSMessage(title, message, onClose, withCancel) {
    var box = document.createElement('div');
    box.className = 'cPOSMessage';
    box.style.cssText = 'position:fixed;left:25%;top:25%;width:50%;z-index:3000;background:#fff;border:1px solid #000;padding:1em';
    var head = document.createElement('div');
    head.textContent = title || '';
    var text = document.createElement('div');
    text.innerHTML = message || '';
    box.appendChild(head);
    box.appendChild(text);
    function button(caption, ok) {
        var b = document.createElement('button');
        b.type = 'button';
        b.textContent = caption;
        b.onclick = function () {
            box.parentNode.removeChild(box);
            if (onClose) onClose(ok);
        };
        box.appendChild(b);
    }
    button('OK', true);
    if (withCancel) button('x', false);
    document.body.appendChild(box);
}

function OpenMessageModal(title, message, buttons, callback) {
    POSMessage(title, message, function (ok) { if (callback) callback(ok ? BUTTONOK : 0, ''); });
}

function ShowMessage(title, message, buttons) { POSMessage(title, message); }
function ShowMessageBox(title, message) { POSMessage(title, message); }

// Nothing new starts while a printout runs, a postback waits for its answer or a critical
// message waits to be seen.
var POSCriticalMessagePending = false;
function CanFunction() {
    var manager = window.Sys && Sys.WebForms ? Sys.WebForms.PageRequestManager.getInstance() : null;
    return !IsProcessingPeripheralOperation && !POSCriticalMessagePending && !(manager && manager.get_isInAsyncPostBack());
}

// An operation of the point of sale (or the link named, with the operation as its argument).
var POSLastOperation = '';
function myPostBack(operation, validate, linkID, parameter) {
    if (validate && typeof Page_ClientValidate == 'function' && !Page_ClientValidate()) return false;
    POSLastOperation = operation;
    __doPostBack(linkID || (validate ? 'lnkPostBackWithValidation' : 'lnkPostBackWithoutValidation'),
        operation + (parameter === undefined || parameter === null || parameter === '' ? '' : '|' + parameter));
    return true;
}

// The answer of each postback of the point of sale.
function POSEndRequest() {
    var payment = POSPaymentAnswer();
    POSApplyDocumentDetails();
    POSShowMessages(payment);
    POSShowPreviews();
    if (POSLastOperation == 'ExitPOS' && ExitProcedure) {
        var script = ExitProcedure;
        ExitProcedure = '';
        eval(script);
    }
    POSLastOperation = '';
}

// In every page, the overlay goes once the postback's answer is in, unless a printout goes on.
window.addEventListener('load', function () {
    var manager = window.Sys && Sys.WebForms ? Sys.WebForms.PageRequestManager.getInstance() : null;
    if (manager) manager.add_endRequest(function () { if (!IsProcessingPeripheralOperation) HideOverlay(); });
    if (!POSElement('lnkPostBackWithValidation')) return;
    if (manager) manager.add_endRequest(POSEndRequest);
    POSShowMessages(null);
});

// The lines that the server added ("+") or changed ("="), joined by "|||", or "=" and the line
// whose group start changed: drawn in the orders panel, then the field is emptied so that the
// next postback does not send them back.
function POSApplyDocumentDetails() {
    var field = POSElement('txtDocumentDetailsJson'), panel = POSElement('PanelOrdersInside');
    if (!field || !field.value || !panel) return;
    var text = field.value;
    field.value = '';
    if (text.charAt(0) == '=') {
        var group = JSON.parse(text.substring(1));
        var separated = panel.querySelector(".cDD[data-id='" + group.id + "']");
        if (separated) separated.classList.toggle('cSep', group.sg);
        return;
    }
    text.split('|||').forEach(function (entry) {
        var detail = JSON.parse(entry);
        var holder = document.createElement('div');
        holder.innerHTML = detail.html;
        var line = holder.firstChild, old = panel.querySelector(".cDD[data-id='" + detail.id + "']");
        if (detail.o == '=' && old) {
            Array.prototype.forEach.call(old.querySelectorAll('.cDD'), function (child) { line.appendChild(child); });
            old.parentNode.replaceChild(line, old);
        } else {
            panel.appendChild(line);
        }
    });
}

// A click on a line selects it, or lets it go; the operations on lines take the selected ones.
document.addEventListener('click', function (e) {
    var line = e.target.closest ? e.target.closest('#PanelOrdersInside .cDD') : null;
    if (line) line.classList.toggle('cSelected');
});

function POSSelectedDetails() {
    return Array.prototype.map.call(document.querySelectorAll('#PanelOrdersInside .cDD.cSelected'), function (line) { return line.getAttribute('data-id'); });
}

// The server's message and critical message (the point of sale stays stopped until the latter is
// seen); both are emptied once shown. A payment that waits for the user's answer takes it here.
function POSShowMessages(payment) {
    var critical = POSElement('txtCriticalMessage');
    if (critical && critical.value) {
        var criticalTitle = POSValue('txtCriticalMessageTitle');
        POSCriticalMessagePending = true;
        POSMessage(criticalTitle, critical.value, function () {
            POSCriticalMessagePending = false;
            myPostBack('CriticalMessageSeen', false);
        });
        critical.value = '';
        POSElement('txtCriticalMessageTitle').value = '';
    }
    var message = POSElement('txtMessage');
    var text = message ? message.value : '';
    if (text) {
        POSMessage(POSValue('txtMessageTitle'), text, payment ? payment.onAnswer : null, !!payment);
        message.value = '';
        POSElement('txtMessageTitle').value = '';
    } else if (payment) {
        POSMessage('', payment.values.payment, payment.onAnswer, true);
    }
}

// A document printed for preview opens in a window (its gift ticket in another).
function POSShowPreviews() {
    [['txtShowPreview', 'txtShowPreviewTitle', 'Preview'], ['txtGiftTicketShowPreview', 'txtGiftTicketShowPreviewTitle', 'GiftTicketPreview']].forEach(function (preview) {
        var url = POSElement(preview[0]);
        if (url && url.value) {
            POSWindowOpen(preview[2], url.value, POSValue(preview[1]));
            url.value = '';
            POSElement(preview[1]).value = '';
        }
    });
}

// A payment on the payment panel (POS.JSONPayment): the value, which the user may change from
// what is left to pay, in the default payment type, printed or not; with a credit note's code
// when the credit note pays.
var POSPayment = null;
function POSPay(print, creditDocumentCode) {
    if (!CanFunction()) return;
    var value = prompt(POSValue('lblPanelPaymentToPayText'), POSValue('lblPanelPaymentToPayValue') || POSValue('PanelTotalTotal'));
    if (value === null) return;
    POSSendPayment({ payment: value, paymenttype: '', ph: '', cp: '', cd: creditDocumentCode || '', px: '', print: print ? 'true' : 'false', retvalue1: '', retvalue2: '' });
}

function POSSendPayment(values) {
    POSPayment = values;
    POSElement('txtPaymentOperationValues').value = JSON.stringify(values);
    __doPostBack('lnkPaymentOperation', '');
}

// The server's answer to the payment (retvalue1): "NoCredit" waits for the user to accept the
// entity's credit limit (cp = "1"); "AskCPMS", "AskCPT" and "AskEP" wait while the cash machine,
// the card terminal or the payment by phone take the value, and the same payment is sent again
// once the user confirms, which records it. A change to give (retvalue2, "*" for none) is shown.
// Returns the payment that waits for an answer, or null.
function POSPaymentAnswer() {
    var sent = POSPayment, field = POSElement('txtPaymentOperationValues');
    POSPayment = null;
    if (!sent || !field) return null;
    var values = field.value ? JSON.parse(field.value) : sent;
    field.value = '';
    var answer = values.retvalue1 || '';
    if (answer == 'NoCredit') {
        return { values: values, onAnswer: function (ok) { if (ok) { values.cp = '1'; values.retvalue1 = ''; POSSendPayment(values); } } };
    }
    if (/^Ask(CPMS|CPT|EP)/.test(answer)) {
        return { values: values, onAnswer: function (ok) { if (ok) POSSendPayment(values); } };
    }
    if (values.retvalue2 && values.retvalue2 != '*') POSMessage('', values.retvalue2);
    return null;
}

function PaymentWithPrint() { POSPay(true); }
function PaymentWithoutPrint() { POSPay(false); }

function CreditDocument() {
    if (!CanFunction()) return;
    var code = prompt('', '');
    if (code) POSPay(true, code);
}

function ReprintDocument() { if (CanFunction()) myPostBack('Reprint', false); }
function PreviewDocument() { if (CanFunction()) myPostBack('Preview', false); }
function SendToPMS() { if (CanFunction()) myPostBack('SendToPMS', false); }
function SendOrder(operation) { if (CanFunction()) myPostBack(operation, false); }

// The document is cancelled with the reason chosen in the cancel reasons' list.
function CDocument() {
    if (CanFunction()) myPostBack('CancelDocument', false, null, POSValue('ddlCancelReasons'));
}

// The operations of a table on its selected lines.
function TryFire() {
    var ids = POSSelectedDetails();
    if (CanFunction() && ids.length) myPostBack('Fire', false, null, '0||' + ids.join('|') + '|');
}

function BillDivide() {
    var ids = POSSelectedDetails();
    if (!CanFunction() || !ids.length) return;
    var parts = prompt('', '0');
    if (parts !== null) myPostBack('Bill', false, null, '0|0|' + parts + '||' + ids.join('|') + '|');
}

function TransferDetails() {
    var ids = POSSelectedDetails();
    if (!CanFunction() || !ids.length) return;
    var table = prompt('', '');
    if (table) myPostBack('Transfer', false, null, table + '|0|0|' + (POSJSONObject().P || 1) + '|' + ids.join('|') + '|');
}

function CancelOrder() {
    var ids = POSSelectedDetails();
    if (CanFunction() && ids.length) myPostBack('CancelDetails', false, null, (POSValue('ddlCancelReasons') || '0') + '@' + ids.join('|'));
}

function AddRemoveSeparator() {
    var ids = POSSelectedDetails();
    if (!CanFunction() || !ids.length) return;
    POSElement('txtArticleValue').value = ids[0];
    myPostBack('Separator', false);
}

function AskPax() {
    if (!CanFunction()) return;
    var pax = prompt('', POSJSONObject().P || '1');
    if (pax) myPostBack('Pax', false, null, pax);
}

// The windows of the point of sale.
function POSWindowOpen(name, url, title, buttons) {
    POSWindowClose(name);
    var div = document.createElement('div');
    div.id = 'POSWindow' + name;
    div.className = 'cPOSWindow';
    div.style.cssText = 'position:fixed;left:5%;top:5%;width:90%;height:90%;z-index:1000;background:#fff;border:1px solid #000';
    var bar = document.createElement('div');
    var caption = document.createElement('span');
    caption.textContent = title || '';
    bar.appendChild(caption);
    (buttons || []).concat([{ text: 'x', onclick: function () { POSWindowClose(name); } }]).forEach(function (item) {
        var b = document.createElement('button');
        b.type = 'button';
        b.textContent = item.text;
        b.onclick = function () { item.onclick(b); };
        bar.appendChild(b);
    });
    var frame = document.createElement('iframe');
    frame.id = frame.name = 'IFRAME' + name;
    frame.style.cssText = 'width:100%;height:90%;border:0';
    frame.src = url;
    div.appendChild(bar);
    div.appendChild(frame);
    document.body.appendChild(div);
    return frame;
}

function POSWindowClose(name) {
    var div = POSElement('POSWindow' + name);
    if (div) div.parentNode.removeChild(div);
}

// Posts back a link of a window's page; then(page) runs when the answer is in.
function POSWindowPostBack(name, linkID, argument, then) {
    var frame = POSElement('IFRAME' + name);
    if (!frame) return;
    var page = frame.contentWindow;
    var manager = page.Sys && page.Sys.WebForms ? page.Sys.WebForms.PageRequestManager.getInstance() : null;
    if (then && manager) {
        var ended = function () { manager.remove_endRequest(ended); then(page); };
        manager.add_endRequest(ended);
    } else if (then) {
        var loaded = function () { frame.removeEventListener('load', loaded); then(frame.contentWindow); };
        frame.addEventListener('load', loaded);
    }
    page.__doPostBack(linkID, argument);
}

// Once the window's page is loaded, run(page).
function POSWindowWhenLoaded(frame, run) {
    var loaded = function () { frame.removeEventListener('load', loaded); run(frame.contentWindow); };
    frame.addEventListener('load', loaded);
}

function POSWindowOpenChecked(name, url) {
    if (CanFunction()) POSWindowOpen(name, url);
}

// The article list hands its article back (ChooseArticleFromList): added to the document, or,
// for the line modifiers, added below the selected line as an extra, a hold or a descriptive;
// or its stock shown.
var POSArticleListParentID = 0;
function POSArticleList(doWhat) {
    if (!CanFunction()) return;
    if (doWhat == 'extra' || doWhat == 'hold' || doWhat == 'descriptive') {
        var ids = POSSelectedDetails();
        if (!ids.length) return;
        POSArticleListParentID = ids[0];
    }
    POSWindowOpen('ArticleList', 'POSArticleList.aspx' + (doWhat ? '?doWhat=' + doWhat : ''));
}

function ShowArticleListHelp() { POSArticleList(''); }
function ShowArticleListStock() { POSArticleList('stock'); }
function ShowDetailExtras(show) { POSArticleList('extra'); }
function ShowDetailHolds(show) { POSArticleList('hold'); }
function ShowDetailDescriptives(show) { POSArticleList('descriptive'); }

function ChooseArticleFromList(articleID, stockUnitID, articleCode, serialNumber, doWhat, ingredients) {
    if (doWhat == 'stock') {
        POSWindowWhenLoaded(POSWindowOpen('ArticleStock', 'POSArticleStock.aspx'), function (page) {
            page.document.getElementById('txtArticleID').value = articleID;
            page.__doPostBack('lnkArticleStock', '');
        });
    } else {
        var internalType = { extra: 1, hold: 2 }[doWhat] || 0;
        var parentID = doWhat == 'extra' || doWhat == 'hold' || doWhat == 'descriptive' ? Number(POSArticleListParentID) : 0;
        POSElement('txtArticleValue').value = JSON.stringify({ aid: articleID, aqt: 1, aT: internalType, idp: parentID, isAnswer: 0, d: 0 });
        myPostBack('ArticleClick', false);
    }
    POSWindowClose('ArticleList');
}

// Documents on hold: the list on the point of sale, and the one chosen opened.
function OpenDocumentOnHoldDialog() {
    if (CanFunction()) __doPostBack('lnkStartDocumentOnHold', '');
}

function POSOpenDocument(documentHeaderID) {
    POSElement('txtDocumentHeaderID').value = documentHeaderID;
    myPostBack('OpenDocument', false);
}

function ChooseOpenDocument(documentHeaderID) { POSOpenDocument(documentHeaderID); }

// The document is left as it is (on hold), and a new one starts.
function SuspendDocument() {
    if (CanFunction()) __doPostBack('lnkExitDocument', '');
}

// Leaving the point of sale: an empty document is deleted, then ExitProcedure (set by the
// caller) closes its window.
function ExitSuspendDocument() { myPostBack('ExitPOS', false); }

// Closed documents: the one chosen opened on the point of sale, or, for a return, the return of
// goods of it; a return done prints its credit note.
function OpenClosedDocumentsDialog(forReturn) {
    POSWindowOpenChecked('ClosedDocuments', 'POSClosedDocuments.aspx' + (forReturn == 1 ? '?isDvEx=1' : ''));
}

function ChooseClosedDocument(documentHeaderID) {
    POSOpenDocument(documentHeaderID);
    POSWindowClose('ClosedDocuments');
}

function ShowReturnOfGoods() { POSWindowOpen('ReturnOfGoods', 'POSReturnOfGoods.aspx'); }
function ClosedDocumentsDialogClose() { POSWindowClose('ClosedDocuments'); }
function ClosedReturnOfGoodsDialogClose() { POSWindowClose('ReturnOfGoods'); }

// The field of a window that the on-screen keyboard writes into.
var POSFocusField = null;
function SetFocusField(fieldID, labelID, type, frameID) {
    POSFocusField = { field: fieldID, label: labelID, type: type, frame: frameID };
}

// The issue reason that a document asks for (type 10: the credit note of a return of goods,
// which goes on once the reason is confirmed).
function ShowCVReasonModal(type, documentID) {
    POSWindowOpen('CVIssueReason', 'POSCVIssueReason.aspx', '', [{
        text: 'OK', onclick: function (button) {
            button.disabled = true;
            POSWindowPostBack('CVIssueReason', 'lnkCommand', 'Confirm', function () {
                POSWindowClose('CVIssueReason');
                if (type == 10) POSWindowPostBack('ReturnOfGoods', 'lnkModalReturnOfGoodsReturn', 'CV');
            });
        }
    }]);
}

// Import of documents.
function AskDocumentSource() { POSWindowOpenChecked('ImportDocuments', 'POSImportDocuments.aspx'); }

// Guests of the hotel system: the list, and a guest's folio.
function TryShowOrEnterFolio() { POSWindowOpenChecked('FolioList', 'POSFolioList.aspx?ID=' + (POSValue('txtPMSID') || '0')); }

function ShowFolioInfo(pmsID, folioNumber, show) {
    POSWindowOpen('FolioInfo', 'POSFolioInfo.aspx?P=' + pmsID + '&F=' + encodeURIComponent(folioNumber));
}

// The cash drawer: opened by the browser through the POS printer with the content that the
// page holds (OpenCashDrawerContent), or by the server.
function OpenDrawer(inClient, printerType, address, printInRawMode) {
    if (!CanFunction()) return;
    if (!inClient) {
        __doPostBack('lnkOpenDrawer', '');
        return;
    }
    window.ContentToBeProcessedInClient = (window.OpenCashDrawerContent || []).slice();
    IsProcessingPeripheralOperation = true;
    ShowOverlay();
    var process = function () { PeripheralProcessContent('', 3, address, printInRawMode); };
    if (window.PeripheralProcessContent) return process();
    var script = document.createElement('script');
    script.src = POSScriptsPath + 'Peripheral.js';
    script.onload = process;
    document.head.appendChild(script);
}

// Cash drawer movements, close of the day, printers' redirection, login and logout.
function TryToTerminalCashFlowTransaction() { POSWindowOpenChecked('TerminalCashFlow', 'POSTerminalCashFlow.aspx'); }
function TerminalCashFlowTransactionReportClose() { POSWindowClose('TerminalCashFlow'); }

// The cash machine takes the value of a movement on the server: its window closes.
function ShowCPMS() { POSWindowClose('TerminalCashFlow'); }

// The closing runs on the server once confirmed; its window asks for its progress every two
// seconds until it ended (1) or failed (2).
function TryToCloseTheDay() {
    if (!CanFunction()) return;
    POSWindowOpen('CloseTheDay', 'POSCloseTheDay.aspx', '', [{
        text: 'OK', onclick: function (button) {
            button.disabled = true;
            POSWindowPostBack('CloseTheDay', 'lnkStartCloseTheDay', '', POSCloseTheDayProgress);
        }
    }]);
}

function POSCloseTheDayProgress(page) {
    var result = page.document.getElementById('txtResult');
    if (result && (result.value == '1' || result.value == '2')) return;
    setTimeout(function () { POSWindowPostBack('CloseTheDay', 'lnkRefresh', '', POSCloseTheDayProgress); }, 2000);
}

function TryToRedirectPrint() { POSWindowOpenChecked('PrinterRedirect', 'POSPrinterRedirect.aspx'); }
function TryToAskLogin() { POSWindowOpenChecked('Login', 'POSLogin.aspx'); }
function TryToLogout() { if (CanFunction()) __doPostBack('lnkLogout', ''); }
function TryToAskUser() { if (CanFunction()) __doPostBack('lnkTryChangeUser', ''); }

// The system buttons: pressed look, and the reports' sub-buttons shown or hidden.
function ChangeSysButtonImage(state, name) {
    var button = POSElement('div' + name);
    if (button) button.classList.toggle('cPressed', state == 'down');
}

function ShowSubMenu(name) {
    var bar = POSElement('PanelSystemButtonsSubBars');
    if (bar) bar.style.display = bar.style.display == 'block' ? '' : 'block';
}

// The POS reports, opened from the point of sale: each closes itself with the file it wrote,
// which opens in a window of its own.
function POSReport(name, page) { POSWindowOpenChecked(name, '../MReports/POS/' + page + '.aspx'); }
function POSReportWindowClose(name, url) {
    if (url) POSWindowOpen('ViewReport', url);
    POSWindowClose(name);
}

function TryToTotalsByDayReport() { POSReport('TotalsByDayReport', 'TotalsByDay'); }
function TryToArticleReport() { POSReport('ArticleReport', 'Article'); }
function TryToFamilyReport() { POSReport('FamilyReport', 'Family'); }
function TryToUserReport() { POSReport('UserReport', 'TotalsByUser'); }
function TryToTerminalCashFlowReport() { POSReport('TerminalCashFlowReport', 'TerminalCashFlow'); }
function TryToPaymentTypesReport() { POSReport('PaymentTypeReport', 'TotalsByPaymentTypes'); }
function TryToTotalsByHoursReport() { POSReport('TotalsByHoursReport', 'TotalsByHours'); }
function TotalsByDayReportClose(url) { POSReportWindowClose('TotalsByDayReport', url); }
function ArticleReportClose(url) { POSReportWindowClose('ArticleReport', url); }
function FamilyReportClose(url) { POSReportWindowClose('FamilyReport', url); }
function UserReportClose(url) { POSReportWindowClose('UserReport', url); }
function TerminalCashFlowReportClose(url) { POSReportWindowClose('TerminalCashFlowReport', url); }
function PaymentTypeReportClose(url) { POSReportWindowClose('PaymentTypeReport', url); }
function TotalsByHoursReportClose(url) { POSReportWindowClose('TotalsByHoursReport', url); }

// In the windows' own pages.

// Enter does not submit the article batch window.
function PreventEnter(e) {
    return (e.keyCode || e.which) != 13;
}

// The imported documents' list: the document chosen goes to its window's import link.
function ChooseImportDocument(documentHeaderID) {
    __doPostBack('lnkImportDocuments', String(documentHeaderID));
}

// The guests' list sorted by the column clicked, the other way on a second click.
function sortTable(headerID, tableID, column, direction) {
    var table = POSElement(tableID);
    if (!table) return;
    var body = table.tBodies[0] || table;
    var descending = table.getAttribute('data-sort') == column + 'asc';
    table.setAttribute('data-sort', column + (descending ? 'desc' : 'asc'));
    var rows = Array.prototype.slice.call(body.rows);
    rows.sort(function (a, b) {
        var x = a.cells[column] ? a.cells[column].textContent : '', y = b.cells[column] ? b.cells[column].textContent : '';
        var order = !isNaN(parseFloat(x)) && !isNaN(parseFloat(y)) ? parseFloat(x) - parseFloat(y) : x.localeCompare(y);
        return descending ? -order : order;
    });
    rows.forEach(function (row) { body.appendChild(row); });
}

// Printers' redirection: the printers to redirect are chosen on the left, and the one they go
// to is pressed on the right ("Redirect|from|...|to"), or their redirection removed ("Remove|from|...").
function POSPrinterElement(button) { return button && button.jquery ? button[0] : button; }

function FromClick(button) {
    POSPrinterElement(button).classList.toggle('cSelected');
}

function ToDown(button) {
    POSPrinterElement(button).classList.add('cPressed');
}

function ToUp(button) {
    var to = POSPrinterElement(button);
    if (!to.classList.contains('cPressed')) return;
    to.classList.remove('cPressed');
    var from = Array.prototype.map.call(document.querySelectorAll('#PanelFromPrinterInside .cSelected'), function (e) { return e.id; });
    if (from.length) __doPostBack('lnkCommand', 'Redirect|' + from.join('|') + '|' + to.id);
}

function RemoveRedirect() {
    var from = Array.prototype.map.call(document.querySelectorAll('#PanelFromPrinterInside .cSelected'), function (e) { return e.id; });
    if (from.length) __doPostBack('lnkCommand', 'Remove|' + from.join('|'));
}
