// Functions that the screens' server code writes calls to (every screen loads this file).

// An image's checkbox in the article composition window (MFiles/ArticleCompositionList.aspx):
// keeps the IDs of the checked images, comma separated, in the hidden field that the server reads.
function selectImage(checkbox, hiddenFieldID, imageID) {
    var field = document.getElementById(hiddenFieldID);
    var ids = field.value ? field.value.split(',') : [];
    var index = ids.indexOf(String(imageID));
    if (checkbox.checked && index < 0) ids.push(String(imageID));
    if (!checkbox.checked && index >= 0) ids.splice(index, 1);
    field.value = ids.join(',');
}
