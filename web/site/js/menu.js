// 栏目下拉菜单：navbar.NavBar 输出 onmouseover="menu.show(this,n,1,false)"，navbar.GetMenuChild 输出 linkset[n] 和 menu.done
var linkset = [];
var menu = {
    done: false,
    box: null,
    timer: null,
    show: function (obj, n) {
        if (!menu.done || !linkset[n] || linkset[n].length == 0) return;
        if (!menu.box) {
            menu.box = document.createElement("div");
            menu.box.id = "menubox";
            menu.box.onmouseover = function () { clearTimeout(menu.timer); };
            menu.box.onmouseout = menu.hide;
            document.body.appendChild(menu.box);
        }
        clearTimeout(menu.timer);
        var html = "";
        for (var i = 0; i < linkset[n].length; i++)
            html += "<a href=\"" + linkset[n][i][1] + "\">" + linkset[n][i][0] + "</a>";
        menu.box.innerHTML = html;
        var x = 0, y = obj.offsetHeight;
        for (var o = obj; o; o = o.offsetParent) { x += o.offsetLeft; y += o.offsetTop; }
        menu.box.style.left = x + "px";
        menu.box.style.top = y + "px";
        menu.box.style.display = "block";
        obj.onmouseout = menu.hide;
    },
    hide: function () {
        menu.timer = setTimeout(function () { menu.box.style.display = "none"; }, 300);
    }
};
