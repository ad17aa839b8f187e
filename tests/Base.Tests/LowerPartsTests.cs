/*
 * Checks three lower-layer helpers: DataConverter rounding, LogWrapper file logging with removal
 * of old log files, and the language fallback of LanguageSelect and CultureManager. The log test
 * builds its own folder under the roaming application data path and deletes it before asserting.
 * The culture test puts the thread's UI culture back afterwards.
 */
using System;
using System.IO;
using System.Threading;
using System.Globalization;
using NLog;
using TalneRo.Base;
using TalneRo.Culture;
using Xunit;

namespace TalneRo.Tests
{
    public class LowerPartsTests
    {
        [Fact]
        public void RoundingGoesThroughDecimalDigits()
        {
            // The double literal 2.675 is stored slightly below 2.675, so rounding its binary
            // value would give 2.67; the test expects 2.68.
            Assert.Equal(2.68, DataConverter.RoundDouble(2.675, 2));          // decimal, not binary, digits
            Assert.Equal(2.2, DataConverter.RoundDouble(2.25, 1));            // midpoint to even
            Assert.Equal("1.250", DataConverter.Round(1.25m, 3));
        }

        [Fact]
        public void LogWrapperWritesErrorsToItsLogFile()
        {
            // A fresh Guid in the company name gives each run its own folder, so files from
            // earlier runs cannot affect the result.
            string company = "TalneRoTest" + Guid.NewGuid().ToString("N");
            string logs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), company, "Product", "Logs");
            string expired = Path.Combine(Directory.CreateDirectory(logs).FullName, "Debug_2000-01-01.log");
            File.WriteAllText(expired, "");
            LogWrapper.Initialize(LogWrapper.OutputType.File, false, 30, company, "Product", NLog.LogLevel.Info);
            LogWrapper.Exception(new InvalidOperationException("logged by the test"));
            LogManager.Flush();
            string text = File.ReadAllText(Directory.GetFiles(logs, "Error_*.log")[0]);
            bool expiredKept = File.Exists(expired);
            // Both results are captured first and the folder is deleted before any assertion can
            // throw, so a failing check still removes it.
            Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), company), true);
            Assert.Contains("logged by the test", text);
            Assert.False(expiredKept);   // older than the 30 days kept
        }

        [Fact]
        public void CultureFallsBackToEnglish()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                LanguageSelect.SoftwareLangService.SetLanguage("fr-FR");
                Assert.Equal("en-US", CultureManager.CurrentLangName);
                Assert.Equal("Information", CultureManager.Resources["Infomation"]);
            }
            finally
            {
                // The UI culture belongs to the thread, so it is restored even when an assertion
                // fails.
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }
    }
}
