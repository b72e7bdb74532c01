// Stand-in for the host framework's service interfaces (Mars.inPhoto.Core.Services).
using System;
using System.Windows.Forms;

namespace Mars.inPhoto.Core.Services
{
	public interface IMessagingService
	{
		void Exclamation(string message);

		void Info(string message);

		/// <summary>
		/// True when the user answers yes.
		/// </summary>
		bool Question(string message);
	}

	public interface ICameraSettingsUI
	{
		IObservable<bool> FormVisible { get; }

		void Show();

		void Close();

		void SetLocked(bool locked);

		void SetVisible(bool visible);
	}

	public interface IBusyIndicatorService
	{
		void SetParent(Control parent);

		IDisposable Show(string message);

		IDisposable Show(Form form);
	}
}
