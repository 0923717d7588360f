/*
 * Reads an AndroidManifest.xml and yields a ResourceReference for every attribute value of the form
 * @[package:]type/name, in document order. Other values, such as plain text, ?attr/... or @null,
 * are not references.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Xamarin.Android.Tools.ResourceProcessors
{
	public static class AndroidManifestParser
	{
		static readonly Regex reference = new Regex (@"^@(?:([\w.]+):)?(\w+)/([\w.]+)$");

		public static IEnumerable<ResourceReference> GetAllResourceReferences (string androidManifestPath)
		{
			foreach (var attribute in XDocument.Load (androidManifestPath).Root.DescendantsAndSelf ().Attributes ()) {
				var m = reference.Match (attribute.Value);
				if (m.Success)
					yield return new ResourceReference () {
						Package = m.Groups [1].Success ? m.Groups [1].Value : null,
						Category = m.Groups [2].Value,
						Identifier = m.Groups [3].Value
					};
			}
		}
	}
}
