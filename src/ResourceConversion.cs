/*
 * Maps resource folder type names and value element names to their categories. Names that map to
 * nothing give the Other member.
 */
namespace Xamarin.Android.Tools.ResourceProcessors
{
	/// <summary>
	/// ResourceDirectory.Load passes only the folder name's text before its first '-', so
	/// drawable-hdpi gives Drawable; the match is exact and case-sensitive, so Layout gives Other.
	/// </summary>
	public static class ResourceConversion
	{
		public static ResourceCategory ResourceDirectoryFromName (string name)
		{
			return name switch {
				"anim" => ResourceCategory.Anim,
				"animator" => ResourceCategory.Animator,
				"color" => ResourceCategory.Color,
				"drawable" => ResourceCategory.Drawable,
				"interpolator" => ResourceCategory.Interpolator,
				"layout" => ResourceCategory.Layout,
				"menu" => ResourceCategory.Menu,
				"mipmap" => ResourceCategory.Mipmap,
				"raw" => ResourceCategory.Raw,
				"transition" => ResourceCategory.Transition,
				"values" => ResourceCategory.Values,
				"xml" => ResourceCategory.Xml,
				_ => ResourceCategory.Other,
			};
		}

		/// <summary>
		/// For a values element the name is its local name, or the type attribute when the element
		/// is &lt;item&gt;; an item without type passes null, which only the discard arm matches,
		/// so it gives Other. The name "id" gives ItemWithId, and "dimen" gives Dimension.
		/// </summary>
		public static XmlValueCategory ValueCategoryFromName (string name)
		{
			return name switch {
				"string" => XmlValueCategory.String,
				"string-array" => XmlValueCategory.StringArray,
				"plurals" => XmlValueCategory.Plurals,
				"bool" => XmlValueCategory.Bool,
				"color" => XmlValueCategory.Color,
				"dimen" => XmlValueCategory.Dimension,
				"id" => XmlValueCategory.ItemWithId,
				"integer" => XmlValueCategory.Integer,
				"integer-array" => XmlValueCategory.IntegerArray,
				"array" => XmlValueCategory.Array,
				"style" => XmlValueCategory.Style,
				"declare-styleable" => XmlValueCategory.DeclareStyleable,
				_ => XmlValueCategory.Other,
			};
		}
	}
}
