/* CYMETIX page helpers: AJAX answers are always fetched anew, never taken from the browser's cache. */
$.ajaxSetup({ cache: false });
