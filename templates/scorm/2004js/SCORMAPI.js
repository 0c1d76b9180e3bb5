// SCORM 2004 runtime wrapper for a SCO page: waitForAPI, polled every g_intPollSecs seconds
// through g_varInterval, finds the LMS object "API_1484_11" in this window's parents or opener;
// SCOInitialize starts the attempt (once the LMS is found) and SCOFinish ends it.
var g_intPollSecs = 0.5, g_varInterval = null, g_objAPI = null;
var g_bWanted = false, g_bStarted = false;

function findAPI(win) {
    for (var i = 0; win && i < 16; i++) {
        try {
            if (win.API_1484_11) return win.API_1484_11;
        } catch (e) {
            return null;
        }
        if (win.parent == win) break;
        win = win.parent;
    }
    return null;
}

function waitForAPI() {
    g_objAPI = findAPI(window) || findAPI(window.opener);
    if (!g_objAPI) return;
    clearInterval(g_varInterval);
    if (g_bWanted) SCOInitialize();
}

function SCOInitialize() {
    g_bWanted = true;
    if (!g_objAPI) waitForAPI();
    if (!g_objAPI || g_bStarted || g_objAPI.Initialize("") != "true") return;
    g_bStarted = true;
    if (g_objAPI.GetValue("cmi.completion_status") != "completed")
        g_objAPI.SetValue("cmi.completion_status", "incomplete");
}

function SCOFinish() {
    if (!g_bStarted) return;
    g_bStarted = false;
    g_objAPI.SetValue("cmi.completion_status", "completed");
    g_objAPI.SetValue("cmi.exit", "normal");
    g_objAPI.Commit("");
    g_objAPI.Terminate("");
}
