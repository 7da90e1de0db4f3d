// Script the pages call and the browser may not have.
if (!window.navigate) {
    window.navigate = function (url) { window.location.href = url; };
}
