using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// Mono loads its list of printers into one table, unsafe for two threads at once (PritUtilNET's
// static constructor loads it too): the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrintUtilNET.Tests
{
    // Needs the stand-in receipt printer (stubs/printer/start) running: its default queue "receipt"
    // and a second queue "kitchen" hand each job to a listener that keeps it in $PRINTER_JOBS.
    public class PrinterTests
    {
        static readonly string Jobs = Environment.GetEnvironmentVariable("PRINTER_JOBS") ?? "/tmp/printer-jobs";

        [Fact]
        public void GetDefaultPrinter_NamesTheDefaultQueue()
        {
            Assert.Equal("receipt", PritUtilNET.GetDefaultPrinter());
        }

        [Fact]
        public void PrintDocumentDefaultPrinter_SelectsTheDefaultQueue()
        {
            var settings = new PrinterSettings { PrinterName = "kitchen" };
            Assert.Equal("receipt", PritUtilNET.PrintDocumentDefaultPrinter(settings));
            Assert.Equal("receipt", settings.PrinterName);
        }

        [Theory]
        [InlineData(50, "A")]
        [InlineData(51, "B")]
        [InlineData(100, "B")]
        [InlineData(101, "C")]
        [InlineData(150, "C")]
        [InlineData(151, "D")]
        [InlineData(200, "D")]
        [InlineData(201, "E")]
        public void OpenPrinterPortDrawer_PrintsTheLetterOfTheOpenTime(int openTime, string letter)
        {
            int before = Directory.GetFiles(Jobs, "job-*").Length;
            PritUtilNET.OpenPrinterPortDrawer(openTime);

            var wait = Stopwatch.StartNew();
            string[] jobs;
            while ((jobs = Directory.GetFiles(Jobs, "job-*")).Length == before && wait.Elapsed < TimeSpan.FromSeconds(60))
                Thread.Sleep(100);
            Assert.Equal(before + 1, jobs.Length);
            string job = jobs.OrderBy(path => int.Parse(path.Substring(path.LastIndexOf('-') + 1))).Last();
            Assert.Contains("(" + letter + ")Tj", File.ReadAllText(job));
        }
    }
}
