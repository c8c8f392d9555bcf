// Sends one real-time and one timed report to a stat server:
// ReporterExample <address> <reportType> <reportModule> [name=value ...]
// A value that reads as a number is a field, any other a dimension.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using BelvaTra.Reporter;

// Fewer than three arguments, or a later one without '=', ends with exit code 2 before anything is
// sent.
if (args.Length < 3)
{
    Console.Error.WriteLine("usage: ReporterExample <address> <reportType> <reportModule> [name=value ...]");
    return 2;
}

QuotaValueReport.Uid = 10001;
QuotaValueReport.sUa = "ReporterExample&1.0.0&cli";
QuotaValueReport.Version = "1.0.0";
QuotaValueReport.sProduct = "ReporterExample";
// Any key other than machine_id gets the OS version string.
ReporterImpl.FuncGetMachineInfo = key => key == "machine_id" ? Environment.MachineName : Environment.OSVersion.ToString();
ReporterImpl.ReportUrl = args[0];

var dims = new Dictionary<string, string>();
var fields = new Dictionary<string, double>();
for (int i = 3; i < args.Length; i++)
{
    // Splits at the first '=' only, so 'a=b=c' gives name 'a' and value 'b=c'; a repeated name
    // keeps its last value.
    string[] pair = args[i].Split('=', 2);
    if (pair.Length != 2)
    {
        Console.Error.WriteLine("not a name=value pair: " + args[i]);
        return 2;
    }
    // With the invariant culture, '1.5' is a field in every locale, while '1,5' fails to parse and
    // becomes a dimension.
    if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
    {
        fields[pair[0]] = number;
    }
    else
    {
        dims[pair[0]] = pair[1];
    }
}

var realTime = new ReportItem();
Console.WriteLine("addItem: " + realTime.addItem(args[1], args[2], dims, fields));
realTime.Report();

var timed = new ReportItem();
Console.WriteLine("addTickItem Begin: " + timed.addTickItem(args[1], args[2], dims, fields, TickTimeType.Begin));
Thread.Sleep(250);
// End passes empty dictionaries, so the names sent come from the Begin call; the sleep puts about
// 250 ms between Begin and End.
Console.WriteLine("addTickItem End: " + timed.addTickItem(args[1], args[2], new Dictionary<string, string>(), new Dictionary<string, double>(), TickTimeType.End));
timed.Report();
return 0;
