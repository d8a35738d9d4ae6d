// DragonWebControls client script: the functions XPButton, PageHead, GridPager and Message call.
// Kept to ASCII because the controls include it with charset='GB2312'.

// XPButton (and PageHead's buttons): paint each button that carries Gradient, SColor and EColor.
// Gradient is the enumGradientType number: 0 vertical, 1 horizontal, 2 other, 3 transparent, 4 BackColor.
function GetDragonB() {
	var inputs = document.getElementsByTagName('input');
	for (var i = 0; i < inputs.length; i++) {
		var b = inputs[i], g = b.getAttribute('Gradient');
		if (g == null) continue;
		if (g == '3') b.style.background = 'transparent';
		else if (g != '4') b.style.background = 'linear-gradient(' + (g == '1' ? 'to right' : 'to bottom') + ','
			+ b.getAttribute('SColor') + ',' + b.getAttribute('EColor') + ')';
	}
}

// GridPager: style its DataGrid from the table's attributes (row colours, hover colour, 3D header,
// row numbers in the select column) and, with ClientNavigation, open NavigationURL for a row.
function Grid_CreateStyle(grid) {
	if (!grid) return;
	var hot = grid.getAttribute('HotColor'), n = 0;
	for (var i = 0; i < grid.rows.length; i++) {
		var row = grid.rows[i], type = row.getAttribute('ItemType'), color = null;
		if (type == 'Header' && grid.getAttribute('Allow3D') == 'yes') {
			row.style.backgroundColor = grid.getAttribute('Head3DColor');
			if (grid.getAttribute('Head3DImage')) row.style.backgroundImage = 'url(' + grid.getAttribute('Head3DImage') + ')';
		}
		if (grid.getAttribute('GuiseColor') == 'yes') {
			if (type == 'Item') color = grid.getAttribute('RowColor');
			if (type == 'AlternatingItem') color = grid.getAttribute('AlternatingColor');
			if (type == 'SelectedItem') color = grid.getAttribute('SelectRowColor');
		}
		if (color == null) continue;
		row.style.backgroundColor = color;
		if (hot) {
			row.onmouseover = function () { this.style.backgroundColor = hot; };
			row.onmouseout = (function (c) { return function () { this.style.backgroundColor = c; }; })(color);
		}
		n++;
		var link = row.cells[0].getElementsByTagName('a')[0];
		if (grid.getAttribute('ShowRowNum') == 'yes' && link) link.innerHTML = n;
		if (grid.getAttribute('ClientNavigation') == 'yes') {
			// NavigationAction is the enum name: \u5355\u51fb single click, \u53cc\u51fb double click
			// (the hyperlink kind gets neither).
			var go = function () {
				window.open(grid.getAttribute('NavigationURL') + '?' + grid.getAttribute('NavigationTerm') + '='
					+ this.getAttribute('Value'), grid.getAttribute('NavigationTarget'));
			};
			if (grid.getAttribute('NavigationAction') == '\u5355\u51fb') row.onclick = go;
			if (grid.getAttribute('NavigationAction') == '\u53cc\u51fb') row.ondblclick = go;
		}
	}
}

// Message.show and Message.getScript: pop the message.
function showMessage(title, message) {
	alert(title + '\n\n' + message);
}
