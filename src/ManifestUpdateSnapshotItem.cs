/*
 * One resolved reference: its text, whether it resolved, and either a file hash or value text.
 */
namespace Xamarin.Android.Tools.ResourceProcessors
{
	public class ManifestUpdateSnapshotItem
	{
		public string Reference { get; set; }
		public bool Success { get; set; }
		public string Md5Sum { get; set; }
		public string XmlValue { get; set; }
	}
}
