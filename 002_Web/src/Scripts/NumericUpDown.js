// The up and down arrows beside a number box (WebUserControls/wucNumericUpDown.ascx).

// Adds the increment to the box's value, within its limits, written with its decimals and the
// culture's decimal separator; the box's change event fires when asked.
function NumericIncrement(controlID, increment, hasMinimum, minimum, hasMaximum, maximum, decimals, separator, fireOnChange) {
    var box = document.getElementById(controlID);
    if (!box) return;
    var value = parseFloat(box.value.split(separator).join('.')) || 0;
    value += increment;
    if (hasMinimum && value < minimum) value = minimum;
    if (hasMaximum && value > maximum) value = maximum;
    box.value = value.toFixed(decimals).replace('.', separator);
    if (fireOnChange && box.onchange) box.onchange();
}

// The arrow keys in the box work its up and down arrows.
function UpDownCheckKey(event, upID, downID) {
    var anchor = event.keyCode == 38 ? document.getElementById(upID) : event.keyCode == 40 ? document.getElementById(downID) : null;
    if (anchor) anchor.click();
}
