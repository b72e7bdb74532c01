// Stand-in for the host framework's core resources: descriptions of the update periods.
using System.Resources;

namespace Mars.inPhoto.Core.Properties
{
	public class Resources
	{
		public static ResourceManager ResourceManager { get; } = new ResourceManager("Mars.inPhoto.Core.Properties.Resources", typeof( Resources ).Assembly);
	}
}
