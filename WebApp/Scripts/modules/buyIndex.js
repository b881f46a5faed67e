/* Buyer dashboard (Member/Home/BuyIndex): mounts the page and draws the last 30 days' commission. */
menuVue.$data.activeMenu = '0';
new Vue({ el: '#app' });
$(function () {
    var chart = echarts.init(document.getElementById('chartMain'), 'cymetix');
    $.get('/Member/Home/GetTaskOrderMoneyStatis', function (result) {
        chart.setOption({
            tooltip: { trigger: 'axis' },
            xAxis: { type: 'category', data: result.data.daysData },
            yAxis: { type: 'value', name: '元' },
            series: [{ name: '返还红包', type: 'line', smooth: true, data: result.data.orderMoneyData }]
        });
    }, 'json');
});
