/* CYMETIX shared page script: nothing on the pages that load it calls into it yet */
