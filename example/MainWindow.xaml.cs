using System;
using System.Windows;
using System.Windows.Threading;

namespace Galrovik.Lib.WpfControls.Example
{
    /// <summary>
    /// Adds the time to an AutoScrollListBox each second.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>Starts the timer that adds the lines.</summary>
        public MainWindow()
        {
            InitializeComponent();
            var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            timer.Tick += (s, e) => List.Items.Add(DateTime.Now.ToLongTimeString());
            timer.Start();
        }

        /// <summary>Runs the window in a new Application.</summary>
        [STAThread]
        public static void Main()
        {
            new Application().Run(new MainWindow());
        }
    }
}
