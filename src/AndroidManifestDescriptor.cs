/*
 * Describes the manifest attributes of one platform: reads
 * <sdk>/platforms/<platform>/data/res/values/attrs_manifest.xml and holds the AttributeValueType of
 * each <attr> with a format, its format words joined by | combined as flags. A missing file or an
 * unknown format word is reported and loading goes on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Xamarin.Android.Tools.ResourceProcessors
{
	public class AndroidManifestDescriptor
	{
		public static AndroidManifestDescriptor Load (string androidSdkPath, string platformName, Action<string> logWarning)
		{
			var ret = new AndroidManifestDescriptor ();
			var file = Path.Combine (androidSdkPath, "platforms", platformName, "data", "res", "values", "attrs_manifest.xml");
			if (!File.Exists (file)) {
				logWarning?.Invoke ("Manifest attribute descriptions not found: " + file);
				return ret;
			}
			foreach (var attr in XDocument.Load (file).Root.Descendants ("attr")) {
				var format = (string) attr.Attribute ("format");
				if (format == null)
					continue;
				var type = AttributeValueType.None;
				foreach (var word in format.Split ('|')) {
					var flag = FormatFromName (word.Trim ());
					if (flag == AttributeValueType.None)
						logWarning?.Invoke (string.Format ("Unknown format '{0}' of attribute {1}", word, (string) attr.Attribute ("name")));
					type |= flag;
				}
				ret.AttributeTypes [(string) attr.Attribute ("name")] = type;
			}
			return ret;
		}

		static AttributeValueType FormatFromName (string name)
		{
			return name switch {
				"reference" => AttributeValueType.Reference,
				"color" => AttributeValueType.Color,
				"boolean" => AttributeValueType.Boolean,
				"dimension" => AttributeValueType.Dimension,
				"float" => AttributeValueType.Float,
				"integer" => AttributeValueType.Integer,
				"string" => AttributeValueType.String,
				"fraction" => AttributeValueType.Fraction,
				"enum" => AttributeValueType.Enum,
				"flag" => AttributeValueType.Flag,
				_ => AttributeValueType.None,
			};
		}

		public IDictionary<string, AttributeValueType> AttributeTypes { get; } = new Dictionary<string, AttributeValueType> ();
	}
}
