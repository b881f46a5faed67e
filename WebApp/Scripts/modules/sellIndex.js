// 商家中心（Member/Home/SellIndex）：挂载页面，并画近 7 天发布任务数与订单数的折线图
new Vue({
    el: '#app',
    mounted: function () {
        var chart = echarts.init(document.getElementById('chartMain'));
        $.get('/Member/Home/GetTaskOrderStatis', function (res) {
            chart.setOption({
                title: { text: '近7天任务与订单' },
                tooltip: { trigger: 'axis' },
                legend: { data: ['发布任务', '订单'] },
                xAxis: { type: 'category', data: res.data.daysData },
                yAxis: { type: 'value', minInterval: 1 },
                series: [
                    { name: '发布任务', type: 'line', data: res.data.taskData },
                    { name: '订单', type: 'line', data: res.data.orderData }
                ]
            });
        }, 'json');
    }
});
