/*
 * A resource reference as written in a manifest, @[package:]category/identifier, split into its
 * parts. Package is null when the reference names none.
 */
namespace Xamarin.Android.Tools.ResourceProcessors
{
	public class ResourceReference
	{
		public string Package { get; set; }
		public string Category { get; set; }
		public string Identifier { get; set; }

		public override string ToString ()
		{
			return "@" + (Package != null ? Package + ":" : "") + Category + "/" + Identifier;
		}
	}
}
