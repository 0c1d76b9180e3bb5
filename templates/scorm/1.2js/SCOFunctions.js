// SCORM 1.2 page start and end for a SCO page, on top of APIWrapper.js (lmsCall).
var scoStarted = false;

function loadPage() {
    if (scoStarted || lmsCall("LMSInitialize", "") != "true") return;
    scoStarted = true;
    if (lmsCall("LMSGetValue", "cmi.core.lesson_status") == "not attempted")
        lmsCall("LMSSetValue", "cmi.core.lesson_status", "incomplete");
}

function unloadPage() {
    if (!scoStarted) return;
    scoStarted = false;
    if (lmsCall("LMSGetValue", "cmi.core.lesson_status") == "incomplete")
        lmsCall("LMSSetValue", "cmi.core.lesson_status", "completed");
    lmsCall("LMSCommit", "");
    lmsCall("LMSFinish", "");
}
