using System.Collections.Generic;

namespace BelvaTra.Reporter
{
    //计时结点
    public enum TickTimeType
    {
        None,  //实时
        Begin, //开始
        End    //结束
    }

    //上报任务类型,其名称作为tasktype维度上报
    public enum ReportTaskType
    {
        RealTimeType,
        TickTimeType
    }

    /// <summary>
    /// One queued entry of a ReportItem. A class, so the End entry can be the same object as the
    /// Begin entry.
    /// </summary>
    public class ReportItemValue
    {
        public ReportTaskType iReportTaskType;
        public string sReportType;
        public string sReportModule;
        public Dictionary<string, string> sDimsKeyValue;
        public Dictionary<string, double> sFieldsKeyValue;
        public long lTime;
        public long lTimeOut;
        public bool bJustTimeOutToReport;
    }
}
