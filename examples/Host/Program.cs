/*
 * Example host for dNetODBC: the host's part and no more. Each command calls one public method of
 * CdNetODBCInterface with the arguments given on the command line and prints the return value and
 * every ref string that comes back. Run it under mono with an X display (see README.md).
 */
using System;
using System.Drawing;
using System.Threading;
using dNetODBC;

static class Program
{
    static readonly int Back = SystemColors.Control.ToArgb();
    static readonly int Fore = SystemColors.ControlText.ToArgb();

    const string Usage =
@"usage: Host.exe <command> <arguments>
  DirectODBC FilePath TemplatePath szFilter RunFolder Panini
  TryODBC path templatePath szFilter RunFolder
  SetupMappings path templatePath szFilter RunFolder Panini
  ConvertXLToCSV xlFile OutFile
  RealTime TemplatePath XmlFileUsed SQLImportCommand startDate startTime QueryFile bAppend
           lMaxRecords passes [secondsBetween]";

    [STAThread]
    static int Main(string[] a)
    {
        var odbc = new CdNetODBCInterface();
        string cmd = a.Length > 0 ? a[0] : "";
        string newfile = "", sql = "", xml = "";
        int ret;
        switch (cmd)
        {
            case "DirectODBC" when a.Length == 6:
                ret = odbc.DirectODBC(Back, Fore, a[1], ref newfile, a[2], a[3], a[4], ref sql, ref xml, a[5]);
                Print("DirectODBC", ret, "newfile", newfile, "SQLImportCommand", sql, "XMLFileUsed", xml);
                return 0;
            case "TryODBC" when a.Length == 5:
                ret = odbc.TryODBC(Back, Fore, a[1], a[2], a[3], a[4], ref newfile);
                Print("TryODBC", ret, "newfile", newfile);
                return 0;
            case "SetupMappings" when a.Length == 6:
                ret = odbc.SetupMappings(a[1], ref newfile, a[2], a[3], a[4], a[5]);
                Print("SetupMappings", ret, "newfile", newfile);
                return 0;
            case "ConvertXLToCSV" when a.Length == 3:
                ret = odbc.ConvertXLToCSV(a[1], a[2], Back);
                Print("ConvertXLToCSV", ret);
                return 0;
            case "RealTime" when a.Length == 10 || a.Length == 11:
                RealTime(odbc, a);
                return 0;
            default:
                Console.Error.WriteLine(Usage);
                return 2;
        }
    }

    // StartRTODBC, then `passes` polls; each poll is GetRealTimeODBC followed by GetQueryRows.
    static void RealTime(CdNetODBCInterface odbc, string[] a)
    {
        bool append = bool.Parse(a[7]);
        int maxRecords = int.Parse(a[8]), passes = int.Parse(a[9]);
        int pause = a.Length > 10 ? int.Parse(a[10]) : 0;
        Print("StartRTODBC", odbc.StartRTODBC(a[4], a[5], a[6], append));
        string szDate = "", szTime = "";   // empty on the first poll: the start date and time apply
        for (int pass = 1; pass <= passes; pass++)
        {
            if (pass > 1 && pause > 0) Thread.Sleep(pause * 1000);
            int ret = odbc.GetRealTimeODBC(a[1], a[2], a[3], ref szDate, ref szTime, maxRecords);
            Print("GetRealTimeODBC pass " + pass, ret, "szDate", szDate, "szTime", szTime);
            Print("GetQueryRows pass " + pass, odbc.GetQueryRows());
        }
    }

    // Prints "<method> returned <n>" and then one "  name = [value]" line per ref string.
    static void Print(string method, int ret, params string[] refs)
    {
        Console.WriteLine(method + " returned " + ret);
        for (int i = 0; i + 1 < refs.Length; i += 2)
            Console.WriteLine("  " + refs[i] + " = [" + refs[i + 1] + "]");
    }
}
