// DragonWebControls client script: the functions XPCalendar calls.
// Kept to ASCII because the control includes it with charset='GB2312'.

// XPCalendar's onchange: true when the box is empty or holds a date; otherwise says so and gives false.
function validateDate() {
	var box = window.event ? (window.event.target || window.event.srcElement) : null;
	if (!box || box.value == '' || !isNaN(Date.parse(box.value))) return true;
	alert('\u65e5\u671f\u683c\u5f0f\u4e0d\u6b63\u786e: ' + box.value);
	box.focus();
	return false;
}

// XPCalendar's drop-down button: a month under the box; a day fills the box (yyyy-mm-dd) and fires
// its onchange. style is CalendarStyle: "StartColor='#9DBCEA';EndColor='White';...".
function popCalendar(box, style) {
	var c = {};
	style.replace(/(\w+)='([^']*)'/g, function (m, k, v) { c[k] = v; });
	var old = document.getElementById('DragonCalendar');
	if (old) old.parentNode.removeChild(old);
	var p = box.value.split('-'), day = new Date(p[0], p[1] - 1, p[2]);
	if (isNaN(day)) day = new Date();
	var pad = function (x) { return (x < 10 ? '0' : '') + x; };
	var div = document.createElement('div');
	div.id = 'DragonCalendar';
	div.style.cssText = 'position:absolute;z-index:100;font-size:9pt;background:white;border:1px solid ' + c.BorderColor;
	var r = box.getBoundingClientRect();
	div.style.left = (r.left + window.pageXOffset) + 'px';
	div.style.top = (r.bottom + window.pageYOffset) + 'px';
	var show = function (y, m) {
		var first = new Date(y, m, 1), days = new Date(y, m + 1, 0).getDate();
		var h = '<table cellspacing="0" cellpadding="2" style="border-collapse:collapse;text-align:center;cursor:default">'
			+ '<tr style="background:linear-gradient(to bottom,' + c.StartColor + ',' + c.EndColor + ')">'
			+ '<td data-m="-1">&lt;</td><td colspan="5">' + y + '-' + pad(m + 1) + '</td><td data-m="1">&gt;</td></tr>'
			+ '<tr style="background:' + c.WeekBackColor + '"><td>Su</td><td>Mo</td><td>Tu</td><td>We</td><td>Th</td><td>Fr</td><td>Sa</td></tr><tr>';
		for (var i = 0; i < first.getDay(); i++) h += '<td></td>';
		for (var d = 1; d <= days; d++) {
			var mark = (y == day.getFullYear() && m == day.getMonth() && d == day.getDate()) ? 'background:' + c.HightColor + ';' : '';
			h += '<td data-d="' + d + '" style="' + mark + 'border:1px solid ' + c.GridColor + '">' + d + '</td>';
			if ((first.getDay() + d) % 7 == 0 && d < days) h += '</tr><tr>';
		}
		div.innerHTML = h + '</tr></table>';
		div.onmouseover = function (e) { if (e.target.getAttribute('data-d')) e.target.style.borderColor = c.CurrentColor; };
		div.onmouseout = function (e) { if (e.target.getAttribute('data-d')) e.target.style.borderColor = c.GridColor; };
		div.onclick = function (e) {
			var t = e.target;
			if (t.getAttribute('data-m')) show(new Date(y, m + Number(t.getAttribute('data-m')), 1).getFullYear(), (m + 12 + Number(t.getAttribute('data-m'))) % 12);
			if (!t.getAttribute('data-d')) return;
			box.value = y + '-' + pad(m + 1) + '-' + pad(Number(t.getAttribute('data-d')));
			div.parentNode.removeChild(div);
			box.dispatchEvent(new Event('change'));
		};
	};
	show(day.getFullYear(), day.getMonth());
	document.body.appendChild(div);
}
