// 图片滚动新闻（NewsList.GetLeftRightPics）：demo 中的 demo1 向左滚动，demo2 为 demo1 的副本，滚过一遍后接回开头；鼠标停留时暂停。
var speed = 30;
var demo = document.getElementById("demo");
var demo1 = document.getElementById("demo1");
var demo2 = document.getElementById("demo2");
demo2.innerHTML = demo1.innerHTML;
function Marquee() {
    if (demo2.offsetWidth - demo.scrollLeft <= 0)
        demo.scrollLeft -= demo1.offsetWidth;
    else
        demo.scrollLeft++;
}
var MyMar = setInterval(Marquee, speed);
demo.onmouseover = function () { clearInterval(MyMar); };
demo.onmouseout = function () { MyMar = setInterval(Marquee, speed); };
