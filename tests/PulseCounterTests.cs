/*
 * Drives a shown PulseCounter form end to end: each test sets its controls, writes measurements to
 * a temporary file and replays them through PulseDevice joined to the form by Program.Join. It
 * then pumps the message loop so that the device timer and the form's handlers run on this thread.
 * The assertions read the chart's series points, the labels and the axis range. With sampling time
 * 1, a count of 100 plots 62.11 m/s, and 200, 300 and 400 give 31.06, 20.70 and 15.53.
 */
namespace CYDENEX.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using Xunit;

    // One form a test, shown and fed through Program.Join as the start feeds it.
    public class PulseCounterTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh form, and Dispose
        /// closes it afterwards.
        /// </summary>
        private readonly PulseCounter form = new PulseCounter();
        private readonly Chart chart;

        public PulseCounterTests()
        {
            form.Show();
            chart = Find<Chart>("chart1");
        }

        public void Dispose()
        {
            form.Dispose();
        }

        [Fact]
        public void LiveSpeedPlotsSpeedApproachLeaveAndMaximum()
        {
            Find<CheckBox>("checkBox3").Checked = true;
            Find<CheckBox>("checkBox7").Checked = true;
            Feed("100 1", "200 1", "300 0", "400 0");
            // Series 0 gets every speed, series 1 only approaching pulses (direction 1) with 0 for
            // leaving ones, and series 2 the reverse.
            AssertPlotted(0, 62.11, 31.06, 20.70, 15.53);
            AssertPlotted(1, 62.11, 31.06, 0, 0);
            AssertPlotted(2, 0, 0, 20.70, 15.53);
            // The maximum, 62.11 m/s, is also shown times 3.6, which gives 223.60 km/h.
            Assert.Equal("62.11[m/s]", Find<Label>("label10").Text);
            Assert.Equal("223.60[km/h]", Find<Label>("label11").Text);
        }

        [Fact]
        public void SpeedRangeDropsPulsesOutsideItAndRefillsAnEmptyField()
        {
            Enter("textBox10", "25");
            Enter("textBox3", "50");
            // With the range 25 to 50, 62.11 and 20.70 are dropped, and so is 250 (24.84). 200
            // (31.06) and 210 (29.58) are kept.
            Feed("100 1", "200 1", "300 1", "250 1", "210 1");
            AssertPlotted(0, 31.06, 29.58);
            Assert.Equal(50, chart.ChartAreas[0].AxisY.Maximum);
            Enter("textBox3", "");
            Assert.Equal("50.0", Find<TextBox>("textBox3").Text);
        }

        [Fact]
        public void KmPerHourScalesRangeAndSpeeds()
        {
            Find<CheckBox>("checkBox1").Checked = true;
            // 720 km/h is 200 m/s times 3.6, so the default upper bound is converted along with
            // the unit.
            Assert.Equal(720, chart.ChartAreas[0].AxisY.Maximum);
            Assert.Equal("720.0", Find<TextBox>("textBox3").Text);
            Assert.Equal("[km/h]", Find<Label>("label7").Text);
            Feed("100 1", "100 1", "100 1");
            AssertPlotted(0, 223.60, 223.60, 223.60);
        }

        [Fact]
        public void FilterPicksMedianOrLowestSpeedOfLastN()
        {
            Find<ComboBox>("comboBox4").SelectedIndex = 2;
            Find<RadioButton>("radioButton2").Checked = true;
            // The counts give 62.11, 20.70, 31.06 and 15.53, and the median filter is expected to
            // report 20.70.
            Feed("100 1", "300 1", "200 1", "400 1");
            Assert.Equal(20.70, Last(0), 2);
            Find<RadioButton>("radioButton1").Checked = true;
            // The counts give 41.41, 12.42, 24.84 and 15.53, and the lowest-speed filter is
            // expected to report 12.42.
            Feed("150 1", "500 1", "250 1", "400 1");
            Assert.Equal(12.42, Last(0), 2);
        }

        [Fact]
        public void MovingAverageIsTheMeanOfTheChosenLength()
        {
            Find<CheckBox>("checkBox6").Checked = true;
            Find<ComboBox>("comboBox3").SelectedIndex = 2;
            Feed("100 1", "200 1", "300 1", "400 1");
            // comboBox3 at index 2 averages the last three speeds, so 62.11 has dropped out of the
            // window.
            Assert.Equal((31.06 + 20.70 + 15.53) / 3, Last(0), 2);
        }

        [Fact]
        public void UncheckedSeriesIsCleared()
        {
            Find<CheckBox>("checkBox2").Checked = false;
            Find<CheckBox>("checkBox3").Checked = true;
            Feed("100 1", "200 1");
            Assert.Empty(chart.Series[0].Points);
            Assert.Equal(2, chart.Series[1].Points.Count);
            Assert.Empty(chart.Series[2].Points);
        }

        [Fact]
        public void LineWidthsFollowTheirFields()
        {
            Enter("textBox2", "5");
            Enter("textBox4", "");
            Enter("textBox5", "2");
            // 99999999999 is larger than an int can hold, and the refusal must leave width 5 in
            // place.
            EnterRefused("textBox2", "99999999999");
            EnterRefused("textBox5", "\uFF13");
            Assert.Equal(new[] { 5, 1, 2 }, chart.Series.Select(s => s.BorderWidth));
            // An empty entry resets the width to 1 and writes "1" back into the field.
            Assert.Equal("1", Find<TextBox>("textBox4").Text);
        }

        [Fact]
        public void ResetClearsMaximum()
        {
            Feed("100 1", "100 1");
            Find<Button>("button1").PerformClick();
            Assert.Equal("0[m/s]", Find<Label>("label10").Text);
            Assert.Equal("0[km/h]", Find<Label>("label11").Text);
        }

        [Fact]
        public void DataLogWritesNumberedValuesAndFooter()
        {
            string path = Path.GetTempFileName();
            // outfile and log_flag are static, so they outlive the form, and this test relies on
            // button4 to set log_flag back to 0.
            PulseCounter.outfile = path;
            PulseCounter.log_flag = 1;
            Feed("100 1", "200 1");
            Find<Button>("button4").PerformClick();
            string[] lines = File.ReadAllLines(path);
            // Each line is the index right-aligned in 7 characters, then the speed with three
            // decimals in 11 characters.
            Assert.Equal(new[] { "      0     62.112", "      1     31.056" }, lines.Take(2));
            Assert.Contains("Copyright", lines.Last());
            Assert.Equal(0, PulseCounter.log_flag);
            File.Delete(path);
        }

        [Fact]
        public void NoPulseForFiveTicksPlotsZeroSpeed()
        {
            Feed("100 1", "100 1");
            int count = chart.Series[0].Points.Count;
            // Feed has already waited 150 ms after the last pulse, so there is no new point about
            // 550 ms after it, but there is a zero-speed point by about 1350 ms.
            Pump(400);
            Assert.Equal(count, chart.Series[0].Points.Count);
            Pump(800);
            Assert.Equal(0, Last(0), 3);
        }

        private T Find<T>(string name) where T : Control
        {
            // Find searches child controls recursively, so a control is found by its designer name
            // even inside a container, and an unknown name throws IndexOutOfRangeException.
            return (T) form.Controls.Find(name, true)[0];
        }

        // Types into a text box, then presses Enter on it.
        private void Enter(string name, string text)
        {
            TextBox box = Find<TextBox>(name);
            box.Text = text;
            // Calls the form's private handler by reflection with '\r'. The handler must be named
            // after the box plus "_KeyPress", or GetMethod returns null and Invoke throws.
            typeof(PulseCounter).GetMethod(name + "_KeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form, new object[] { box, new KeyPressEventArgs('\r') });
        }

        // Types an entry that the field refuses, presses Enter, then closes the error message.
        private void EnterRefused(string name, string text)
        {
            int closed = 0;
            // Enter does not return while the refusal's form is open. That form's modal loop keeps
            // this WinForms timer ticking, and the timer closes every open form except the main
            // one.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    open.Close();
                    closed++;
                }
            };
            timer.Start();
            Enter(name, text);
            timer.Dispose();
            // Exactly one other form must have opened and closed, so both a missing refusal and an
            // extra window fail the test.
            Assert.Equal(1, closed);
        }

        // Replays the measurements (sampling time 1 us) through the device stand-in, then waits for the plots.
        private void Feed(params string[] measurements)
        {
            string path = Path.GetTempFileName();
            // The first line is the sampling time that PulseDevice reads, here 1.
            File.WriteAllLines(path, new[] { "1" }.Concat(measurements));
            PulseDevice device = new PulseDevice(path);
            int seen = 0;
            Program.Join(form, device);
            // The device's timer ticks only while messages are pumped, so subscribing after Join
            // misses no pulse.
            device.Pulse += delegate { seen++; };
            Stopwatch watch = Stopwatch.StartNew();
            // Waits until every line has been raised, but for at most 5 s, then waits 150 ms more
            // for the form to plot. Deleting the file is fine because PulseDevice reads it
            // entirely at construction.
            while (seen < measurements.Length && watch.ElapsedMilliseconds < 5000)
            {
                Pump(10);
            }
            Pump(150);
            File.Delete(path);
        }

        private static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                // DoEvents runs pending messages, including the device timer's ticks. The short
                // sleep keeps the loop from spinning.
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        private double Last(int series)
        {
            // Throws InvalidOperationException if the series has no points.
            return chart.Series[series].Points.Last().Y;
        }

        private void AssertPlotted(int series, params double[] speeds)
        {
            // Compares the whole sequence after rounding to two decimals, so the number of points
            // must match too.
            Assert.Equal(speeds, chart.Series[series].Points.Select(p => Math.Round(p.Y, 2)));
        }
    }
}
