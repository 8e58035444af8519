/*
 * Loads a scan text file into an XafsData record, shows its header fields on the form, and prints
 * one page with a header block and a plot of the scan. A file comes in through the open button or
 * by drag and drop. Both paths run Openfile, then SetDisplay, then enable the print settings and,
 * when the checkbox is ticked, start printing at once. Printing reads the loaded data and the
 * three combo boxes at print time, so the mode and channels chosen there decide what is plotted.
 * Openfile parses the header lines in a fixed order, then reads one point per line until the end
 * or a bad line.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Microsoft.VisualBasic;

namespace TaldeVel
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Replaced on every load attempt, failed ones included, because Openfile writes its out
        /// parameter before parsing. SetDisplay and the page handler both read this one instance.
        /// </summary>
        private XafsData data;
        /// <summary>
        /// Created anew on each print click, with the page handler that draws from data attached.
        /// </summary>
        PrintDocument PrintDoc1;
        /// <summary>
        /// Numerator of the angle-to-energy conversion; calcAtoE receives it as its ea argument.
        /// </summary>
        const decimal ea = 12398.52M;

        public Form1()
        {
            InitializeComponent();
        }
        private void button_open_Click(object sender, EventArgs e)
        {
            var ofg = new OpenFileDialog();
            // Cancelling the dialog leaves data and the display as they were.
            if (ofg.ShowDialog() != DialogResult.OK) { return; }

            // Openfile replaces data even when it returns false; the display and the print
            // settings are refreshed only on success.
            if (!Openfile(ofg.FileName, out data))
            {
                MessageBox.Show("ファイルが読み込めませんでした。");
                return;
            }
            SetDisplay();
            // The print settings stay disabled until the first successful load, so the print
            // button cannot be used before data and the channel lists exist.
            groupBox_conv.Enabled = true;

            if (checkBox1.Checked)
            {
                // PerformClick runs the same handler as a user click, so the print dialog opens
                // right after loading.
                button_print.PerformClick();
            }
        }

        /// <summary>
        /// Must follow a successful Openfile, because the non-MSSD branch indexes IntensityData[0].
        /// </summary>
        private void SetDisplay()
        {
            textBox_filename.Text = data.FileName;
            textBox_facility.Text = data.Facility;
            textBox_num.Text = data.DataNum.ToString();
            textBox_mode.Text = data.Mode.ToString();
            textBox_d.Text = data.MonoD.ToString();
            // The enum value is used as an item index, so the combo's item order Transmission,
            // Fluorescence, ElectronYield must line up with MeasurementMode's integer values. The
            // user may change it afterwards, and printing uses the combo, not data.Mode.
            comboBox_mode.SelectedIndex = (int)data.Mode;

            // Cleared so that channels from an earlier file do not stay listed.
            comboBox_i0.Items.Clear();
            comboBox_i1.Items.Clear();

            // For MSSD files there is one entry per NDCH channel, I0 defaults to index 19 (ch20),
            // and I1 gets one extra last entry for the sum of ch1 to ch19, selected by default.
            // The page handler recognises that entry by its text, not its index.
            if (data.MSSD)
            {
                for (int i = 0; i < data.NDCH; i++)
                {
                    comboBox_i0.Items.Add($"ch{i + 1}");
                    comboBox_i1.Items.Add($"ch{i + 1}");
                }
                comboBox_i0.SelectedIndex = 19;
                comboBox_i1.Items.Add("Sum(ch1-19)");
                comboBox_i1.SelectedItem = "Sum(ch1-19)";
            }
            else
            {
                // Otherwise the channel count comes from the first point's intensities, which
                // Openfile only accepts when there are at least NDCH of them. The defaults are ch1
                // for I0 and ch2 for I1.
                for (int i = 0; i < data.IntensityData[0].Intensity.Count; i++)
                {
                    comboBox_i0.Items.Add($"ch{i + 1}");
                    comboBox_i1.Items.Add($"ch{i + 1}");
                }
                comboBox_i0.SelectedIndex = 0;
                comboBox_i1.SelectedIndex = 1;
            }
        }

        private bool Openfile(string _filepath, out XafsData _data)
        {
            _data = new XafsData();
            _data.FullPath = _filepath;
            _data.FileName = Path.GetFileName(_filepath);
            StringBuilder header_sb = new StringBuilder();

            string line;
            using (StreamReader sr = new StreamReader(_filepath))
            {
                line = sr.ReadLine(); // 1

                // A first line without "9809" rejects the file; the facility is whatever follows
                // that marker, with leading spaces trimmed.
                if (line == null || !line.Contains("9809"))
                {
                    _data.Message = "Not 9809";
                    return false;
                }
                _data.Facility = line.Substring(line.IndexOf("9809") + 4).TrimStart();

                line = sr.ReadLine(); // 2
                if (!DateTime.TryParse(line.Substring(line.IndexOf(" - ") - 14, 14).Trim(), out DateTime st)) 
                {
                    _data.Message = "Read error StartTime";
                    return false;
                }
                _data.StartTime = st;

                if (!DateTime.TryParse(line.Substring(line.IndexOf(" - ") + 3, 14).Trim(), out DateTime et))
                {
                    _data.Message = "Read error EndTime";
                    return false;
                }
                _data.EndTime = et;

                // Serial keeps the text from "Serial#" to the end of the line, marker included,
                // and stays unset when the marker is absent.
                if (line.Contains("Serial#"))
                {
                    _data.Serial = line.Substring(line.IndexOf("Serial#"));
                }

                line = sr.ReadLine(); // 3
                header_sb.AppendLine(line);
                _data.Comment = line;

                // An empty line after the comment in Header leaves a gap there in the printed
                // header.
                header_sb.AppendLine("");

                line = sr.ReadLine(); // 4
                header_sb.AppendLine(line);
                
                line = sr.ReadLine(); // 5
                header_sb.AppendLine(line);

                // Mono is the trimmed text between "Mono :" and "D=", and MonoD is the number
                // between "D=" and the first " A" in the line. For example, "D= 3.1356 A" gives
                // MonoD 3.1356, which calcAtoE later uses as d.
                _data.Mono = line.Substring(line.IndexOf("Mono :") + 6, line.IndexOf("D=")-(line.IndexOf("Mono :") + 6)).Trim();
                if (!decimal.TryParse(line.Substring(line.IndexOf("D=")+2, line.IndexOf(" A")-(line.IndexOf("D=")+2)), out decimal md))
                {
                    _data.Message = "Read error MonoD";
                    return false;
                }
                _data.MonoD = md;

                line = sr.ReadLine(); // 6
                header_sb.AppendLine(line);

                if (line.Contains("Trans"))
                {
                    _data.Mode = MeasurementMode.Transmission;
                }
                else if (line.Contains("Fluo"))
                {
                    _data.Mode = MeasurementMode.Fluorescence;
                }
                else if (line.Contains("Electron"))
                {
                    _data.Mode = MeasurementMode.ElectronYield;
                }
                if (!int.TryParse(line.Substring(line.IndexOf("Points=") + 7), out int n))
                {
                    _data.Message = "Read error Points";
                    return false;
                }
                _data.DataNum = n;

                line = sr.ReadLine(); // 7
                header_sb.AppendLine(line);
                if (!int.TryParse(line.Substring(line.IndexOf("Block =") + 7), out int block))
                {
                    _data.Message = "Read error Block";
                    return false;
                }
                _data.BlockNum = block;

                line = sr.ReadLine(); // 8
                header_sb.AppendLine(line);

                line = sr.ReadLine(); // 9
                header_sb.AppendLine(line);

                for (int i = 0; i < block; i++)
                {
                    line = sr.ReadLine(); // (9+i)
                    header_sb.AppendLine(line);
                }
                _data.Header = header_sb.ToString();

                // The NDCH line comes right after the block lines; its value is the least number
                // of intensities each point line must have.
                line = sr.ReadLine(); // Anum
                if (!int.TryParse(line.Substring(line.IndexOf("NDCH =") + 6), out int ndch))
                {
                    _data.Message = "Read error NDCH";
                    return false;
                }
                _data.NDCH = ndch;

                // The energy_coef line is read and discarded.
                line = sr.ReadLine(); // /energy_coef/
                line = sr.ReadLine(); // ///

                // Any "101" on the channel-mode line sets MSSD, which switches SetDisplay to the
                // layout with the ch1-19 sum. ChMode gets every token from the fourth on; the
                // first three tokens are skipped.
                if (line.Contains("101"))
                {
                    _data.MSSD = true;
                }
                try
                {
                    string[] items = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 3; i < items.Length; i++)
                    {
                        _data.ChMode.Add(int.Parse(items[i]));
                    }
                }
                catch (Exception)
                {
                    _data.Message = "Read error Offset";
                    return false;
                }

                // Offset gets one decimal per token after the first three. Printing indexes it
                // with the chosen channel's combo index, so token order gives channel order.
                line = sr.ReadLine(); // /offset_coef/
                try
                {
                    string[] items = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 3; i < items.Length; i++)
                    {
                        _data.Offset.Add(decimal.Parse(items[i]));
                    }
                }
                catch (Exception)
                {
                    _data.Message = "Read error Offset";
                    return false;
                }

                // In point lines, tokens 0, 1 and 2 are AngleC, AngleO and Time, and the rest are
                // channel intensities in order. For example, "30.0 30.0 2 5000 2500" gives AngleO
                // 30, Time 2, ch1 5000 and ch2 2500.
                while (sr.Peek() > -1)
                {
                    line = sr.ReadLine();
                    try
                    {
                        PointData point = new PointData();
                        string[] items = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        point.AngleC = decimal.Parse(items[0]);
                        point.AngleO = decimal.Parse(items[1]);
                        point.Time = decimal.Parse(items[2]);
                        for (int i = 3; i < items.Length; i++)
                        {
                            point.Intensity.Add(decimal.Parse(items[i]));
                        }
                        if (point.Intensity.Count < _data.NDCH)
                        {
                            throw new FormatException();
                        }

                        _data.IntensityData.Add(point);
                    }
                    catch (Exception)
                    {
                        // A bad line, or one with fewer intensities than NDCH, ends reading. If at
                        // least one point was already read, the file still counts as loaded with
                        // the points read so far, and Message records where reading stopped.
                        _data.Message = $"Read error Point at {_data.IntensityData.Count + 1}";
                        if (_data.IntensityData.Count > 0)
                        {
                            return true;
                        }
                        return false;
                    }
                }
            }
            // A file with no point lines is not loaded, since SetDisplay and printing need one.
            return _data.IntensityData.Count > 0;
        }

        /// <summary>
        /// Giving the dialog the document lets the printer and settings picked there apply to
        /// Print; cancelling prints nothing.
        /// </summary>
        private void button_print_Click(object sender, EventArgs e)
        {
            PrintDoc1 = new PrintDocument();
            PrintDoc1.PrintPage += new PrintPageEventHandler(PrintDoc1_PrintPage);

            PrintDialog pd = new PrintDialog();
            pd.Document = PrintDoc1;
            if (pd.ShowDialog() == DialogResult.OK)
            {
                PrintDoc1.Print();
            }
        }

        /// <summary>
        /// Draws a single page. The file name and times go at the top, with the stored header,
        /// offsets and chosen channels below. A frame from x 150 to 750 and y 630 to 1070 holds two
        /// curves against energy: the mode's value and I0 per second.
        /// </summary>
        private void PrintDoc1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // データ確定
            StringBuilder s_fileinfo = new StringBuilder();
            s_fileinfo.AppendLine(data.FileName);
            s_fileinfo.AppendLine($"{data.StartTime:yyyy/MM/dd HH:mm:ss} - {data.EndTime:yyyy/MM/dd HH:mm:ss}");
            e.Graphics.DrawString(s_fileinfo.ToString(), new Font("ＭＳ ゴシック", 12), Brushes.Black, 100, 50, new StringFormat());

            StringBuilder s_head = new StringBuilder();
            s_head.Append(data.Header);
            // With the sum entry chosen, I1 has no single offset, so 0 is printed for it;
            // otherwise both offsets are looked up by the combo indexes.
            if ((string)comboBox_i1.SelectedItem == "Sum(ch1-19)")
            {
                s_head.AppendLine($"Offset I0 : {data.Offset[comboBox_i0.SelectedIndex]:0.000}, I1 : {0:0.000}");
            }
            else
            {
                s_head.AppendLine($"Offset I0 : {data.Offset[comboBox_i0.SelectedIndex]}, I1 : {data.Offset[comboBox_i1.SelectedIndex]}");
            }
            s_head.AppendLine($"Plot channel I0 : {comboBox_i0.SelectedItem}, I1 : {comboBox_i1.SelectedItem}");
            s_head.AppendLine("Application version : QUADELIN4 PrintApp");
            e.Graphics.DrawString(s_head.ToString(), new Font("ＭＳ 明朝", 9), Brushes.Black, 100, 130, new StringFormat());

            // Row 0 holds energy, row 1 holds I0 per second, row 2 holds I1 per second, and row 3
            // holds the plotted value. Only the points read are plotted, even where the file stops
            // short of DataNum.
            int n = Math.Min(data.DataNum, data.IntensityData.Count);
            double[,] plotData = new double[4, n];
            for (int i = 0; i < n; i++)
            {
                // Energy comes from the AngleO column through calcAtoE. I0 and I1 are counts
                // divided by the point's Time, so 5000 counts over Time 2 gives 2500.
                plotData[0, i] = (double)calcAtoE(data.IntensityData[i].AngleO, data.MonoD, ea);
                plotData[1, i] = (double)data.IntensityData[i].Intensity[comboBox_i0.SelectedIndex] / (double)data.IntensityData[i].Time;
                // The sum adds Intensity[0] through Intensity[18], that is ch1 to ch19.
                if ((string)comboBox_i1.SelectedItem == "Sum(ch1-19)")
                {
                    decimal sum = 0;
                    for (int j = 0; j < 19; j++)
                    {
                        sum = sum + data.IntensityData[i].Intensity[j];
                    }
                    plotData[2, i] = (double)sum / (double)data.IntensityData[i].Time;
                }
                else
                {
                    plotData[2, i] = (double)data.IntensityData[i].Intensity[comboBox_i1.SelectedIndex] / (double)data.IntensityData[i].Time;
                }

                // Transmission plots ln(I0/I1), so I0 2000 and I1 1000 give ln 2 ≈ 0.693; the
                // other modes plot I1/I0. A zero divisor or a non-positive ratio gives -10
                // instead, which can then become the lower end of the value axis.
                if (comboBox_mode.SelectedIndex == 0)  // Transmission
                {
                    if (plotData[2, i] == 0)        plotData[3, i] = -10;
                    else if (plotData[1, i] / plotData[2, i] <= 0) plotData[3, i] = -10;
                    else plotData[3, i] = Math.Log(plotData[1, i] / plotData[2, i]);
                }
                else
                {
                    if (plotData[1, i] == 0) plotData[3, i] = -10;
                    else plotData[3, i] = plotData[2, i] / plotData[1, i];
                }
            }

            // The ±1e34 starting extremes give way to the first point's values. mini stays 0, so
            // the I0 curve is scaled from zero up.
            double mine = 1e34;
            double maxe = -1e34;
            double maxv = -1e34;
            double minv = 1e34;
            double maxi = -1e34;
            double mini = 0;

            for (int i = 0; i < n; i++)
            {
                if (plotData[0, i] > maxe)
                {
                    maxe = plotData[0, i];
                }
                if (plotData[0, i] < mine)
                {
                    mine = plotData[0, i];
                }
                if (plotData[3, i] > maxv)
                {
                    maxv = plotData[3, i];
                }
                if (plotData[3, i] < minv)
                {
                    minv = plotData[3, i];
                }
                if (plotData[1, i] > maxi)
                {
                    maxi = plotData[1, i];  // max(I0)
                }
            }
            // Each axis has five intervals: delte spaces the energy labels and delta the value
            // labels. The value range grows by 5% at the top, then by 5% of the widened range at
            // the bottom, so 0 to 1 becomes -0.0525 to 1.05. maxi gets 5% headroom.
            double delte = Math.Abs(maxe - mine) / 5;
            maxv = maxv + Math.Abs(maxv - minv) * 0.05;
            minv = minv - Math.Abs(maxv - minv) * 0.05;
            double delta = Math.Abs(maxv - minv) / 5;
            maxi = maxi * 1.05;

            // The frame is 600 wide and 440 high. Tick marks sit every 88 units on the left side
            // and every 120 units along the bottom, one fifth of each side, matching the label
            // steps.
            e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), 150, 630, 750, 630);
            e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), 150, 630, 150, 1070);
            e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), 150, 1070, 750, 1070);
            e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), 750, 630, 750, 1070);
            e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), 150, 718, 160, 718);
            e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), 150, 806, 160, 806);
            e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), 150, 894, 160, 894);
            e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), 150, 982, 160, 982);
            e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), 270, 1060, 270, 1070);
            e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), 390, 1060, 390, 1070);
            e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), 510, 1060, 510, 1070);
            e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), 630, 1060, 630, 1070);
            // Value labels step down from maxv at the top to minv at the bottom. The two
            // scientific-notation labels mark the I0 scale, maxi at the top and mini at the
            // bottom. Strings.Format takes Visual Basic format patterns.
            e.Graphics.DrawString(Strings.Format(maxv, "#.000"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 110, 620);
            e.Graphics.DrawString(Strings.Format(maxv - delta, "#.000"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 110, 710);
            e.Graphics.DrawString(Strings.Format(maxv - delta * 2, "#.000"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 110, 798);
            e.Graphics.DrawString(Strings.Format(maxv - delta * 3, "#.000"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 110, 886);
            e.Graphics.DrawString(Strings.Format(maxv - delta * 4, "#.000"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 110, 974);
            e.Graphics.DrawString(Strings.Format(minv, "#.000"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 110, 1060);
            e.Graphics.DrawString(Strings.Format(maxi, "#.#E+00"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 100, 630);
            e.Graphics.DrawString(Strings.Format(mini, "0.#E+00"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 100, 1050);
            // Energy labels run from mine at the left edge to maxe at the right, one per bottom
            // tick.
            e.Graphics.DrawString(Strings.Format(mine, "#####.0"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 130, 1070);
            e.Graphics.DrawString(Strings.Format(mine + delte, "#####.0"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 250, 1070);
            e.Graphics.DrawString(Strings.Format(mine + delte * 2, "#####.0"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 370, 1070);
            e.Graphics.DrawString(Strings.Format(mine + delte * 3, "#####.0"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 490, 1070);
            e.Graphics.DrawString(Strings.Format(mine + delte * 4, "#####.0"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 610, 1070);
            e.Graphics.DrawString(Strings.Format(maxe, "#####.0"), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 730, 1070);
            e.Graphics.DrawString("ENERGY / eV", new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 400f, 1090f);
            e.Graphics.DrawString("VALUE", new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 80f, 840);
            e.Graphics.DrawString("I0", new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 90f, 855);
            // Only the first 80 characters of the comment line are printed above the frame.
            e.Graphics.DrawString(Strings.Mid(data.Comment, 1, 80), new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 150, 615);

            // The file name's width is estimated at 6 units per character so that it ends near the
            // frame's right edge at 750; 20 characters give 120, so it starts at 630.
            int mlen = (int)Math.Round(Strings.Len(data.FileName) / 3d * 18);
            e.Graphics.DrawString(data.FileName, new Font("ＭＳ Ｐ明朝", 9), Brushes.Black, 750 - mlen, 615f);

            // Each pair of neighbouring points is joined by a segment. x maps mine to 150 and maxe
            // to 750. The two negatives cancel, so y = 630 + (max - value) / (max - min) * 440,
            // which puts the maximum on the top edge at 630 and the minimum on the bottom at 1070.
            // With one point, nothing is drawn.
            for (int i = 1; i < n; i++)
            {
                var x0 = (int)Math.Round(((plotData[0, i - 1] - mine) / (maxe - mine) * 600) + 150);
                var x1 = (int)Math.Round(((plotData[0, i] - mine) / (maxe - mine) * 600) + 150);

                var y0 = (int)Math.Round(630 - ((maxv - plotData[3, i - 1]) / (maxv - minv)) * -440);
                var y1 = (int)Math.Round(630 - ((maxv - plotData[3, i]) / (maxv - minv)) * -440);

                var y3 = (int)Math.Round(630 - ((maxi - plotData[1, i - 1]) / (maxi - mini)) * -440);
                var y4 = (int)Math.Round(630 - ((maxi - plotData[1, i]) / (maxi - mini)) * -440);
                e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), x0, y0, x1, y1);
                e.Graphics.DrawLine(new Pen(Color.Black, 0.5f), x0, y3, x1, y4);
            }
            // The plot fits on one page, so printing ends after this call.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Converts the angle from degrees to radians and returns ea / (2 d sin θ). For example, 30
        /// degrees and d 3.1356 give 12398.52 / (2 × 3.1356 × 0.5) ≈ 3954.1.
        /// </summary>
        static decimal calcAtoE(decimal angle, decimal d, decimal ea)
        {
            double rangle = (double)angle * Math.PI / 180;
            return ea / (2 * d * (decimal)Math.Sin(rangle));
        }

        /// <summary>
        /// Setting Copy only for file drops lets the form accept them; any other data keeps the
        /// default effect and cannot be dropped.
        /// </summary>
        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped path is loaded and any others are ignored; on success the
            // same steps as the open button follow.
            string[] path = (string[])e.Data.GetData(DataFormats.FileDrop);

            if (Openfile(path[0], out data))
            {
                SetDisplay();
                groupBox_conv.Enabled = true;

                if (checkBox1.Checked)
                {
                    button_print.PerformClick();
                }
            }
            else
            {
                MessageBox.Show("Could not read file ( " + Path.GetFileName(path[0]) + " ). Skipped.");
            }
        }
    }
}
