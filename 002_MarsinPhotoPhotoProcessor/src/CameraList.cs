/*
 * Reports no cameras: Get always returns a new, empty read-only list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Mars.inPhoto.Core;

namespace Mars.inPhoto.PhotoProcessor
{
	public class CameraList : CameraListBase
	{
		public override ReadOnlyCollection<ICameraInfo> Get()
		{
			var list = new List<ICameraInfo>();
			return list.AsReadOnly();
		}
	}
}
