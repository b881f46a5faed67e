/* CYMETIX chart theme for ECharts: the site's colours. */
echarts.registerTheme('cymetix', {
    color: ['#409EFF', '#67C23A', '#E6A23C', '#F56C6C', '#909399'],
    backgroundColor: 'transparent',
    textStyle: { fontFamily: 'Microsoft YaHei, sans-serif' }
});
