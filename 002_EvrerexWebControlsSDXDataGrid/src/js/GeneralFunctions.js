// Helpers shared by the grid's scripts: elements, text, XML and the post back to the page.
function sdxCreate(tag, parent, text, className) {
    var element = document.createElement(tag);
    if (text != null) element.appendChild(document.createTextNode(text));
    if (className) element.className = className;
    if (parent) parent.appendChild(element);
    return element;
}

// The server writes its strings HTML-encoded; the grid keeps and shows the plain text.
function sdxHtmlDecode(text) {
    var area = document.createElement('textarea');
    area.innerHTML = text;
    return area.value;
}

function sdxXmlEscape(text) {
    return String(text).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/"/g, '&quot;');
}

function sdxPad(number) {
    return (number < 10 ? '0' : '') + number;
}

function sdxPost(url, body, callback) {
    var request = new XMLHttpRequest();
    request.open('POST', url, true);
    request.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    request.onreadystatechange = function () {
        if (request.readyState == 4) callback(request.status, request.responseText);
    };
    request.send(body);
}
