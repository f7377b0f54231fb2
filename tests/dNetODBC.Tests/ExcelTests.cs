/*
 * Excel sheet to CSV: ConvertXLToCSV on an .xlsx that this file writes and on
 * ExcelTests.xls beside it, the same workbook saved by LibreOffice
 * (soffice --headless --convert-to xls). Sheets: Data (a header row, a row, a blank row, two
 * rows), Small (2 rows) and My Sheet (3 rows, from column B). The sheet dialog is driven through
 * Ui (Ui.cs).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using dNetODBC;
using Xunit;

namespace dNetODBC.Tests
{
    public class ExcelTests : IDisposable
    {
        /// <summary>
        /// Rows of the Data sheet: the empty third array writes a row with no cells, the blank row
        /// inside the used range; WriteXlsx gives DateTime cells the date style and TimeSpan cells
        /// the time style.
        /// </summary>
        static readonly object[][] Data =
        {
            new object[] { "Date", "Time", "Depth", "Name" },
            new object[] { new DateTime(2020, 1, 15), new TimeSpan(8, 30, 0), 1.5, "a" },
            new object[0],
            new object[] { new DateTime(2020, 1, 16), new TimeSpan(9, 45, 0), 2.0, "b" },
            new object[] { new DateTime(2020, 1, 17), new TimeSpan(10, 0, 0), 3.25, "c" },
        };
        /// <summary>
        /// Two rows only, so the dialog leaves this sheet out of its list.
        /// </summary>
        static readonly object[][] Small = { new object[] { "x" }, new object[] { 1.0 } };
        /// <summary>
        /// The null in each first cell writes nothing, so this sheet's used range starts at column
        /// B.
        /// </summary>
        static readonly object[][] MySheet = { new object[] { null, "x" }, new object[] { null, 1.0 }, new object[] { null, 2.0 } };

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own directory, which
        /// Dispose removes with its contents.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "dNetODBC-xl-" + Guid.NewGuid().ToString("N"));

        public ExcelTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        // --- which sheets are offered ---

        [Fact]
        public void OffersOnlySheetsOfMoreThanTwoRows()
        {
            string[] offered = null;
            // The step only reads the list and cancels; the result and the lines are not needed.
            Convert("xls", Dialog(f => { offered = Ui.Get<ListBox>(f, "listBox1").Items.Cast<string>().ToArray(); Ui.Click(f, "BTCancel"); }), out _);
            // GetSchema sorts the names ordinal-ignore-case, so the quote that opens 'My Sheet$'
            // (0x27) sorts ahead of the letter D.
            Assert.Equal(new[] { "'My Sheet$'", "Data$" }, offered);
        }

        // --- what is written ---

        // Both extensions: each picks its provider's connection string, with HDR=No and HDR=Yes
        [Theory, InlineData("xlsx"), InlineData("xls")]
        public void HeaderRowIsNotWrittenWhenChecked(string ext)
        {
            // A clear checkBox1 keeps the header row, so it comes out as the first line; a checked
            // one leaves it out.
            Convert(ext, Pick("Data$", false), out string[] all);
            Convert(ext, Pick("Data$", true), out string[] data);
            Assert.Equal("Date,Time,Depth,Name", all[0]);
            Assert.DoesNotContain(data, l => l.StartsWith("Date"));
        }

        [Fact]
        public void DatesAndNumbersComeOutAsConvertXLToCSVFormatsThem()
        {
            // Two dates in the middle row: a date keeps its date part, a time (year 1899) its time.
            Assert.Equal(0, Convert("xls", Pick("Data$", true), out string[] lines));
            Assert.Equal(3, lines.Length);      // the blank row is dropped
            // Depth 2.0 comes out as 2, and each date is in the en-US short form that Convert sets
            // for the run.
            Assert.Equal(new[] { "1/15/2020,8:30:00 AM,1.5,a", "1/16/2020,9:45:00 AM,2,b", "1/17/2020,10:00:00 AM,3.25,c" }, lines);
        }

        // --- cancel ---

        [Fact]
        public void CancelReturnsMinusOneAndWritesNothing()
        {
            // Cancel gives -1 before any file is written.
            Assert.Equal(-1, Convert("xls", Dialog(f => Ui.Click(f, "BTCancel")), out string[] lines));
            // lines can be null here only because Convert deletes out.csv before the run.
            Assert.Null(lines);
        }

        // --- helpers ---

        static Func<bool> Dialog(Action<Form> act)
        {
            // Wraps act as a step for the sheet dialog, which is found by its form name.
            return Ui.On("SelectExcelWorksheetForm", act);
        }

        static Func<bool> Pick(string sheet, bool header)
        {
            return Dialog(f =>
            {
                // Selects the sheet, sets the check box that leaves the header row out, then
                // confirms.
                Ui.Pick(f, "listBox1", sheet);
                Ui.Get<CheckBox>(f, "checkBox1").Checked = header;
                Ui.Click(f, "BTOK");
            });
        }

        /// <summary>
        /// Runs ConvertXLToCSV (en-US, as its dates depend on the culture) on the workbook while
        /// step acts on the dialog; lines is the file written, or null when none was.
        /// </summary>
        int Convert(string ext, Func<bool> step, out string[] lines)
        {
            // Both paths sit in this test's own directory, so no two tests share a workbook or an
            // output.
            string book = Path.Combine(dir, "book." + ext), csv = Path.Combine(dir, "out.csv");
            // The xlsx is written only when it is absent, so the second Convert in a theory run
            // reuses it; the xls is copied again on each call, overwriting.
            if (ext == "xlsx" && !File.Exists(book))
                WriteXlsx(book, "Data", Data, "Small", Small, "My Sheet", MySheet);
            else if (ext == "xls")
                File.Copy(Path.Combine(Here(), "ExcelTests.xls"), book, true);
            // Deleting the old output first means a cancelled run can't read an earlier call's
            // file; File.Delete does not throw when the file is absent.
            File.Delete(csv);

            // The thread's culture is saved here and put back in finally, even when the conversion
            // throws, so later tests on the thread keep theirs.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // unchecked lets the constant, which is above int.MaxValue, be passed as an int
                // with the same bits.
                int ret = Ui.Drive(() => new CdNetODBCInterface().ConvertXLToCSV(book, csv, unchecked((int)0xFFF2EEE2)), step);
                lines = File.Exists(csv) ? File.ReadAllLines(csv) : null;
                return ret;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// CallerFilePath fills path with this source file's path at compile time, so
        /// ExcelTests.xls is found in the source folder rather than in the build output.
        /// </summary>
        static string Here([CallerFilePath] string path = "")
        {
            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// A workbook of minimal SpreadsheetML parts: sheets are name, rows pairs; a cell is a
        /// string, a double, a DateTime (date format) or a TimeSpan (time format); null is empty.
        /// </summary>
        static void WriteXlsx(string path, params object[] sheets)
        {
            // Namespaces of SpreadsheetML, of its relationship ids and of package relationships;
            // Ct is the prefix shared by the parts' content types.
            const string Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            const string Rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            const string Pkg = "http://schemas.openxmlformats.org/package/2006/relationships";
            const string Ct = "application/vnd.openxmlformats-officedocument.spreadsheetml.";
            var parts = new Dictionary<string, string>();
            // Content types: Default entries for .rels and .xml parts, Overrides for the workbook
            // and the styles, and one Override per sheet added in the loop.
            var types = new StringBuilder("<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                + "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"" + Ct + "sheet.main+xml\"/>"
                + "<Override PartName=\"/xl/styles.xml\" ContentType=\"" + Ct + "styles+xml\"/>");
            var book = new StringBuilder("<workbook xmlns=\"" + Main + "\" xmlns:r=\"" + Rel + "\"><sheets>");
            // The styles relationship has the id rS, so it cannot clash with the sheets' r1, r2
            // and so on.
            var rels = new StringBuilder("<Relationships xmlns=\"" + Pkg + "\"><Relationship Id=\"rS\" Type=\"" + Rel + "/styles\" Target=\"styles.xml\"/>");
            // sheets alternates names and rows: with six arguments n runs from 1 to 3, and n = 2
            // reads the name at index 2 and the rows at index 3.
            for (int n = 1; n <= sheets.Length / 2; n++)
            {
                types.Append("<Override PartName=\"/xl/worksheets/sheet" + n + ".xml\" ContentType=\"" + Ct + "worksheet+xml\"/>");
                // The name is XML-escaped; sheetId and r:id follow n, and r:id matches the
                // Relationship written on the next line.
                book.Append("<sheet name=\"" + SecurityElement.Escape((string)sheets[2 * n - 2]) + "\" sheetId=\"" + n + "\" r:id=\"r" + n + "\"/>");
                rels.Append("<Relationship Id=\"r" + n + "\" Type=\"" + Rel + "/worksheet\" Target=\"worksheets/sheet" + n + ".xml\"/>");
                var xml = new StringBuilder("<worksheet xmlns=\"" + Main + "\"><sheetData>");
                object[][] rows = (object[][])sheets[2 * n - 1];
                for (int r = 0; r < rows.Length; r++)
                {
                    xml.Append("<row r=\"" + (r + 1) + "\">");
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        object v = rows[r][c];
                        // The column letter is 'A' + c, which holds only for the first 26 columns;
                        // these sheets use at most four.
                        string at = "<c r=\"" + (char)('A' + c) + (r + 1) + "\"";
                        // Strings go inline, so the package needs no shared-strings part.
                        if (v is string)
                            xml.Append(at + " t=\"inlineStr\"><is><t>" + SecurityElement.Escape((string)v) + "</t></is></c>");
                        else if (v != null)
                        {
                            // Dates become OLE serial days and times the fraction of a day, e.g.
                            // 8:30 gives 8.5 / 24 = 0.3541666…; any other value must be a double,
                            // or the cast throws.
                            double d = v is DateTime ? ((DateTime)v).ToOADate() : v is TimeSpan ? ((TimeSpan)v).TotalDays : (double)v;
                            // Styles 1 and 2 index the cellXfs entries written to styles.xml
                            // below.
                            string style = v is DateTime ? " s=\"1\"" : v is TimeSpan ? " s=\"2\"" : "";
                            // InvariantCulture keeps the decimal point a dot, as the format needs,
                            // whatever culture the test runs in.
                            xml.Append(at + style + "><v>" + d.ToString(CultureInfo.InvariantCulture) + "</v></c>");
                        }
                    }
                    xml.Append("</row>");
                }
                parts["xl/worksheets/sheet" + n + ".xml"] = xml.Append("</sheetData></worksheet>").ToString();
            }
            parts["[Content_Types].xml"] = types.Append("</Types>").ToString();
            parts["_rels/.rels"] = "<Relationships xmlns=\"" + Pkg + "\"><Relationship Id=\"r1\" Type=\"" + Rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>";
            parts["xl/workbook.xml"] = book.Append("</sheets></workbook>").ToString();
            parts["xl/_rels/workbook.xml.rels"] = rels.Append("</Relationships>").ToString();
            // Cell styles 1 and 2: the built-in date (14) and time (21) formats.
            parts["xl/styles.xml"] = "<styleSheet xmlns=\"" + Main + "\"><cellXfs count=\"3\"><xf numFmtId=\"0\"/>"
                + "<xf numFmtId=\"14\" applyNumberFormat=\"1\"/><xf numFmtId=\"21\" applyNumberFormat=\"1\"/></cellXfs></styleSheet>";
            // Each part becomes one zip entry; disposing the writer closes that entry, and
            // disposing the archive writes the zip's directory.
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
                foreach (var part in parts)
                    using (var w = new StreamWriter(zip.CreateEntry(part.Key).Open()))
                        w.Write(part.Value);
        }
    }
}
