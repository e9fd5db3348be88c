namespace Quavanor.RightNow.Freedom.CtiLib.UI.Toast
{
    /// <summary>
    /// Why open toasts are rejected; the name is sent to the page as the reject reason.
    /// </summary>
    public enum ToastReason
    {
        CallTaskActive
    }
}
