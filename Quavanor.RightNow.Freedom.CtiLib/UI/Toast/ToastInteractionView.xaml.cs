/*
 * Shows an interaction toast with accept and reject buttons, and the reject label counts down the
 * remaining seconds. A static list shared by all open instances stacks these toasts upward from
 * the bottom-right corner. Closing one shifts the toasts opened after it down. If the duration
 * runs out, the interaction is rejected before the window closes.
 */
using Quavanor.RightNow.Freedom.CtiLib.Modules.Interactions;
using log4net;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Quavanor.RightNow.Freedom.CtiLib.UI.Toast
{
    /// <summary>
    /// Interaction logic for ToastInteractionView.xaml
    /// </summary>
    public partial class ToastInteractionView : ToastWindow 
    {
        public Interaction Interaction { get; set; }
        private static readonly ILog log = LogManager.GetLogger(typeof(ToastInteractionView));

        /// <summary>
        /// Kept in opening order, and a toast's position in the list decides how far above the base
        /// position it sits.
        /// </summary>
        private static List<ToastInteractionView> listToastInteractions = new List<ToastInteractionView>();
        private string buttonRejectContent;

        public ToastInteractionView(int duration, Interaction interaction) : base(duration)
        {
            Interaction = interaction;
            
            InitializeComponent();

            SetButtonRejectContent();

            Show();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            listToastInteractions.Add(this);
            // base.OnInitialized raises Initialized, which lets the base place the toast at the
            // bottom of the work area, so this shift must come after that call. For example, with
            // Height 100 the second open toast moves up 204 pixels.
            Top -= (Height + 2) * listToastInteractions.Count;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            var idx = listToastInteractions.IndexOf(this);

            if (idx < 0)
            {
                log.Error("Screen pop index was not found. Index: " + idx);

                return;
            }

            listToastInteractions.RemoveAt(idx);

            for (var i = idx; i < listToastInteractions.Count; i++)
            {
                // Only later toasts move, each down by one slot of Height + 2, which fills the gap
                // left by the closed toast.
                listToastInteractions[i].Top += Height + 2;
            }
        }

        protected override void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            base.dispatcherTimer_Tick(sender, e);

            SetButtonRejectContent();
        }

        protected override void CloseOnTimeout()
        {
            Interaction.RejectCommand.Execute(null);

            base.CloseOnTimeout();
        }

        private void SetButtonRejectContent()
        {
            if (buttonRejectContent == null)
            {
                // The original label is cached on the first call, because Content already carries
                // a count on later calls. For example, a label L with duration 30 after 4 seconds
                // becomes "L (26)".
                buttonRejectContent = btnReject.Content.ToString();
            }

            btnReject.Content = string.Format("{0} ({1})", buttonRejectContent, (duration - passedTime));
        }

        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
            Interaction.AcceptCommand.Execute(null);
            Close();
        }

        private void btnReject_Click(object sender, RoutedEventArgs e)
        {
            Interaction.RejectCommand.Execute(null);
            Close();
        }
    }
}
