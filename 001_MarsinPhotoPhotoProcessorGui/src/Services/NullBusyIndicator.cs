/*
 * Implements the busy indicator service with no visible effect: SetParent ignores its control, and
 * both Show overloads return a Disposable built from an empty action.
 */
namespace Mars.inPhoto.PhotoProcessor.Gui.Services
{
    using System;
    using System.Windows.Forms;

    using Mars.Common.Tools;
    using Mars.inPhoto.Core.Services;

    public class NullBusyIndicator : IBusyIndicatorService
    {
        public void SetParent(Control parent)
        {
        }

        public IDisposable Show(string message)
        {
            // A new object is returned on each call, so callers can still dispose it, for example
            // in a using block.
            return new Disposable(() => { });
        }

        public IDisposable Show(Form form)
        {
            return new Disposable(() => { });
        }
    }
}
