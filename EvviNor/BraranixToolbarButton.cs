/*
 * Defines a COM-visible toolbar button whose only added behavior is handing "ie_braranix" to its
 * base class.
 */
namespace EvviNor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The fixed Guid keeps the COM class identifier the same each time the class is built.
    /// </summary>
    [Guid("ade2dc73-3418-4cd3-ad7f-cd511363da23")]
    [ComVisible(true)]
    public class BraranixToolbarButton : Five9IEToolbar.Five9IEToolbarButton
    {
        public BraranixToolbarButton()
            : base("ie_braranix")
        {
        }


    }
}
