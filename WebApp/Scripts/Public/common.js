/* CYMETIX site-wide helpers. */

// "收藏我们" in the member header: browsers no longer let a page add a bookmark, so the visitor is told the keys.
function show_favorite(url, title) {
    alert('请按 Ctrl+D 将「' + title + '」加入收藏夹');
}
