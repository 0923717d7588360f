/*
 * Result of resolving one reference; ResolveReference sets ResolvedFile or ResolvedXmlItem, never
 * both.
 */
namespace Xamarin.Android.Tools.ResourceProcessors
{
	public class ResourceResolution
	{
		public ResourceReference Source { get; set; }
		public bool Success { get; set; }

		// depending on whether it is file resource or value resource
		public ResourceFile ResolvedFile { get; set; }
		public ResourceXmlItem ResolvedXmlItem { get; set; }
	}
}
