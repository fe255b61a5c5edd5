// The field types of a column: how a value is read, shown, edited, sorted and written back to the server.
var sdxBaseField = {
    Parse: function (value) { return value == null ? '' : String(value); },
    Format: function (value, column) { return value == null ? '' : String(value); },
    Key: function (value, column) { return this.Format(value, column).toLowerCase(); },
    ToXml: function (value) { return value == null ? null : String(value); },
    Show: function (cell, value, column) { cell.textContent = this.Format(value, column); },
    Editor: function (value, column) {
        var editor = sdxCreate('input');
        editor.value = this.ToXml(value) || '';
        return editor;
    },
    Read: function (editor) { return this.Parse(editor.value); }
};

function SDXField(members) {
    for (var name in sdxBaseField) if (!(name in members)) members[name] = sdxBaseField[name];
    return members;
}

function sdxTypedEditor(type) {
    return function (value, column) {
        var editor = sdxBaseField.Editor.call(this, value, column);
        editor.type = type;
        return editor;
    };
}

var sdxStringField = SDXField({});

var sdxNumberField = SDXField({
    Parse: function (value) { return value === '' || value == null || isNaN(Number(value)) ? null : Number(value); },
    Key: function (value) { return value == null ? -Infinity : value; },
    Editor: sdxTypedEditor('number')
});

var sdxBooleanField = SDXField({
    Parse: function (value) { return value === true || value === 1 || value === 'true' || value === '1'; },
    Format: function (value) { return String(this.Parse(value)); },
    Key: function (value) { return this.Parse(value) ? 1 : 0; },
    ToXml: function (value) { return String(this.Parse(value)); },
    Show: function (cell, value) {
        var box = sdxCreate('input', cell);
        box.type = 'checkbox';
        box.disabled = true;
        box.checked = this.Parse(value);
    },
    Editor: function (value) {
        var editor = sdxCreate('input');
        editor.type = 'checkbox';
        editor.checked = this.Parse(value);
        return editor;
    },
    Read: function (editor) { return editor.checked; }
});

// Dates travel to the server as yyyy-mm-dd, which it reads in any culture.
var sdxDateField = SDXField({
    Parse: function (value) {
        if (value instanceof Date || !value) return value || null;
        var parts = String(value).split('-');
        return parts.length == 3 ? new Date(+parts[0], parts[1] - 1, +parts[2]) : null;
    },
    Format: function (value) {
        value = this.Parse(value);
        return value ? value.getFullYear() + '-' + sdxPad(value.getMonth() + 1) + '-' + sdxPad(value.getDate()) : '';
    },
    Key: function (value) { value = this.Parse(value); return value ? value.getTime() : -Infinity; },
    ToXml: function (value) { return this.Parse(value) ? this.Format(value) : null; },
    Editor: sdxTypedEditor('date')
});

// A select keeps the key as its value and shows the text of the option with that key; the page sets
// DataSource to the [key, text] pairs before each select column it inserts.
var sdxSelectboxField = SDXField({
    DataSource: null,
    Format: function (value, column) {
        var options = column.Options;
        for (var i = 0; i < options.length; i++) if (String(options[i][0]) == String(value)) return options[i][1];
        return sdxBaseField.Format(value);
    },
    Editor: function (value, column) {
        var editor = sdxCreate('select');
        column.FillOptions(editor);
        editor.value = this.ToXml(value);
        return editor;
    }
});
