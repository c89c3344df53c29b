/*
 * Builds a MainForm with a five-line number file typed into its file box, then checks the labels
 * and the Start button that the form shows in response.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ComPort.Tests
{
    public class MainFormTests
    {
        private static T Find<T>(Form form, string name) where T : Control {
            // Searches nested controls too and takes the first match; a missing name throws.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static MainForm FormWithFile() {
            // A fresh random directory keeps the file name exactly nums.csv, which the expected
            // label text contains.
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, "nums.csv");
            File.WriteAllLines(file, new[] { "+79001234567", "89001234567", "123", "abc", "" });

            MainForm form = new MainForm();
            Find<TextBox>(form, "txtFileName").Text = file;
            return form;
        }

        [Fact]
        public void TypedFileShowsItsCountsAndEnablesStart() {
            using (MainForm form = FormWithFile()) {
                Label info = Find<Label>(form, "lblFileInfo");
                // Two lines are good, +79001234567 and 89001234567; three are bad, 123, abc and
                // the empty line.
                Assert.Equal("nums.csv - [2 номеров, +3 с ошибками]", info.Text);
                Assert.Equal(Color.FromArgb(0, 127, 0), info.ForeColor);
                Assert.True(Find<Button>(form, "btnStart").Enabled);
            }
        }

        [Theory]
        [InlineData("abc", "Ошибка", false)]
        [InlineData("", "Ошибка", false)]
        [InlineData("3", "Ок!", true)]
        public void PortNumberIsChecked(string port, string expected, bool startEnabled) {
            using (MainForm form = FormWithFile()) {
                // Only the port field changes, so with a valid file Start depends on the port
                // alone.
                Find<TextBox>(form, "txtPortNumber").Text = port;

                Assert.Equal(expected, Find<Label>(form, "lblPortInfo").Text);
                Assert.Equal(startEnabled, Find<Button>(form, "btnStart").Enabled);
            }
        }
    }
}
