// Functions that the screens' server code writes calls to (every screen loads this file).

// An image's checkbox in the article composition window (MFiles/ArticleCompositionList.aspx):
// keeps the IDs of the checked images, comma separated, in the hidden field that the server reads.
function selectImage(checkbox, hiddenFieldID, imageID) {
    var field = document.getElementById(hiddenFieldID);
    var ids = field.value ? field.value.split(',') : [];
    var index = ids.indexOf(String(imageID));
    if (checkbox.checked && index < 0) ids.push(String(imageID));
    if (!checkbox.checked && index >= 0) ids.splice(index, 1);
    field.value = ids.join(',');
}

// The dashboard (LanriVik/Dashboard.aspx): each chart asks the page methods of
// LanriVik/DashboardWS.aspx for its figures, and the order and size the user gives the charts go
// back to them.
function DashboardCall(method, parameters, onResult) {
    var request = new XMLHttpRequest();
    request.open('POST', 'DashboardWS.aspx/' + method, true);
    request.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    request.onreadystatechange = function () {
        if (request.readyState == 4 && request.status == 200 && onResult) onResult(JSON.parse(request.responseText).d);
    };
    request.send(JSON.stringify(parameters));
}

// Draws the chart in its div (with Highcharts when the page has it, else its title and figures
// as text), and asks for it again every refreshInterval minutes.
function DashboardUpdateChart(showLoading, chartID, chart, width, height, refreshInterval, loadingImage) {
    var div = document.getElementById(chartID);
    if (!div) return;
    if (showLoading) div.innerHTML = '<img src="' + loadingImage + '" alt="" />';
    div.setAttribute('data-chart', chart);
    DashboardCall('GetData', { chart: chart, width: width, height: height }, function (data) {
        if (!data) return;
        var answer = JSON.parse(data);
        if (answer.highChart && window.Highcharts) {
            var options = answer.highChart;
            options.chart.renderTo = chartID;
            if (answer.highChartOptions) Highcharts.setOptions(answer.highChartOptions);
            new Highcharts.Chart(options);
        } else if (answer.highChart) {
            var text = answer.highChart.title.text;
            answer.highChart.series.forEach(function (serie) {
                text += '<br />' + serie.name + ': ' + serie.data.map(function (point) { return point.y; }).join(' ');
            });
            div.innerHTML = text;
        } else {
            div.innerHTML = answer.errorNoDataTitle + '<br />' + answer.errorNoDataMessage;
        }
    });
    if (refreshInterval > 0) {
        clearTimeout(div.refreshTimer);
        div.refreshTimer = setTimeout(function () { DashboardUpdateChart(false, chartID, chart, width, height, refreshInterval, loadingImage); }, refreshInterval * 60000);
    }
}

function DashboardChartsOrderChanged(chartIDs) {
    DashboardCall('DashboardChartsOrderChanged', { chartsInformation: chartIDs.join('|') });
}

function DashboardChartSizeChanged(chartID, width, height, redraw) {
    DashboardCall('DashboardChartSizeChanged', { chartID: chartID, width: width, height: height });
    var div = document.getElementById(chartID);
    if (redraw && div) DashboardUpdateChart(false, chartID, div.getAttribute('data-chart'), width, height, 0, '');
}

function DashboardResetChartsSize(width, height) {
    DashboardResizableContentIDs.forEach(function (id) {
        var panel = document.getElementById(id);
        panel.style.width = width + 'px';
        panel.style.height = height + 'px';
        DashboardUpdateChart(false, panel.firstChild.id, panel.firstChild.getAttribute('data-chart'), width, height, 0, '');
    });
}

// The element fills the window's height down to its bottom.
function updateDivHeight(id) {
    var element = document.getElementById(id);
    if (element) element.style.height = (window.innerHeight - element.getBoundingClientRect().top - 40) + 'px';
}
