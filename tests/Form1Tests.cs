/*
 * These tests drive Form1 through its private members by reflection, dropping sample data files
 * onto the form and checking the filled-in controls, the printed plot and how Openfile handles bad
 * input. xUnit builds a new test class, and so a fresh Form1, for each test, and the constructor
 * sets the culture before any file is read. Drop invokes the drag-drop handler directly with a
 * file-drop DataObject, so no window is shown.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TaldeVel;
using Xunit;

namespace TaldeVel.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Matches private instance members only; if a name is not found, GetField or GetMethod
        /// returns null and Get or Call fails with a NullReferenceException.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly Form1 form = new Form1();

        public Form1Tests()
        {
            // The program's users run it in a Japanese locale, where the files' yy.MM.dd dates parse.
            CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
        }

        /// <summary>
        /// Sample files are looked up in a data folder beside the test assembly.
        /// </summary>
        static string DataFile(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);

        T Get<T>(string field) => (T)typeof(Form1).GetField(field, Private).GetValue(form);

        /// <summary>
        /// Invoke wraps any exception from the target in a TargetInvocationException, and it writes
        /// out and ref results back into the args array.
        /// </summary>
        object Call(string method, params object[] args) => typeof(Form1).GetMethod(method, Private).Invoke(form, args);

        void Drop(string name)
        {
            var files = new DataObject(DataFormats.FileDrop, new[] { DataFile(name) });
            Call("Form1_DragDrop", form, new DragEventArgs(files, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void DroppedTransmissionFileFillsInfoAndSelectsCh1Ch2()
        {
            // The conversion group starts disabled, and a successful drop should enable it.
            Assert.False(Get<GroupBox>("groupBox_conv").Enabled);

            Drop("cu_trans.dat");

            Assert.Equal("cu_trans.dat", Get<TextBox>("textBox_filename").Text);
            Assert.Equal("KEK-PF     BL9A", Get<TextBox>("textBox_facility").Text);
            Assert.Equal("8", Get<TextBox>("textBox_num").Text);
            Assert.Equal("Transmission", Get<TextBox>("textBox_mode").Text);
            Assert.Equal("3.13551", Get<TextBox>("textBox_d").Text);
            Assert.Equal("ch1", Get<ComboBox>("comboBox_i0").SelectedItem);
            Assert.Equal("ch2", Get<ComboBox>("comboBox_i1").SelectedItem);
            Assert.True(Get<GroupBox>("groupBox_conv").Enabled);
        }

        [Fact]
        public void MultiChannelFluorescenceFileSelectsCh20AndSum()
        {
            Drop("fluo_mssd.dat");

            Assert.Equal("Fluorescence", Get<ComboBox>("comboBox_mode").SelectedItem);
            Assert.Equal("ch20", Get<ComboBox>("comboBox_i0").SelectedItem);
            Assert.Equal("Sum(ch1-19)", Get<ComboBox>("comboBox_i1").SelectedItem);
        }

        [Fact]
        public void PrintPagePlotsThePointsRead()
        {
            // cu_trans.dat says Points= 8 but holds 4 good point lines. Their energies fall at
            // x = 150, 349, 549 and 750; ln(I0/I1) at y = 1049, 958, 833 and 650, and I0 at
            // y = 651, 693, 735 and 777. Halfway between the 2nd and 3rd points, at x = 449, the
            // value line crosses near y = 895 and the I0 line near y = 714.
            Drop("cu_trans.dat");
            using (var page = new Bitmap(850, 1100))
            using (var g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                var args = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                // The sender is null, and the plot is expected inside the margin rectangle from x
                // = 100 to 750 and y = 100 to 1000.
                Call("PrintDoc1_PrintPage", null, args);

                // Scans column x = 449 from y = 640 to 1059 (420 pixels), keeping pixels below
                // half brightness.
                var dark = Enumerable.Range(640, 420).Where(y => page.GetPixel(449, y).GetBrightness() < 0.5f).ToList();
                Assert.NotEmpty(dark);
                // Every dark pixel must lie within 3 pixels of one of the two expected crossings,
                // and the next two asserts require each crossing to be hit.
                Assert.All(dark, y => Assert.True(Math.Abs(y - 895) <= 3 || Math.Abs(y - 714) <= 3, $"dark pixel at y = {y}"));
                Assert.Contains(dark, y => Math.Abs(y - 895) <= 3);
                Assert.Contains(dark, y => Math.Abs(y - 714) <= 3);
            }
        }

        [Fact]
        public void OpenfileRejectsNon9809AndKeepsPointsBeforeABadLine()
        {
            string notData = Path.GetTempFileName();
            File.WriteAllText(notData, "plain text\nnot a beamline file\n");
            // The null second slot receives Openfile's out XafsData after the call.
            var args = new object[] { notData, null };
            Assert.False((bool)Call("Openfile", args));
            Assert.Equal("Not 9809", ((XafsData)args[1]).Message);

            // The header alone, with no point lines, is not loaded.
            string[] lines = File.ReadAllLines(DataFile("cu_trans.dat"));
            File.WriteAllLines(notData, lines.Take(14));
            Assert.False((bool)Call("Openfile", args));

            // A point line cut short of its NDCH = 3 intensities ends reading like a bad line.
            File.WriteAllLines(notData, lines.Take(16).Concat(new[] { "  12.72000  12.72000  1.00     80000" }));
            Assert.True((bool)Call("Openfile", args));
            // Take(16) is the 14 header lines plus 2 point lines, so the two points before the
            // cut-short line are kept.
            Assert.Equal(2, ((XafsData)args[1]).IntensityData.Count);
            File.Delete(notData);

            args = new object[] { DataFile("cu_trans.dat"), null };
            Assert.True((bool)Call("Openfile", args));
            var data = (XafsData)args[1];
            Assert.Equal(4, data.IntensityData.Count);
            // The fifth point is reported as the read error, after the four good lines and short
            // of the declared 8.
            Assert.Equal("Read error Point at 5", data.Message);
        }
    }
}
