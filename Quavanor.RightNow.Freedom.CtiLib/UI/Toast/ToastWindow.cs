/*
 * Provides the shared behaviour of toast windows: placement at the bottom-right of the work area,
 * a one-second timer that closes the window once duration seconds have passed, and hover tracking.
 * The timer starts when the window loads and stops when it closes or times out. Subclasses
 * override the tick or CloseOnTimeout to change when and how the window closes. The mouse handlers
 * keep InactiveToast and LastActivity up to date for subclasses to check.
 */
using log4net;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Quavanor.RightNow.Freedom.CtiLib.UI.Toast
{
    public class ToastWindow : Window
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ToastWindow));

        private DispatcherTimer _dispatcherTimer;
        /// <summary>
        /// Lifetime in seconds, compared against the whole seconds elapsed since construction.
        /// </summary>
        protected int duration;
        protected DateTime startTime;
        protected int passedTime;
        protected DateTime LastActivity { get; set; }
        protected bool InactiveToast { get; set; }

        private ToastWindow() { }

        public ToastWindow(int duration)
        {
            this.duration = duration;

            startTime = DateTime.Now;

            _dispatcherTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(1),
                IsEnabled = false
            };

            _dispatcherTimer.Tick += dispatcherTimer_Tick;

            Loaded += ToastWindow_Loaded;

            Closing += ToastWindow_Closing;
            
            Initialized += ToastWindow_Initialized;
        }

        protected virtual void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Elapsed time is truncated, so with duration 10 the close happens on the first tick
            // at or after 10 full seconds.
            passedTime = (int)(DateTime.Now - startTime).TotalSeconds;

            try
            {
                if (passedTime >= duration)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => CloseOnTimeout()));
                    // Stopping the timer keeps later ticks from queuing another CloseOnTimeout
                    // while the first one is still pending.
                    _dispatcherTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                log.Error("DispatcherTimer exception", ex);
            }
        }

        protected virtual void CloseOnTimeout()
        {
            Close();
        }

        private void ToastWindow_Initialized(object sender, EventArgs e)
        {
            PrepareToast(this);
        }

        private void ToastWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _dispatcherTimer.Stop();
        }

        private void ToastWindow_Loaded(object sender, RoutedEventArgs e)
        {
            _dispatcherTimer.Start();
        }

        private void PrepareToast(ToastWindow toast)
        {
            // The pointer has not entered yet, so the toast starts inactive with a five-second
            // grace period counted from initialization.
            toast.LastActivity = DateTime.Now.AddSeconds(5);
            toast.InactiveToast = true;
            toast.MouseEnter += toast_MouseEnter;
            toast.MouseLeave += toast_MouseLeave;
            toast.Closed += toast_Closed;

            var workAreaRect = SystemParameters.WorkArea;
            // Sits one pixel inside the right and bottom edges of the work area, which excludes
            // the taskbar.
            toast.Left = workAreaRect.Right - (toast.Width + 1);
            toast.Top  = workAreaRect.Bottom - (toast.Height + 1);
        }

        private void toast_Closed(object sender, EventArgs e)
        {
            var toast = (ToastWindow)sender;
            toast.Closed -= toast_Closed;
            toast.MouseLeave -= toast_MouseLeave;
            toast.MouseEnter -= toast_MouseEnter;
        }

        private void toast_MouseLeave(object sender, MouseEventArgs e)
        {
            var toast = (ToastWindow)sender;
            toast.LastActivity = DateTime.Now.AddSeconds(3);
            toast.InactiveToast = true;
        }

        private void toast_MouseEnter(object sender, MouseEventArgs e)
        {
            var toast = (ToastWindow)sender;
            toast.InactiveToast = false;
        }
    }
}
