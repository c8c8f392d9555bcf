/*
 * Collects one metric report and sends it once over HTTP. The report is either a single real-time
 * entry or a timed Begin/End pair. Callers add entries with addItem or addTickItem, then call
 * Report. _tickReport guards the single send with the _bReport flag and fills a missing End from
 * Begin with a negative result. It then hands off to _sendQualityReportData, which turns the
 * stored entries into dimensions and fields. A new Begin on an item that still holds entries sends
 * those first, and once Report has set the flag every later add returns Invalid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Diagnostics;
using BelvaTra.Reporter.Func;
using Wup;

namespace BelvaTra.Reporter
{
    /// <summary>
    /// State returned by the add calls: Add means a Begin is waiting for its End, Finish means the
    /// entry is complete, and Invalid means the input or the order of calls was rejected.
    /// </summary>
    public enum ReportTaskState
    {
        None,   //未知
        Add,    //加入
        Finish, //完成
        Invalid //无效
    }

    public class ReportItem
    {
        /// <summary>
        /// Timeout in milliseconds of the current Begin, never above MAX_TIME_OUT; a timeout-only
        /// End compares the elapsed milliseconds against it.
        /// </summary>
        private long _lTimeOut = 0;
        public long lTimeOut
        {
            get { return _lTimeOut; }
        }

        /// <summary>
        /// DateTime ticks (100 ns units) at which the current Begin was taken; End durations are
        /// measured from here.
        /// </summary>
        private long _lBeginTick = 0;
        public long lBeginTick
        {
            get { return _lBeginTick; }
        }

        /// <summary>
        /// Upper bound for any timeout, in milliseconds because it is compared with
        /// TotalMilliseconds; larger values passed to addTickItem are cut to 10000.
        /// </summary>
        const int MAX_TIME_OUT = 10000;

        /// <summary>
        /// Entries keyed by stage: None holds a real-time entry, while Begin and End hold the two
        /// halves of a timed entry, at most one value per key.
        /// </summary>
        Dictionary<TickTimeType, ReportItemValue> _vReportList = new Dictionary<TickTimeType, ReportItemValue>();
        bool _bReport = false; //是否已经上报过;
        /// <summary>
        /// Sent as the metric name of every detail.
        /// </summary>
        string _sServiceName = "huyapc.client.netcore.report.service";
        /// <summary>
        /// Written by addTickItem on each timed call that passes validation.
        /// </summary>
        string _sExternMatch = "";

        private ReportTaskState _taskState = ReportTaskState.None;
        public ReportTaskState TaskState
        {
            get { return _taskState; }
        }

        private ReportTaskType _taskType = ReportTaskType.RealTimeType;
        public ReportTaskType TaskType
        {
            get { return _taskType; }
        }

        public ReportItem()
        {

        }

        //方便清除lua中的部分上报项
        public void cls()
        {
            // Drops pending entries without touching _bReport or the task state, so a later Report
            // sends nothing yet still marks the item as reported.
            _vReportList.Clear();
        }

        //添加普通(实时)的上报任务
        public ReportTaskState addItem(string ReportType, string ReportModule, Dictionary<string, string> DimsKeyValue, Dictionary<string, double> FieldsKeyValue)
        {
            // A null ReportType or ReportModule throws inside the try; the catch swallows it and
            // the previous task state is returned unchanged.
            try
            {
                // Returns Invalid without storing it, so TaskState still shows the state from
                // before the send.
                if (_bReport)
                {
                    return ReportTaskState.Invalid;
                }

                // Empty names make the entry Invalid, but the task type below still switches to
                // real-time.
                if (ReportType.Length == 0 || ReportModule.Length == 0)
                {
                    _taskState = ReportTaskState.Invalid;
                }
                else
                {
                    // A second entry before sending replaces the first, as a later End does.
                    _vReportList[TickTimeType.None] = new ReportItemValue
                    {
                        iReportTaskType = ReportTaskType.RealTimeType,
                        sReportType = ReportType,
                        sReportModule = ReportModule,
                        sDimsKeyValue = DimsKeyValue,
                        sFieldsKeyValue = FieldsKeyValue,
                    };
                    _taskState = ReportTaskState.Finish;
                }
                _taskType = ReportTaskType.RealTimeType;
            }
            catch
            {
            }

            return _taskState;
        }

        //添加计时(时间结点)型的上报任务
        public ReportTaskState addTickItem(string ReportType, string ReportModule, Dictionary<string, string> DimsKeyValue, Dictionary<string, double> FieldsKeyValue, TickTimeType iType = TickTimeType.Begin, long lTimeOut = MAX_TIME_OUT, long lTick = 0, string sExternMatch = "", bool bJustTimeOutToReport = false)
        {
            try
            {
                if (_bReport)
                {
                    return ReportTaskState.Invalid;
                }

                // None delegates to addItem, which also resets TaskType to real-time.
                if (iType == TickTimeType.None)
                {
                    _taskState = addItem(ReportType, ReportModule, DimsKeyValue, FieldsKeyValue);
                }
                else
                {
                    // The type switches to timed before validation, so even a rejected timed call
                    // leaves TaskType as timed.
                    _taskType = ReportTaskType.TickTimeType;

                    if (ReportType.Length == 0 || ReportModule.Length == 0)
                    {
                        _taskState = ReportTaskState.Invalid;
                    }
                    else
                    {
                        _sExternMatch = sExternMatch;

                        // Only the upper bound is enforced: 30000 becomes 10000, while 0 or
                        // negative values pass through unchanged.
                        lTimeOut = lTimeOut > MAX_TIME_OUT ? MAX_TIME_OUT : lTimeOut;
                        // A caller-given tick lets begin and end times come from the caller's
                        // clock; 0 means the current local time.
                        long nowticks = lTick == 0 ? DateTime.Now.Ticks : lTick;
                        if (iType == TickTimeType.Begin)
                        {
                            // Entries left from an earlier task are sent first with the exception
                            // flag, so an unfinished Begin reports -2 instead of being lost.
                            // Clearing afterwards keeps the Add below from hitting a duplicate
                            // key.
                            if (_vReportList.Count > 0)
                            {
                                _tickReport(true); //新的开始时,之前若有未上报的,则以TimeOut上报
                                _vReportList.Clear();
                            }

                            // _tickReport has just set the flag, so it must be cleared again or
                            // the new task could never be sent.
                            _bReport = false;
                            // Equals nowticks in both branches.
                            _lBeginTick = lTick == 0 ? nowticks : lTick;
                            _lTimeOut = lTimeOut;
                            ReportItemValue value = new ReportItemValue
                            {
                                iReportTaskType = ReportTaskType.TickTimeType,
                                sReportType = ReportType,
                                sReportModule = ReportModule,
                                sDimsKeyValue = DimsKeyValue,
                                sFieldsKeyValue = FieldsKeyValue,
                                lTime = 0,
                                lTimeOut = lTimeOut,
                                bJustTimeOutToReport = bJustTimeOutToReport
                            };
                            _vReportList.Add(TickTimeType.Begin, value);
                            _taskState = ReportTaskState.Add;
                            return _taskState;
                        }
                        else if (iType == TickTimeType.End)
                        {
                            // An End with no Begin discards every entry, including a real-time
                            // one, and is only traced.
                            if (!_vReportList.ContainsKey(TickTimeType.Begin)) //没开始
                            {
                                _vReportList.Clear();
                                _taskState = ReportTaskState.Invalid;
                                System.Diagnostics.Trace.WriteLine(string.Format("Error=>Report Task Error,not TickTimeType begin: {0}/{1}/{2}", ReportType, ReportModule, sExternMatch));
                            }
                            else
                            {
                                // Normal End: a repeated End replaces the earlier one, so the last
                                // End before sending wins.
                                if (!bJustTimeOutToReport){
                                    if (_vReportList.ContainsKey(TickTimeType.End))
                                    {
                                        _vReportList.Remove(TickTimeType.End);
                                    }

                                    lTick = lTick == 0 ? DateTime.Now.Ticks : lTick;
                                    // Clamped so the duration is never negative. For example,
                                    // Begin at 1,000,000 ticks and End at 1,250,000 gives lTime
                                    // 250,000 ticks, which the send step turns into 25 ms; an End
                                    // tick of 900,000 gives 0.
                                    lTick = lTick > _lBeginTick ? lTick : _lBeginTick;
                                    // lTimeOut here is the End call's own clamped argument, not
                                    // the Begin's, and it is what gets sent as basetime.
                                    ReportItemValue value = new ReportItemValue
                                    {
                                        iReportTaskType = ReportTaskType.TickTimeType,
                                        sReportType = ReportType,
                                        sReportModule = ReportModule,
                                        sDimsKeyValue = DimsKeyValue,
                                        sFieldsKeyValue = FieldsKeyValue,
                                        lTime = lTick - _lBeginTick,
                                        lTimeOut = lTimeOut,
                                        bJustTimeOutToReport = bJustTimeOutToReport
                                    };
                                    _vReportList.Add(TickTimeType.End, value);
                                }
                                else{
                                    // Timeout-only End, with elapsed time measured from nowticks.
                                    // With a 5000 ms timeout, 3000 ms elapsed clears the list so
                                    // nothing is sent. At 6000 ms, Begin stays alone and
                                    // _tickReport later sends it with a result of -1.
                                    TimeSpan ts = new TimeSpan(nowticks - _lBeginTick);

                                    if ((long)ts.TotalMilliseconds < _lTimeOut)
                                    {
                                        _vReportList.Clear();
                                    }
                                }

                                // Finish is set even when the timeout-only path has emptied the
                                // list.
                                _taskState = ReportTaskState.Finish;
                            }
                        }
                    }
                }
            }
            catch
            {

            }

            return _taskState;
        }

        /// <summary>
        /// Sends at most once per task; any exception is swallowed.
        /// </summary>
        public void Report()
        {
            try
            {
                _tickReport(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true when nothing needs sending or the send finished. Returns false when
        /// building or sending threw, and the entries then remain. bExceptionState marks a send
        /// forced by a new Begin.
        /// </summary>
        private bool _tickReport(bool bExceptionState = false)
        {
            //加锁,保证线程安全;
            if (Monitor.TryEnter(this, 100))
            {
                // A second caller sees the flag and returns without sending, which keeps the
                // report to one send.
                if (_bReport) //若已经上报过,则直接返回;
                {
                    Monitor.Exit(this);
                    return true;
                }

                _bReport = true; //保证只上报一次;
                Monitor.Exit(this);
            }

            // An empty list still leaves _bReport set, so the item refuses further entries.
            if (_vReportList.Count == 0) return true;

            bool bret = false;
            try
            {
                if (_vReportList.ContainsKey(TickTimeType.Begin) && !_vReportList.ContainsKey(TickTimeType.End))
                {
                    // End becomes the same object as Begin, so setting lTime also changes Begin's
                    // value. -1 marks a plain unfinished task and -2 one cut off by a new Begin.
                    _vReportList[TickTimeType.End] = _vReportList[TickTimeType.Begin];
                    _vReportList[TickTimeType.End].lTime = bExceptionState ? -2 : -1;
                }

                _sendQualityReportData(); //发送数据上报

                _vReportList.Clear();
                bret = true;
            }
            catch
            {

            }

            return bret;
        }

        /// <summary>
        /// Returns the file's version resource string, or an empty string when the file does not
        /// exist or reading it throws.
        /// </summary>
        private string _getFileVersion(string fileName)
        {
            string version = "";
            try
            {
                FileInfo fileInfo = new FileInfo(fileName);
                if (fileInfo.Exists)
                {
                    version = FileVersionInfo.GetVersionInfo(fileName).FileVersion;
                }
            }
            catch
            {
            }
            return version;
        }

        //func:    封装上报数据
        //return:    none
        public void _sendQualityReportData()
        {
            // Builds one MetricDetailSet holding a single detail stamped with the user id, UA,
            // machine id and the current time in ticks. It adds fixed client dimensions, then the
            // entry's own dimensions and fields. Any exception, such as a null dims or fields
            // dictionary, is swallowed and nothing is sent.
            try
            {
                ZENTERIX.MetricDetailSet metricDetailSet = new ZENTERIX.MetricDetailSet();
                metricDetailSet.vMetricDetail = new System.Collections.Generic.List<ZENTERIX.MetricDetail>();
                metricDetailSet.tId = new ZENTERIX.UserId
                {
                    lUid = QuotaValueReport.Uid,
                    sZenteRixUA = QuotaValueReport.sUa,
                    sGuid = ReporterImpl.FuncGetMachineInfo?.Invoke("machine_id")
                };

                ZENTERIX.MetricDetail detail = new ZENTERIX.MetricDetail();
                metricDetailSet.vMetricDetail.Add(detail);
                detail.sMetricName = _sServiceName;
                detail.iTS = DateTime.Now.Ticks;

                detail.vDimension = new System.Collections.Generic.List<ZENTERIX.Dimension>();
                detail.vFiled = new System.Collections.Generic.List<ZENTERIX.Field>();
                detail.vDimension.Add(new ZENTERIX.Dimension { sName = "client_version", sValue = QuotaValueReport.Version });
                detail.vDimension.Add(new ZENTERIX.Dimension { sName = "client_type", sValue = QuotaValueReport.sProduct });
                detail.vDimension.Add(new ZENTERIX.Dimension { sName = "system", sValue = ReporterImpl.FuncGetMachineInfo?.Invoke("os_version") });
                detail.vDimension.Add(new ZENTERIX.Dimension { sName = "uid", sValue = metricDetailSet.tId.lUid.ToString() });
                // A real-time entry takes priority: if both a None and an End entry exist, only
                // the None entry is sent.
                if (_vReportList.ContainsKey(TickTimeType.None)){
                    detail.vDimension.Add(new ZENTERIX.Dimension { sName = "tasktype", sValue = _vReportList[TickTimeType.None].iReportTaskType.ToString() });
                    detail.vDimension.Add(new ZENTERIX.Dimension { sName = "reportclass", sValue = _vReportList[TickTimeType.None].sReportType });
                    detail.vDimension.Add(new ZENTERIX.Dimension { sName = "reportmodule", sValue = _vReportList[TickTimeType.None].sReportModule });

                    foreach (var dim in _vReportList[TickTimeType.None].sDimsKeyValue)
                    {
                        detail.vDimension.Add(new ZENTERIX.Dimension { sName = dim.Key, sValue = dim.Value });
                    }

                    foreach (var field in _vReportList[TickTimeType.None].sFieldsKeyValue)
                    {
                        detail.vFiled.Add(new ZENTERIX.Field { sName = field.Key, fValue = field.Value });
                    }
                }
                else if (_vReportList.ContainsKey(TickTimeType.End))
                {
                    detail.vDimension.Add(new ZENTERIX.Dimension { sName = "tasktype", sValue = _vReportList[TickTimeType.End].iReportTaskType.ToString() });
                    detail.vDimension.Add(new ZENTERIX.Dimension { sName = "reportclass", sValue = _vReportList[TickTimeType.End].sReportType });
                    detail.vDimension.Add(new ZENTERIX.Dimension { sName = "reportmodule", sValue = _vReportList[TickTimeType.End].sReportModule });

                    // basetime carries the timeout stored with End. timeresult converts a positive
                    // tick duration to milliseconds, while -1, -2 and 0 are sent as they are.
                    detail.vFiled.Add(new ZENTERIX.Field { sName = "basetime", fValue = _vReportList[TickTimeType.End].lTimeOut });
                    detail.vFiled.Add(new ZENTERIX.Field { sName = "timeresult", fValue = _vReportList[TickTimeType.End].lTime > 0 ? (long)((new TimeSpan(_vReportList[TickTimeType.End].lTime)).TotalMilliseconds):_vReportList[TickTimeType.End].lTime });

                    foreach (var dim in _vReportList[TickTimeType.End].sDimsKeyValue)
                    {
                        detail.vDimension.Add(new ZENTERIX.Dimension { sName = dim.Key, sValue = dim.Value });
                    }

                    foreach (var field in _vReportList[TickTimeType.End].sFieldsKeyValue)
                    {
                        detail.vFiled.Add(new ZENTERIX.Field { sName = field.Key, fValue = field.Value });
                    }

                    // Begin's dimensions and fields are merged only for a measured End. When End
                    // is the copy made in _tickReport, its lTime is negative, so Begin's values,
                    // which are the same ones, are not added twice.
                    if (_vReportList.ContainsKey(TickTimeType.Begin) && _vReportList[TickTimeType.End].lTime > 0)
                    {
                        foreach (var dim in _vReportList[TickTimeType.Begin].sDimsKeyValue)
                        {
                            detail.vDimension.Add(new ZENTERIX.Dimension { sName = dim.Key, sValue = dim.Value });
                        }

                        foreach (var field in _vReportList[TickTimeType.Begin].sFieldsKeyValue)
                        {
                            detail.vFiled.Add(new ZENTERIX.Field { sName = field.Key, fValue = field.Value });
                        }
                    }
                }
                else
                {
                    // With neither entry there is nothing to report and no packet is sent.
                    return;
                }

                // The set is packed with the names metric and reportDetailV2 and sent to
                // ReporterImpl.ReportUrl.
                Func.HttpUnility.PacketHttpSend(WupHelper.MakeupPacket<ZENTERIX.MetricDetailSet>(metricDetailSet, "metric", "reportDetailV2"), ReporterImpl.ReportUrl);
            }
            catch
            {
            }
        }
    }
}
