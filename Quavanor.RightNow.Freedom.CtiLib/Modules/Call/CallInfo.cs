/*
 * Holds a call's Ani, Id, Campaign and CallType as plain string properties with no logic.
 */
using System.Windows;
using System.Windows.Controls;
using Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction;
using log4net;
using Quavanor.RightNow.Localization;

namespace Quavanor.RightNow.Freedom.CtiLib.Modules.Call
{
    public class CallInfo
    {
        public string Ani { get; set; }
        public string Id { get; set; }
        public string Campaign { get; set; }
        public string CallType { get; set; }
    }
}
