// The framework's client script: the functions that the pages' scripts call.

// Applies each masked field's mask (see Mask.SetMask) to the value it shows.
function InitializeClient() {
    var fields = document.querySelectorAll('[data-mask]');
    for (var i = 0; i < fields.length; i++) ApplyMask(fields[i]);
}

function ApplyMask(field) {
    var mask = field.getAttribute('data-mask');
    if (mask == '@!') field.value = field.value.toUpperCase();
    else if (field.getAttribute('data-numeric') == 'true') field.value = field.value.replace(/[^0-9.,-]/g, '');
}

function OnMaskBlur() {
    var field = window.event && (window.event.target || window.event.srcElement);
    if (field && field.getAttribute) ApplyMask(field);
}

// The checks that the fields name (funcCall, run by jQuery's validationEngine) refuse an empty field with its message.
function RegisterClientValidateScript() {
    var fields = document.querySelectorAll('[data-validation-engine]');
    for (var i = 0; i < fields.length; i++) {
        var check = /funcCall\[(\w+)\]/.exec(fields[i].getAttribute('data-validation-engine'));
        if (check && !window[check[1]])
            window[check[1]] = function (field) { if (!field.val()) return field.attr('data-validation-message'); };
    }
}

// Enter moves the focus to the next field.
function TabOnEnter(e) {
    if (e.keyCode != 13) return true;
    var fields = Array.prototype.filter.call(document.querySelectorAll('input, select, textarea'), function (f) { return f.type != 'hidden' && !f.disabled; });
    var next = fields[fields.indexOf(e.target) + 1];
    if (next) next.focus();
    return false;
}

function NavigateTargetByReference(url, target, options) {
    window.open(url, target);
}
