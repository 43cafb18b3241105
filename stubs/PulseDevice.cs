// Stand-in for the pulse-counter unit, which cannot be had here: it replays measurements from a
// text file. First line: the sampling time in microseconds. Each further line: "count direction"
// (count: samples in one period of the Doppler signal; direction: 1 approaching, 0 leaving).
// One line every 50 ms on a WinForms timer, so on the UI thread; at the end of the file it stops.
namespace CYDENEX
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    public class PulseDevice
    {
        private readonly string[] lines;
        private readonly Timer timer = new Timer();
        private int next = 1;

        public PulseDevice(string path)
        {
            lines = File.ReadAllLines(path);
            Sampletime = double.Parse(lines[0], CultureInfo.InvariantCulture);
            timer.Interval = 50;
            timer.Tick += Timer_Tick;
        }

        public event EventHandler Pulse;
        public double Sampletime { get; }
        public uint Count { get; private set; }
        public byte Direction { get; private set; }

        public void Start()
        {
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (next >= lines.Length)
            {
                timer.Stop();
                return;
            }
            string[] fields = lines[next++].Split((char[]) null, StringSplitOptions.RemoveEmptyEntries);
            Count = uint.Parse(fields[0]);
            Direction = byte.Parse(fields[1]);
            Pulse?.Invoke(this, EventArgs.Empty);
        }
    }
}
