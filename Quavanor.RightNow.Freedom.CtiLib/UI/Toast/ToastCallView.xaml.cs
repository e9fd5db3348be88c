/*
 * Shows an incoming-call toast bound to a CallViewModel, whose answer and reject buttons run the
 * call's commands and then close the window. Unlike the base timeout, it closes only after the
 * duration has passed, the pointer is off the toast, and the grace period in LastActivity has run
 * out.
 */
using Quavanor.RightNow.Freedom.CtiLib.Modules.Call;
using log4net;
using System;
using System.Windows;

namespace Quavanor.RightNow.Freedom.CtiLib.UI.Toast
{
    /// <summary>
    /// Interaction logic for ToastCallView.xaml
    /// </summary>
    public partial class ToastCallView : ToastWindow
    {
        public CallViewModel Call { get; set; }
        private static readonly ILog log = LogManager.GetLogger(typeof(ToastCallView));

        public ToastCallView(int duration, CallViewModel call) : base(duration)
        {
            Call = call;
            InitializeComponent();
            Show();
        }

        protected override void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                passedTime = (int)(DateTime.Now - startTime).TotalSeconds;

                // All three conditions must hold. For example, with duration 20, a pointer that
                // leaves at 25 s pushes LastActivity three seconds ahead, so the toast closes on a
                // tick after about 28 s; the base Closing handler then stops the timer.
                if (passedTime >= duration && InactiveToast && LastActivity < DateTime.Now)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => Close()));
                }
            }
            catch (Exception ex)
            {
                log.Error("DispatcherTimer exception", ex);
            }
        }

        private void btnAnswer_Click(object sender, RoutedEventArgs e)
        {
            Call.AnswerCommand.Execute(null);
            Close();
        }

        private void btnReject_Click(object sender, RoutedEventArgs e)
        {
            if (Call.RejectCommand.CanExecute(null)) Call.RejectCommand.Execute(null);
            Close();
        }
    }
}
