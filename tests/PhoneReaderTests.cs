/*
 * Checks PhoneReader on a temp file: eleven-digit lines are kept with a leading plus, and the rest
 * are counted and written to ERROR_FILE.
 */
using System;
using System.IO;
using Xunit;

// ERROR.csv in the current directory and the console are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ComPort.Tests
{
    public class PhoneReaderTests
    {
        [Fact]
        public void KeepsElevenDigitNumbersAndWritesTheRestToErrorFile() {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "+79001234567", "89001234567", "+7900123456", "8900123456a", "" });

            PhoneResult result = PhoneReader.getPhoneNumbers(file);

            Assert.Equal(new[] { "+79001234567", "+89001234567" }, result.getPhones());
            Assert.Equal(3, result.getErrorCount());
            // The rejected +7900123456 appears in ERROR_FILE without its plus.
            Assert.Equal(new[] { "7900123456", "8900123456a", "" }, File.ReadAllLines(PhoneReader.ERROR_FILE));
        }

        [Fact]
        public void MissingFileThrows() {
            // xUnit's Assert.Throws expects exactly Exception here, not a subclass such as
            // FileNotFoundException.
            Assert.Throws<Exception>(() => PhoneReader.getPhoneNumbers(Path.Combine(Path.GetTempPath(), "нет-такого-файла.csv")));
        }
    }
}
