/*
 * A WPF click-to-dial panel for a contact workspace: a text box holds one of the contact's five
 * phone numbers, a menu switches between them, and a button passes the shown number to the CTI
 * proxy to place a call. Edits live in phoneCurr, one slot per phone type, while phoneOrig holds
 * the values last read from the contact. The record context's DataLoaded and Saved events reload
 * both from the contact, Saving writes changed slots back, and Closing asks whether to save
 * unsaved edits. Before any save or comparison the text box is copied into the current slot,
 * because typing only changes the text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using log4net;
using RightNow.AddIns.AddInViews;
using RightNow.AddIns.Common;
using Quavanor.RightNow.Localization;

namespace Quavanor.RightNow.Freedom.Cti.UI
{
    [Export]
    public partial class WorkspaceComponentView : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(WorkspaceComponentView));

        public enum PhoneType
        {
            Office,
            Mobile,
            Fax,
            Assistant,
            Home
        };

        /// <summary>
        /// Static, so every instance starts from Office on each data load; the constructor's
        /// designer branch also passes it.
        /// </summary>
        static PhoneType _phoneTypeDefault = PhoneType.Office;

        /// <summary>
        /// Selects which phoneCurr slot the text box shows and edits. Until set it holds the enum
        /// default, Office (value 0).
        /// </summary>
        private PhoneType _currentPhoneType;
        private readonly IRecordContext _recordContext;
        /// <summary>
        /// The four handlers are kept as fields so Unsubscribe and the Yes branch of
        /// recordContext_Closing detach and reattach the same delegates; they stay null in design
        /// mode, where nothing is subscribed.
        /// </summary>
        private readonly EventHandler recordContextLoaded;
        private readonly CancelEventHandler recordContextSaving;
        private readonly EventHandler recordContextSaved;
        private readonly CancelEventHandler recordContextClosing;
        /// <summary>
        /// phoneCurr holds the working numbers, edits included; phoneOrig is the snapshot taken by
        /// UpdateCurrentPhones. As a struct, assigning one to the other copies all five fields.
        /// </summary>
        private PhoneC2D phoneCurr;
        private PhoneC2D phoneOrig;

        /// <summary>
        /// A null field means the number is empty, matching what GetPhoneNumberFromTextBox returns
        /// for an empty box.
        /// </summary>
        struct PhoneC2D
        {
            public string phoneAssistant;
            public string phoneHome;
            public string phoneMobile;
            public string phoneOffice;
            public string phoneFax;
        }
        
        private List<IEditorRibbonButton> _buttons = new List<IEditorRibbonButton>();

        public WorkspaceComponentView(bool inDesignMode, IRecordContext recordContext)
        {
            InitializeComponent();
            _recordContext = recordContext;
            // The text box blocks typed numbers longer than 40 characters.
            txtPhone.MaxLength = 40;

            if (inDesignMode) //Stop if only in designer
            {
                // Only the label is set in the designer; _currentPhoneType is still Office here,
                // so the label shows the Office text and no record events are attached.
                SetPhoneTypeLabelName(_phoneTypeDefault);
            }
            else
            {
                //Load/Save events on contact
                recordContextLoaded = recordContext_DataLoaded;
                recordContextSaving = recordContext_Saving;
                recordContextSaved = recordContext_Saved;
                recordContextClosing = recordContext_Closing;

                recordContext.DataLoaded += recordContextLoaded;
                recordContext.Saving += recordContextSaving;
                recordContext.Saved += recordContextSaved;
                recordContext.Closing += recordContextClosing;
            }
        }

        public List<IEditorRibbonButton> Buttons
        {
            get { return _buttons; }
        }

        /// <summary>
        /// Maps an empty box to null so it compares equal to a contact field with no number; for
        /// example, clearing the box and storing it makes the slot null, and Object.Equals(null,
        /// null) counts as unchanged.
        /// </summary>
        private string GetPhoneNumberFromTextBox()
        {
            return (String.Compare(txtPhone.Text, String.Empty) == 0) ? null : txtPhone.Text;
        }

        /// <summary>
        /// The container property is fetched synchronously from the CTI proxy on each click and
        /// called dynamically, so the member is resolved only at run time; a null result is
        /// reported as not logged in. Any exception, including a missing member on the dynamic
        /// object, is logged and shown with its message appended.
        /// </summary>
        private void btnMakeCall_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dynamic contProp = Five9ApplicationContext.Instance.CtiLibProxy.GetCtiLibContPropertySync("NewWorkspaceC2DComponent");
                if (contProp != null)
                {
                    contProp.btnMakeCall_Click(GetPhoneNumberFromTextBox());
                }
                else
                {
                    ProcessError(Five9Localization.GetLocalizedString("MessageBox.NotLoggedInError.Content"));
                }
            }
            catch (System.Exception ex)
            {
                ProcessError(Five9Localization.GetLocalizedString("MessageBox.MakingCallError.Content") + ex.Message, ex);
            }
        }

        /// <summary>
        /// Logs the text, with the exception's stack when one is given, then blocks with a modal OK
        /// box showing the same text.
        /// </summary>
        private void ProcessError(string additional, System.Exception exception = null)
        {
            if (exception != null)
            {
                log.Error(additional, exception);
            }else {
                log.Error(additional);
            }
            MessageBox.Show(
                additional, Five9Localization.GetLocalizedString("MessageBox.Error.Caption"), MessageBoxButton.OK,
                MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Hover feedback: a 1-pixel border appears on enter and goes back to 0 on leave.
        /// </summary>
        private void btnMakeCall_MouseEnter(object sender, MouseEventArgs e)
        {
            btnMakeCall.BorderThickness = new Thickness(1.0);
        }

        private void btnMakeCall_MouseLeave(object sender, MouseEventArgs e)
        {
            btnMakeCall.BorderThickness = new Thickness(0.0);
        }

        /// <summary>
        /// Assigning this goes through SetCurrentPhoneType without forcing, so picking the type
        /// already shown does nothing, not even hiding the menu.
        /// </summary>
        private PhoneType CurrentPhoneType
        {
            get { return _currentPhoneType; }
            set
            {
                SetCurrentPhoneType(value, false);
            }
        }

        /// <summary>
        /// Returns null, with a log entry, when there is no record context or no contact record; a
        /// record that is not an IContact also gives null through the as cast, but without logging.
        /// </summary>
        private IContact CurrentContact
        {
            get
            {
                if (_recordContext == null)
                {
                    log.Error("Record context not set");
                    return null;
                }
                IWorkspaceRecord wr = _recordContext.GetWorkspaceRecord(WorkspaceRecordType.Contact);
                if (wr == null)
                {
                    log.Error("Workspace record is null. It should be Contact.");
                    return null;
                }
                return wr as IContact;
            }
        }

        /// <summary>
        /// The label follows _currentPhoneType; a value outside the five names empties it.
        /// </summary>
        private void SetPhoneTypeLabelName(PhoneType phoneType)
        {
            switch (_currentPhoneType)
            {
                case PhoneType.Assistant:
                    {
                        lblPhone.Content = Five9Localization.GetLocalizedString("Click2DialControl.PhoneType.Assistant");
                        break;
                    }
                case PhoneType.Fax:
                    {
                        lblPhone.Content = Five9Localization.GetLocalizedString("Click2DialControl.PhoneType.Fax");
                        break;
                    }
                case PhoneType.Home:
                    {
                        lblPhone.Content = Five9Localization.GetLocalizedString("Click2DialControl.PhoneType.Home");
                        break;
                    }
                case PhoneType.Mobile:
                    {
                        lblPhone.Content = Five9Localization.GetLocalizedString("Click2DialControl.PhoneType.Mobile");
                        break;
                    }
                case PhoneType.Office:
                    {
                        lblPhone.Content = Five9Localization.GetLocalizedString("Click2DialControl.PhoneType.Office");
                        break;
                    }
                default:
                    {
                        lblPhone.Content = String.Empty;
                        break;
                    }
            }
        }

        /// <summary>
        /// Puts the phoneCurr slot chosen by _currentPhoneType into the text box; a value outside
        /// the five names leaves the text as it was.
        /// </summary>
        private void SetPhoneNumberTextValue(PhoneType phoneType)
        {
            switch (_currentPhoneType)
            {
                case PhoneType.Assistant:
                    {
                        txtPhone.Text = phoneCurr.phoneAssistant;
                        break;
                    }
                case PhoneType.Fax:
                    {
                        txtPhone.Text = phoneCurr.phoneFax;
                        break;
                    }
                case PhoneType.Home:
                    {
                        txtPhone.Text = phoneCurr.phoneHome;
                        break;
                    }
                case PhoneType.Mobile:
                    {
                        txtPhone.Text = phoneCurr.phoneMobile;
                        break;
                    }
                case PhoneType.Office:
                    {
                        txtPhone.Text = phoneCurr.phoneOffice;
                        break;
                    }
            }
        }

        /// <summary>
        /// Rebuilds one menu item's header as the localized type name, adding ": " and the number
        /// when the slot is not null or empty; for example, a localized name N and slot 555 give
        /// "N: 555", while an empty slot gives just "N".
        /// </summary>
        private void SetPhoneNumberMenu(PhoneType phoneType)
        {
            switch (phoneType)
            {
                case PhoneType.Assistant:
                    {
                        mnuPhoneTypeAssistant.Header = Five9Localization.GetLocalizedString("Click2DialControl.PhoneType.Assistant");
                        if (!string.IsNullOrEmpty(phoneCurr.phoneAssistant))
                            mnuPhoneTypeAssistant.Header += ": " + phoneCurr.phoneAssistant;
                        break;
                    }
                case PhoneType.Fax:
                    {
                        mnuPhoneTypeFax.Header = Five9Localization.GetLocalizedString("Click2DialControl.PhoneType.Fax");
                        if (!string.IsNullOrEmpty(phoneCurr.phoneFax))
                            mnuPhoneTypeFax.Header += ": " + phoneCurr.phoneFax;
                        break;
                    }
                case PhoneType.Home:
                    {
                        mnuPhoneTypeHome.Header = Five9Localization.GetLocalizedString("Click2DialControl.PhoneType.Home");
                        if (!string.IsNullOrEmpty(phoneCurr.phoneHome))
                            mnuPhoneTypeHome.Header += ": " + phoneCurr.phoneHome;
                        break;
                    }
                case PhoneType.Mobile:
                    {
                        mnuPhoneTypeMobile.Header = Five9Localization.GetLocalizedString("Click2DialControl.PhoneType.Mobile");
                        if (!string.IsNullOrEmpty(phoneCurr.phoneMobile))
                            mnuPhoneTypeMobile.Header += ": " + phoneCurr.phoneMobile;
                        break;
                    }
                case PhoneType.Office:
                    {
                        mnuPhoneTypeOffice.Header = Five9Localization.GetLocalizedString("Click2DialControl.PhoneType.Office");
                        if (!string.IsNullOrEmpty(phoneCurr.phoneOffice))
                            mnuPhoneTypeOffice.Header += ": " + phoneCurr.phoneOffice;
                        break;
                    }
            }
        }

        /// <summary>
        /// Copies the text box back into the phoneCurr slot of _currentPhoneType, turning empty
        /// text into null. It must run before a slot is read elsewhere, because typing changes only
        /// the text box, so opening the menu, saving and closing each call it first.
        /// </summary>
        private void StoreCurrentSelectedPhoneToTextBox()
        {
            string number = GetPhoneNumberFromTextBox();
            switch (_currentPhoneType)
            {
                case PhoneType.Assistant:
                    {
                        phoneCurr.phoneAssistant = number;
                        break;
                    }
                case PhoneType.Fax:
                    {
                        phoneCurr.phoneFax = number;
                        break;
                    }
                case PhoneType.Home:
                    {
                        phoneCurr.phoneHome = number;
                        break;
                    }
                case PhoneType.Mobile:
                    {
                        phoneCurr.phoneMobile = number;
                        break;
                    }
                case PhoneType.Office:
                    {
                        phoneCurr.phoneOffice = number;
                        break;
                    }
            }
        }

        /// <summary>
        /// Does nothing when no contact is available, or when the type is unchanged and forceSet is
        /// false; otherwise it updates the field, then the label and the text from phoneCurr, then
        /// hides the menu. Hidden keeps the menu's layout space, unlike the Collapsed used on
        /// right-click.
        /// </summary>
        private void SetCurrentPhoneType(PhoneType phoneType, bool forceSet)
        {
            var contact = CurrentContact;
            if (contact == null)
            {
                log.Error("SetCurrentPhoneType: Can not obtain contact info");
                return;
            }
            
            if ((_currentPhoneType == phoneType) && (forceSet == false))
            {
                return;
            }

            _currentPhoneType = phoneType;
            SetPhoneTypeLabelName(_currentPhoneType);
            SetPhoneNumberTextValue(_currentPhoneType);
            mnuPhoneTypes.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The edit in the box is saved into its slot before the menu opens, and that slot's header
        /// is refreshed so it shows the edited number; the other headers keep the values from the
        /// last UpdateCurrentPhones.
        /// </summary>
        private void btnChangePhoneType_Click(object sender, RoutedEventArgs e)
        {
            var contact = CurrentContact;
            if (contact == null)
            {
                log.Error("btnChangePhoneType_Click: Can not obtain contact info");
                return;
            }

            StoreCurrentSelectedPhoneToTextBox();
            SetPhoneNumberMenu(_currentPhoneType);
            mnuPhoneTypes.Visibility = Visibility.Visible;
            mnuPhoneTypes.IsOpen = true;
        }

        /// <summary>
        /// Each menu item sets CurrentPhoneType; the text box then shows that type's stored slot,
        /// since the previous text was stored when the menu opened.
        /// </summary>
        private void mnuPhoneTypeOffice_Click(object sender, RoutedEventArgs e)
        {
            CurrentPhoneType = PhoneType.Office;
        }

        private void mnuPhoneTypeMobile_Click(object sender, RoutedEventArgs e)
        {
            CurrentPhoneType = PhoneType.Mobile;
        }

        private void mnuPhoneTypeFax_Click(object sender, RoutedEventArgs e)
        {
            CurrentPhoneType = PhoneType.Fax;
        }

        private void mnuPhoneTypeAssistant_Click(object sender, RoutedEventArgs e)
        {
            CurrentPhoneType = PhoneType.Assistant;
        }

        private void mnuPhoneTypeHome_Click(object sender, RoutedEventArgs e)
        {
            CurrentPhoneType = PhoneType.Home;
        }

        /// <summary>
        /// Reads all five numbers from the contact into phoneCurr, so unsaved edits in phoneCurr
        /// are dropped, then snapshots them into phoneOrig. All five menu headers and the text box
        /// for the current type are refreshed. Errors while reading are logged and shown.
        /// </summary>
        private void UpdateCurrentPhones()
        {
            var contact = CurrentContact;
            if (contact == null)
            {
                log.Error("UpdateCurrentPhones: Cannot obtain contact info");
                return;
            }
            
            try
            {
                phoneCurr.phoneAssistant = contact.PhAsst;
                phoneCurr.phoneFax = contact.PhFax;
                phoneCurr.phoneHome = contact.PhHome;
                phoneCurr.phoneMobile = contact.PhMobile;
                phoneCurr.phoneOffice = contact.PhOffice;
                
                // Struct assignment copies the five references, so later edits to phoneCurr leave
                // phoneOrig as it was.
                phoneOrig = phoneCurr;
                
                SetPhoneNumberMenu(PhoneType.Assistant);
                SetPhoneNumberMenu(PhoneType.Fax);
                SetPhoneNumberMenu(PhoneType.Home);
                SetPhoneNumberMenu(PhoneType.Mobile);
                SetPhoneNumberMenu(PhoneType.Office);
                SetPhoneNumberTextValue(_currentPhoneType);
            }
            catch (Exception ex)
            {
                ProcessError(Five9Localization.GetLocalizedString("MessageBox.UpdatePhonesError.Content"), ex);
            }
        }

        /// <summary>
        /// The type is forced back to the default first, which refreshes the label and text from
        /// the old slots; UpdateCurrentPhones then loads the new numbers and rewrites the text box,
        /// so this order leaves the box showing the newly loaded number.
        /// </summary>
        private void recordContext_DataLoaded(object sender, EventArgs e)
        {
            log.Debug("Record Context - Data Loaded");
            
            SetCurrentPhoneType(_phoneTypeDefault, true);
            UpdateCurrentPhones();
        }
        
        /// <summary>
        /// Runs when the workspace closes. With no contact, or no difference after storing the box,
        /// it detaches its handlers and lets the close go on. Otherwise a Yes/No/Cancel question
        /// decides; any other result, or an exception, which is only logged, leaves e.Cancel as it
        /// was.
        /// </summary>
        public void recordContext_Closing(object sender, CancelEventArgs e)
        {
            log.Debug("Record Context - Closing");
            try
            {
                var contact = CurrentContact;
                if (contact == null)
                {
                    log.Error("Cannot obtain contact info");
                    Unsubscribe();
                    return;
                }

                StoreCurrentSelectedPhoneToTextBox();
                if (!IsDataChanged(contact))
                {
                    Unsubscribe();
                    
                    return;
                }

                var messageResult = MessageBox.Show(Five9Localization.GetLocalizedString("MessageBox.ChangesAreNotSaved.Content"), Five9Localization.GetLocalizedString("MessageBox.ChangesAreNotSaved.Caption"), MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                switch (messageResult)
                {
                    // This close is cancelled and a save is run instead. The handlers are removed
                    // first, so the Saving and Closing events raised by that save do not reach
                    // this panel again. The record stays open, so the snapshot is then taken
                    // from the saved values and the handlers are attached again.
                    case MessageBoxResult.Yes: //save changes
                        {
                            Unsubscribe();
                            SaveCurrentValues(contact);
                            _recordContext.ExecuteEditorCommand(EditorCommand.Save);
                            UpdateCurrentPhones();
                            _recordContext.DataLoaded += recordContextLoaded;
                            _recordContext.Saving += recordContextSaving;
                            _recordContext.Saved += recordContextSaved;
                            _recordContext.Closing += recordContextClosing;
                            e.Cancel = true;
                            break;
                        }
                    // The record stays open and the handlers stay attached, so a later close asks
                    // again.
                    case MessageBoxResult.Cancel: //don't close
                        {
                            e.Cancel = true;
                            break;
                        }
                    // The close proceeds and the edits are discarded: nothing is written to the
                    // contact, and only the handlers are removed.
                    case MessageBoxResult.No:
                        {
                            Unsubscribe();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                log.Error("recordContext_Closing: Error: ", ex);
            }
        }

        /// <summary>
        /// Detaches the four handlers stored at construction, so the panel stops reacting to this
        /// record context.
        /// </summary>
        private void Unsubscribe()
        {
            _recordContext.DataLoaded -= recordContextLoaded;
            _recordContext.Saving -= recordContextSaving;
            _recordContext.Saved -= recordContextSaved;
            _recordContext.Closing -= recordContextClosing;
        }

        /// <summary>
        /// Does nothing if IsDataChanged reports no change; otherwise it writes to the contact only
        /// the slots that differ from the phoneOrig snapshot, so a field matching the snapshot is
        /// not assigned. For example, if only the mobile number was edited, only PhMobile is set.
        /// </summary>
        private void SaveCurrentValues(IContact contact)
        {
            if (!IsDataChanged(contact))
                return;
            
            if (!String.Equals(phoneCurr.phoneAssistant, phoneOrig.phoneAssistant))
            {
                contact.PhAsst = phoneCurr.phoneAssistant;
            }
            if (!String.Equals(phoneCurr.phoneFax, phoneOrig.phoneFax))
            {
                contact.PhFax = phoneCurr.phoneFax;
            }
            if (!String.Equals(phoneCurr.phoneHome, phoneOrig.phoneHome))
            {
                contact.PhHome = phoneCurr.phoneHome;
            }
            if (!String.Equals(phoneCurr.phoneMobile, phoneOrig.phoneMobile))
            {
                contact.PhMobile = phoneCurr.phoneMobile;
            }
            if (!String.Equals(phoneCurr.phoneOffice, phoneOrig.phoneOffice))
            {
                contact.PhOffice = phoneCurr.phoneOffice;
            }
        }

        /// <summary>
        /// Runs before the host saves: the visible edit is stored into its slot, then changed slots
        /// are written onto the contact. e.Cancel is never set here, so an error is shown but the
        /// save still goes ahead.
        /// </summary>
        private void recordContext_Saving(object sender, CancelEventArgs e)
        {
            log.Debug("Record Context - Saving");
            try
            {
                var contact = CurrentContact;
                if (contact == null)
                {
                    log.Error("Cannot obtain contact info");
                    return;
                }
                StoreCurrentSelectedPhoneToTextBox();
                SaveCurrentValues(contact);
            }
            catch (Exception ex)
            {
                ProcessError(Five9Localization.GetLocalizedString("MessageBox.SavingPhoneError.Content"), ex);
            }
        }

        /// <summary>
        /// After a save, phoneCurr and phoneOrig are both reloaded from the contact, so the saved
        /// values become the new baseline for change checks.
        /// </summary>
        private void recordContext_Saved(object sender, EventArgs e)
        {
            log.Debug("Record Context - Saved");
            UpdateCurrentPhones();
        }

        /// <summary>
        /// A right-click collapses the menu so it takes no layout space.
        /// </summary>
        private void btnChangePhoneType_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            mnuPhoneTypes.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Reports a change when any slot differs from the contact's current field or from the
        /// phoneOrig snapshot. Object.Equals treats two nulls as equal and compares strings by
        /// value, so null against "" still counts as different.
        /// </summary>
        private bool IsDataChanged(IContact contact)
        {
            bool changedContact = !Object.Equals(phoneCurr.phoneAssistant, contact.PhAsst) ||
                                  !Object.Equals(phoneCurr.phoneFax, contact.PhFax) ||
                                  !Object.Equals(phoneCurr.phoneHome, contact.PhHome) ||
                                  !Object.Equals(phoneCurr.phoneMobile, contact.PhMobile) ||
                                  !Object.Equals(phoneCurr.phoneOffice, contact.PhOffice);
            
            /*This section is for recording when changes to the control were made if the
            agent were to click the "change phone type" before the actually record loaded.
            E.g. RecordContext object tracks changes made after its data Load event.*/
            bool changedWindow = !Object.Equals(phoneCurr.phoneAssistant, phoneOrig.phoneAssistant) ||
                                 !Object.Equals(phoneCurr.phoneFax, phoneOrig.phoneFax) ||
                                 !Object.Equals(phoneCurr.phoneHome, phoneOrig.phoneHome) ||
                                 !Object.Equals(phoneCurr.phoneMobile, phoneOrig.phoneMobile) ||
                                 !Object.Equals(phoneCurr.phoneOffice, phoneOrig.phoneOffice);

            return changedContact || changedWindow;
        }
    }
}
