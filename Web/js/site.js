// Script the pages call and the browser may not have.
if (!window.navigate) {
    window.navigate = function (url) { window.location.href = url; };
}

// The permission pages' checkboxes (name "module", attribute lineage = the codes from the top
// down to the entry, joined by dots): checking one checks the entries of its lineage, unchecking
// one unchecks the entries below it.
function onSelectChanged(box) {
    var lineage = box.getAttribute("lineage");
    var codes = lineage.split(".");
    var inputs = document.getElementsByName("module");
    for (var i = 0; i < inputs.length; i++) {
        var other = inputs[i];
        if (box.checked && codes.indexOf(other.value) >= 0) {
            other.checked = true;
        }
        if (!box.checked && other.getAttribute("lineage").indexOf(lineage + ".") == 0) {
            other.checked = false;
        }
    }
}
