/*
 * Loads one res/ folder. Each subfolder <type>[-qualifiers] is classified by its type: the files of
 * non-values folders are its resources, and the child elements of every *.xml file in values
 * folders are its value items. Unqualified folders come first, then the others in name order. A
 * values file that is not well-formed is reported and skipped; a missing folder loads as empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Xamarin.Android.Tools.ResourceProcessors
{
	public class ResourceDirectory
	{
		readonly List<(ResourceCategory Category, ResourceFile File)> files = new List<(ResourceCategory, ResourceFile)> ();
		readonly List<(XmlValueCategory Category, ResourceXmlItem Item)> values = new List<(XmlValueCategory, ResourceXmlItem)> ();

		public static ResourceDirectory Load (string directory, Action<string> logWarning)
		{
			var ret = new ResourceDirectory ();
			if (!Directory.Exists (directory))
				return ret;
			var subdirs = Directory.GetDirectories (directory).Select (Path.GetFileName)
				.OrderBy (d => d.Contains ('-')).ThenBy (d => d, StringComparer.Ordinal);
			foreach (var subdir in subdirs) {
				var category = ResourceConversion.ResourceDirectoryFromName (subdir.Split ('-') [0]);
				var paths = Directory.GetFiles (Path.Combine (directory, subdir), category == ResourceCategory.Values ? "*.xml" : "*").OrderBy (f => f, StringComparer.Ordinal);
				foreach (var path in paths) {
					if (category != ResourceCategory.Values) {
						ret.files.Add ((category, new ResourceFile (path)));
						continue;
					}
					XDocument doc;
					try {
						doc = XDocument.Load (path);
					} catch (XmlException ex) {
						logWarning?.Invoke (string.Format ("Skipped values file {0}: {1}", path, ex.Message));
						continue;
					}
					foreach (var e in doc.Root.Elements ()) {
						var kind = e.Name.LocalName == "item" ? (string) e.Attribute ("type") : e.Name.LocalName;
						ret.values.Add ((ResourceConversion.ValueCategoryFromName (kind), new ResourceXmlItem () {
							Name = (string) e.Attribute ("name"),
							Value = string.Concat (e.Nodes ().Select (n => n.ToString (SaveOptions.DisableFormatting)))
						}));
					}
				}
			}
			return ret;
		}

		public IEnumerable<ResourceFile> GetResourcesOf (ResourceCategory category)
		{
			return files.Where (f => f.Category == category).Select (f => f.File);
		}

		public IEnumerable<ResourceXmlItem> GetValuesOf (XmlValueCategory category)
		{
			return values.Where (v => v.Category == category).Select (v => v.Item);
		}
	}
}
