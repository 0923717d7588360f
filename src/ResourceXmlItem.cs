/*
 * One value item of a values file: its name attribute and its inner XML as written.
 */
namespace Xamarin.Android.Tools.ResourceProcessors
{
	public class ResourceXmlItem
	{
		public string Name { get; set; }
		public string Value { get; set; }
	}
}
