// The file lists (WebUserControls/wucFileList.ascx loads this file).

// A filter shows the panel of the field chosen in its list of fields (the panels' IDs are
// panelIDFormat with the option's value for "?"), hides the others, and puts the focus on the
// chosen panel's control (filterContent_<value>, which the server writes).
function SelectFilterForField(filterID, fieldsListID, panelIDFormat) {
    var list = document.getElementById(fieldsListID);
    if (!list) return;
    for (var i = 0; i < list.options.length; i++) {
        var panel = document.getElementById(panelIDFormat.replace('?', list.options[i].value));
        if (panel) panel.className = panel.className.replace(/\b(Hide|Show)Component\b/, i == list.selectedIndex ? 'ShowComponent' : 'HideComponent');
    }
    var control = document.getElementById(window['filterContent_' + list.value] || '');
    if (control) control.focus();
}

// A row under the mouse takes the highlight class, and its own class again when the mouse leaves.
function FileListHighLight(row, highlight, className) {
    row.className = highlight ? 'FileListHighLightRow' : className;
}

// The answer of the delete confirmation box: on Yes the grid posts back the command that deletes
// the row.
function FileListDeleteConfirmation(gridID, argument, command) {
    if (command == 'ButtonYes') __doPostBack(gridID, argument);
}
