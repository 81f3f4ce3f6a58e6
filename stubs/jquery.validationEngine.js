// Stand-in for the jQuery Validation Engine plugin, which no registry here serves: validationEngine() makes each
// field that names a check (data-validation-engine="validate[funcCall[Name]]") run it when the field loses the
// focus, and shows beside the field the message that the check returns.
jQuery.fn.validationEngine = function () {
    this.find('[data-validation-engine]').off('blur.validationEngine').on('blur.validationEngine', function () {
        var field = jQuery(this), check = /funcCall\[(\w+)\]/.exec(field.attr('data-validation-engine'));
        var message = check && window[check[1]] ? window[check[1]](field) : undefined;
        field.next('.formError').remove();
        if (message) field.after(jQuery('<span class="formError" style="color:red"></span>').text(message));
    });
    return this;
};
