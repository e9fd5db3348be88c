/*
 * Panel that shows the WPF NavigationSectionView inside a WinForms ElementHost, so the host's
 * navigation section can embed a WPF view. The constructor builds the view and its host once.
 * HeaderText supplies the localized section title, and GetControl hands back this same panel as
 * the add-in control.
 */
using System.Windows.Forms;
using System.Drawing;
using RightNow.AddIns.AddInViews;
using System.Windows.Forms.Integration;
using System.ComponentModel.Composition;
using Quavanor.RightNow.Localization;

namespace Quavanor.RightNow.Freedom.Cti.UI
{
    public class NavigationSectionElementHost : System.Windows.Forms.Panel, INavigationSection2, IAddInControl
    {
        public NavigationSectionElementHost()
            : base() 
        {
            this.BackColor = Color.Transparent;
            this.Height = 235;

            _navigationSectionView = new NavigationSectionView();
            var elementHost = new ElementHost();
            elementHost.Child = _navigationSectionView;
            
            // Fill docking makes the WPF view take the panel's full 235-pixel height and whatever
            // width the parent gives it.
            elementHost.Dock = DockStyle.Fill;

            this.Controls.Add(elementHost);
        }

        private NavigationSectionView _navigationSectionView;

        #region INavigationSection2 Members

        public string HeaderText
        {
            get { return Five9Localization.GetLocalizedString("UI.Navigation.HeaderText"); }
        }

        #endregion
        #region IAddInControl Members

        public Control GetControl()
        {
            return this;
        }

        #endregion
    }
}
