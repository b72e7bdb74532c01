// Stand-in for the host framework's core types (Mars.inPhoto.Core): the controller base the host
// drives, the service markers and attributes, and the registration of a module assembly's services
// by those attributes.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Autofac;
using Mars.Common.Tools;
using Mars.inPhoto.Core.Processing;

namespace Mars.inPhoto.Core
{
	public interface IService
	{
	}

	public interface ICameraInfo
	{
	}

	public interface ICaptureDestination
	{
	}

	public interface IImageSourceConnector
	{
		void Connect();

		void Reconnect();
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
	public class ServiceMetaAttribute : Attribute
	{
		public bool Shared { get; set; }

		public bool RegisterSelf { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ServiceKeyAttribute : Attribute
	{
		public object Key { get; set; }

		public Type Service { get; set; }
	}

	public abstract class CameraListBase
	{
		public abstract ReadOnlyCollection<ICameraInfo> Get();
	}

	public abstract class ApplicationControllerBase
	{
		public event EventHandler PreviewStarted = (s, e) => { };
		public event EventHandler<EventArgs<CaptureResult>> CaptureCompleted = (s, e) => { };

		public abstract string CurrentCameraID { get; }

		public abstract bool IsCameraConnected { get; }

		public abstract void Initialize();

		public abstract void ConnectCamera(ICameraInfo cameraInfo);

		/// <summary>
		/// Returns true on failure, false once capturing has started.
		/// </summary>
		public abstract bool CaptureImage(ICaptureDestination destination);

		public abstract void UpdateAeAf();

		public abstract void Stop();

		public abstract void Pause();

		public abstract void Resume();

		protected void OnPreviewStarted()
		{
			PreviewStarted(this, EventArgs.Empty);
		}

		protected void OnCaptureCompleted(CaptureResult result)
		{
			CaptureCompleted(this, new EventArgs<CaptureResult> { Data = result });
		}
	}

	public static class ServiceRegistration
	{
		/// <summary>
		/// Registers every IService class of the assembly: keyed by [ServiceKey], else as its
		/// interfaces (and itself with RegisterSelf); single instance where the class or one of its
		/// interfaces is marked Shared; properties autowired.
		/// </summary>
		public static void RegisterServices(this ContainerBuilder builder, Assembly assembly)
		{
			var types = assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && typeof( IService ).IsAssignableFrom(t));
			foreach( var type in types )
			{
				var registration = builder.RegisterType(type).PropertiesAutowired();
				var key = type.GetCustomAttribute<ServiceKeyAttribute>();
				var meta = type.GetCustomAttribute<ServiceMetaAttribute>();
				if( key != null )
				{
					registration.Keyed(key.Key, key.Service);
				}
				else
				{
					registration.AsImplementedInterfaces();
					if( meta != null && meta.RegisterSelf )
					{
						registration.AsSelf();
					}
				}

				if( new[] { type }.Concat(type.GetInterfaces()).Any(t => t.GetCustomAttribute<ServiceMetaAttribute>()?.Shared == true) )
				{
					registration.SingleInstance();
				}
			}
		}
	}
}
