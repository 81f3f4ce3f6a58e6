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

// A field that must be filled (data-validation-message) shows its message while it is empty.
function RegisterClientValidateScript() {
    var fields = document.querySelectorAll('[data-validation-message]');
    for (var i = 0; i < fields.length; i++)
        fields[i].onchange = function () {
            this.title = this.value ? '' : this.getAttribute('data-validation-message');
            this.style.borderColor = this.value ? '' : 'red';
        };
}

function NavigateTargetByReference(url, target, options) {
    window.open(url, target);
}
