/*
 * Runs ReportItem end to end against the decoding listener: the fixture picks a free loopback
 * port, starts the listener on a background thread and points the Reporter's static URL and client
 * values at it, and each test reads the metrics that land in the shared Received list. The test
 * class clears that list in its constructor, so each test sees only its own posts. Assertions
 * follow Report directly, which works only if the post has finished by then; the listener adds the
 * metrics before it answers. Timed tests pass explicit tick stamps, so durations follow from those
 * numbers and not from the clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BelvaTra.Reporter;
using StatServer;
using Xunit;

namespace BelvaTra.Reporter.Tests
{
    /// <summary>
    /// Starts the stat server stand-in on a free 127.0.0.1 port and points the Reporter at it.
    /// </summary>
    public sealed class StatServerFixture : IDisposable
    {
        /// <summary>
        /// Filled on the listener thread, read and cleared by the tests; xUnit makes one fixture
        /// for the test class, so all its tests share this list.
        /// </summary>
        public readonly List<Metric> Received = new List<Metric>();
        private readonly StatListener _listener;

        public StatServerFixture()
        {
            // Port 0 lets the OS choose a free port; the probe is stopped at once so StatListener
            // can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener = new StatListener(port);
            // Run blocks, so it gets its own background thread, which does not keep the test
            // process alive; decode errors are dropped.
            new Thread(() => _listener.Run(Received.Add, error => { })) { IsBackground = true }.Start();

            // These statics are process-wide, so every ReportItem in these tests posts here with
            // uid 4242, ua tester&2.1 and guid machine-7.
            ReporterImpl.ReportUrl = _listener.Url;
            ReporterImpl.FuncGetMachineInfo = key => key == "machine_id" ? "machine-7" : "os-11";
            QuotaValueReport.Uid = 4242;
            QuotaValueReport.sUa = "tester&2.1";
            QuotaValueReport.Version = "2.1.0";
            QuotaValueReport.sProduct = "desk";
        }

        public void Dispose()
        {
            // Closing the listener makes GetContext throw, which ends Run and its thread.
            _listener.Dispose();
        }
    }

    public class ReportItemTests : IClassFixture<StatServerFixture>
    {
        /// <summary>
        /// TicksPerSecond is 10,000,000, so 25000000 ticks are 2.5 s, that is 2500 ms.
        /// </summary>
        private const long Second = TimeSpan.TicksPerSecond;
        private readonly List<Metric> _received;

        public ReportItemTests(StatServerFixture server)
        {
            _received = server.Received;
            // xUnit builds a new instance of this class for each test, so this clear runs before
            // every test.
            _received.Clear();
        }

        private static Dictionary<string, string> Dims(string name, string value)
        {
            return new Dictionary<string, string> { { name, value } };
        }

        private static Dictionary<string, double> Fields(string name, double value)
        {
            return new Dictionary<string, double> { { name, value } };
        }

        private static Dictionary<string, double> NoFields()
        {
            return new Dictionary<string, double>();
        }

        /// <summary>
        /// Assert.Single fails unless exactly one metric arrived, so it also checks that nothing
        /// extra was posted.
        /// </summary>
        private Metric Single()
        {
            return Assert.Single(_received);
        }

        /// <summary>
        /// Single throws when the name is missing or repeated, so this also checks that each name
        /// appears once.
        /// </summary>
        private static string Dim(Metric metric, string name)
        {
            return metric.Dimensions.Single(d => d.Key == name).Value;
        }

        private static double Field(Metric metric, string name)
        {
            return metric.Fields.Single(f => f.Key == name).Value;
        }

        [Fact]
        public void RealTimeReportArrivesWithClientValuesAndCallerData()
        {
            var item = new ReportItem();
            Assert.Equal(ReportTaskState.Finish, item.addItem("login", "page", Dims("result", "ok"), Fields("cost", 12.5)));
            item.Report();

            Metric metric = Single();
            Assert.Equal("metric/reportDetailV2", metric.Servant + "/" + metric.Function);
            Assert.EndsWith(".client.netcore.report.service", metric.Name);
            Assert.Equal((4242L, "tester&2.1", "machine-7"), (metric.Uid, metric.Ua, metric.Guid));
            // The order is fixed: client version and type, system, uid, task type, report class
            // and module, and the caller's dims last.
            Assert.Equal(new[] { "client_version=2.1.0", "client_type=desk", "system=os-11", "uid=4242", "tasktype=RealTimeType", "reportclass=login", "reportmodule=page", "result=ok" },
                metric.Dimensions.Select(d => d.Key + "=" + d.Value));
            Assert.Equal(12.5, Field(metric, "cost"));
        }

        [Fact]
        public void SecondRealTimeEntryBeforeReportIsTheOneSent()
        {
            var item = new ReportItem();
            item.addItem("login", "page", Dims("result", "ok"), NoFields());
            // The second entry replaces the first one queued rather than adding one; Single below
            // shows only one metric is posted.
            Assert.Equal(ReportTaskState.Finish, item.addItem("login", "page", Dims("result", "retry"), NoFields()));
            item.Report();

            Assert.Equal("retry", Dim(Single(), "result"));
        }

        [Fact]
        public void TimedReportArrivesWithDurationInMsAndBeginDimsMerged()
        {
            var item = new ReportItem();
            // Begin is stamped at 10 s with a 5000 ms timeout and returns Add; End at 12.5 s
            // returns Finish, so timeresult is 2.5 s = 2500 ms, inside the timeout.
            Assert.Equal(ReportTaskState.Add, item.addTickItem("video", "play", Dims("from", "home"), Fields("size", 3), TickTimeType.Begin, 5000, 10 * Second));
            Assert.Equal(ReportTaskState.Finish, item.addTickItem("video", "play", Dims("codec", "h264"), NoFields(), TickTimeType.End, 5000, 10 * Second + 25000000));
            item.Report();

            Metric metric = Single();
            Assert.Equal("TickTimeType", Dim(metric, "tasktype"));
            Assert.Equal(2500, Field(metric, "timeresult"));
            Assert.Equal(5000, Field(metric, "basetime"));
            Assert.Equal(3, Field(metric, "size"));
            Assert.Equal(("h264", "home"), (Dim(metric, "codec"), Dim(metric, "from")));
        }

        [Fact]
        public void TimeoutIsCappedAndAnUnendedTaskSendsMinusOne()
        {
            var item = new ReportItem();
            // A 60000 ms timeout is sent as basetime 10000, the cap; with no End, timeresult is -1
            // and only the Begin dims are present.
            item.addTickItem("video", "play", Dims("from", "home"), NoFields(), TickTimeType.Begin, 60000);
            item.Report();

            Metric metric = Single();
            Assert.Equal(10000, Field(metric, "basetime"));
            Assert.Equal(-1, Field(metric, "timeresult"));
            Assert.Single(metric.Dimensions, d => d.Key == "from");
        }

        [Fact]
        public void EndStampedBeforeBeginGivesZero()
        {
            var item = new ReportItem();
            // End at 9 s, before Begin at 10 s, gives timeresult 0, and here the Begin dim 'from'
            // is not sent, unlike in the 2500 ms case above.
            item.addTickItem("video", "play", Dims("from", "home"), NoFields(), TickTimeType.Begin, 5000, 10 * Second);
            item.addTickItem("video", "play", Dims("codec", "h264"), NoFields(), TickTimeType.End, 5000, 9 * Second);
            item.Report();

            Metric metric = Single();
            Assert.Equal(0, Field(metric, "timeresult"));
            Assert.DoesNotContain(metric.Dimensions, d => d.Key == "from");
        }

        [Fact]
        public void TimeoutOnlyModeDropsAnEndInTimeAndSendsMinusOnePastIt()
        {
            var inTime = new ReportItem();
            // With bJustTimeOutToReport, an End 3 s after Begin, within 5000 ms, posts nothing; an
            // End 6 s after posts timeresult -1 without the End's dims.
            inTime.addTickItem("video", "play", Dims("from", "home"), NoFields(), TickTimeType.Begin, 5000, 10 * Second, bJustTimeOutToReport: true);
            Assert.Equal(ReportTaskState.Finish, inTime.addTickItem("video", "play", Dims("codec", "h264"), NoFields(), TickTimeType.End, 5000, 13 * Second, bJustTimeOutToReport: true));
            inTime.Report();
            Assert.Empty(_received);

            var late = new ReportItem();
            late.addTickItem("video", "play", Dims("from", "home"), NoFields(), TickTimeType.Begin, 5000, 10 * Second, bJustTimeOutToReport: true);
            late.addTickItem("video", "play", Dims("codec", "h264"), NoFields(), TickTimeType.End, 5000, 16 * Second, bJustTimeOutToReport: true);
            late.Report();
            Metric metric = Single();
            Assert.Equal(-1, Field(metric, "timeresult"));
            Assert.DoesNotContain(metric.Dimensions, d => d.Key == "codec");
        }

        [Fact]
        public void NewBeginSendsTheUnfinishedTaskWithMinusTwo()
        {
            var item = new ReportItem();
            // A second Begin before any End posts the first task at once with timeresult -2 and
            // keeps the new one queued; Single is checked without calling Report.
            item.addTickItem("video", "play", Dims("round", "1"), NoFields(), TickTimeType.Begin);
            Assert.Equal(ReportTaskState.Add, item.addTickItem("video", "play", Dims("round", "2"), NoFields(), TickTimeType.Begin));

            Metric metric = Single();
            Assert.Equal(-2, Field(metric, "timeresult"));
            Assert.Equal("1", Dim(metric, "round"));
        }

        [Fact]
        public void InvalidTasksSendNothing()
        {
            // An empty report type or module, or an End with no Begin before it, returns Invalid,
            // and Report then posts nothing.
            var noType = new ReportItem();
            Assert.Equal(ReportTaskState.Invalid, noType.addItem("", "page", Dims("result", "ok"), NoFields()));
            noType.Report();

            var noModule = new ReportItem();
            Assert.Equal(ReportTaskState.Invalid, noModule.addTickItem("video", "", Dims("from", "home"), NoFields(), TickTimeType.Begin));
            noModule.Report();

            var noBegin = new ReportItem();
            Assert.Equal(ReportTaskState.Invalid, noBegin.addTickItem("video", "play", Dims("codec", "h264"), NoFields(), TickTimeType.End));
            noBegin.Report();

            Assert.Empty(_received);
        }

        [Fact]
        public void ReportTwiceSendsOnceAndClsSendsNothing()
        {
            var item = new ReportItem();
            item.addItem("login", "page", Dims("result", "ok"), NoFields());
            // The second Report posts nothing more; below, cls empties the queue, so the Report
            // after it posts nothing.
            item.Report();
            item.Report();
            Assert.Single(_received);

            var cleared = new ReportItem();
            cleared.addItem("login", "page", Dims("result", "ok"), NoFields());
            cleared.cls();
            cleared.Report();
            Assert.Single(_received);
        }
    }
}
