/*
 * Implements ICameraSettingsUI with empty Show, Close, SetLocked and SetVisible methods, and
 * exposes a Subject as FormVisible that nothing in this class ever pushes a value to.
 */
namespace Mars.inPhoto.PhotoProcessor.Gui
{
    using System;
    using System.Reactive.Subjects;
    using Mars.inPhoto.Core.Services;

    internal class CameraSettingsUI : ICameraSettingsUI
    {
        private readonly Subject<bool> formVisible = new Subject<bool>();

        public IObservable<bool> FormVisible
        {
            get { return formVisible; }
        }

        public void Show()
        {
        }

        public void Close()
        {
        }

        public void SetLocked(bool locked)
        {
        }

        public void SetVisible(bool visible)
        {
        }
    }
}
