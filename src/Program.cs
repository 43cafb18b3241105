/*
 * Builds the pulse-counter form, wires it to a device opened from the first argument so every
 * device pulse updates the form's static fields and calls its handler, then runs the form.
 */
namespace CYDENEX
{
    using System;
    using System.Windows.Forms;

    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            PulseCounter form = new PulseCounter();
            // Hiding the form ends the application, not just closing it.
            form.VisibleChanged += delegate { if (!form.Visible) Application.Exit(); };
            // Without an argument, args[0] throws before any window appears.
            Join(form, new PulseDevice(args[0]));
            Application.Run(form);
        }

        // Hands each measurement of the device on to the form, as the program that held this window did.
        public static void Join(PulseCounter form, PulseDevice device)
        {
            // Set before Start so the sampling time is in place ahead of the first pulse.
            PulseCounter.Sampletime = device.Sampletime;
            device.Pulse += delegate (object sender, EventArgs e)
            {
                PulseCounter.pulseNumber = device.Count;
                PulseCounter.direction = device.Direction;
                PulseCounter.stop_counter = 0;
                form.handler(sender, e);
            };
            device.Start();
        }
    }
}
