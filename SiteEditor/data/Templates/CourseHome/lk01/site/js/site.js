// 课程网站脚本：弹出窗口、顶部导航的当前栏目、栏目框架页的内容页
function call_openWindow(url, title, width) {
    window.open(url, "_blank", "width=" + width + ",height=400,scrollbars=yes");
    // 菜单项的 href="#" 不再跳转（顶部导航页以 _top 为默认目标）
    if (window.event) window.event.preventDefault();
}

// 把顶部导航（框架页中 id 为 hd 的 header.shtml）中编号为 id 的菜单项标为当前栏目
function change_Class(id) {
    try {
        document.getElementById("hd").contentWindow.document.getElementById(id).className = "li_action";
    } catch (e) {
    }
}

// 在内容区显示地址参数 ?url= 指定的页面
function showPage() {
    var m = /[?&]url=([^&]*)/.exec(location.search);
    if (m) document.getElementById("main").src = decodeURIComponent(m[1]);
}
