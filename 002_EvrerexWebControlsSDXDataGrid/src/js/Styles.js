// The styles the server writes as Styles.<Style>.<Property>, and how each is put on an element.
function SDXStyle() {
    this.Font = {};
}

// A colour comes as a name ('Gray') or as six hex digits with no '#' ('f7efe7').
SDXStyle.prototype.Color = function (color) {
    return /^[0-9a-f]{6}$/i.test(color) ? '#' + color : color;
};

SDXStyle.prototype.Apply = function (element) {
    var style = element.style, font = this.Font, lines = [];
    if (this.CssClass) element.className += ' ' + this.CssClass;
    if (this.BackColor) style.backgroundColor = this.Color(this.BackColor);
    if (this.ForeColor) style.color = this.Color(this.ForeColor);
    if (this.BorderColor) style.borderColor = this.Color(this.BorderColor);
    if (this.BorderStyle) style.borderStyle = this.BorderStyle;
    if (this.BorderWidth) style.borderWidth = this.BorderWidth;
    if (this.Height) style.height = this.Height;
    if (this.Width) style.width = this.Width;
    if (this.HorizontalAlign) style.textAlign = this.HorizontalAlign;
    if (this.VerticalAlign) style.verticalAlign = this.VerticalAlign;
    if (this.Wrap === false) style.whiteSpace = 'nowrap';
    if (font.Bold) style.fontWeight = 'bold';
    if (font.Italic) style.fontStyle = 'italic';
    if (font.Names) style.fontFamily = font.Names;
    if (font.Size) style.fontSize = font.Size + 'pt';
    if (font.Underline) lines.push('underline');
    if (font.Overline) lines.push('overline');
    if (font.Strikeout) lines.push('line-through');
    if (lines.length) style.textDecoration = lines.join(' ');
    if (element.tagName == 'TABLE') {
        if (this.CellPadding >= 0) element.cellPadding = this.CellPadding;
        if (this.CellSpacing >= 0) element.cellSpacing = this.CellSpacing;
        if (this.GridLines) element.rules = { both: 'all', rows: 'rows', cols: 'cols', none: 'none' }[this.GridLines];
    }
    return element;
};

function SDXStyles() {
    var names = ['AlternatingItemStyle', 'EditItemStyle', 'FooterStyle', 'HeaderStyle', 'ItemStyle', 'PagerStyle', 'SelectedItemStyle',
        'GroupByItemStyle', 'GroupByTableStyle', 'GroupByTableItemStyle', 'SelectorItemStyle', 'NavigatorStyle', 'SearchStyle', 'Style'];
    for (var i = 0; i < names.length; i++) this[names[i]] = new SDXStyle();
}
