// SCORM 1.2 runtime wrapper: finds the LMS object "API" in this window's parents or opener
// and calls it; without an LMS every call answers "false".
var lmsApi = null;

function findApi(win) {
    for (var i = 0; win && i < 16; i++) {
        try {
            if (win.API) return win.API;
        } catch (e) {
            return null;
        }
        if (win.parent == win) break;
        win = win.parent;
    }
    return null;
}

function lmsCall(name, arg1, arg2) {
    if (!lmsApi) lmsApi = findApi(window) || findApi(window.opener);
    return lmsApi ? String(lmsApi[name](arg1, arg2)) : "false";
}
