/* CYMETIX Vue components shared by the member pages. */

// <cymetix-upload attr path :src v-on:uploaded>: uploads one picture to /Api/Common/UploadImg (into folder
// `path`) and emits uploaded({ attr, url }), showing the current picture `src`.
Vue.component('cymetix-upload', {
    props: ['attr', 'path', 'src'],
    template: '<el-upload class="cymetix-upload" action="/Api/Common/UploadImg" :data="{ SaveFile: path }" :show-file-list="false" accept="image/*" :on-success="done">'
        + '<img v-if="src" :src="src" style="width:120px;height:120px;object-fit:cover" /><i v-else class="el-icon-plus" style="font-size:28px;width:120px;height:120px;line-height:120px;border:1px dashed #d9d9d9"></i></el-upload>',
    methods: {
        done: function (res) {
            if (res.error == 0) {
                this.$emit('uploaded', { attr: this.attr, url: res.url });
            } else {
                this.$message({ type: 'error', message: res.message });
            }
        }
    }
});

// <cymetix-clipboard :copytext btnclass>: a button copying `copytext` (vue-clipboard2).
Vue.component('cymetix-clipboard', {
    props: ['copytext', 'btnclass'],
    template: '<button type="button" :class="btnclass" v-clipboard:copy="copytext" v-clipboard:success="copied" v-clipboard:error="failed">复制链接</button>',
    methods: {
        copied: function () { this.$message({ type: 'success', message: '已复制到剪贴板' }); },
        failed: function () { this.$message({ type: 'error', message: '复制失败，请手动复制' }); }
    }
});
