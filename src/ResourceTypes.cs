/*
 * Enumerations that classify resources by format, folder category, value item category and
 * attribute value type. ResolveReference compares against the Other members to pick its lookup.
 * AttributeValueType is a bit set, so Reference | Color is 3.
 */
using System;

namespace Xamarin.Android.Tools.ResourceProcessors
{
	public enum ResourceFormat
	{
		Binary,
		ValueXml,
		OtherXml,
	}

	public enum ResourceCategory
	{
		Animator,
		Anim,
		Color,
		Drawable,
		Interpolator,
		Layout,
		Menu,
		Mipmap,
		Raw,
		Transition,
		Values,
		Xml,
		Other,
	}

	public enum XmlValueCategory
	{
		String,
		StringArray,
		Plurals,
		Bool,
		Color,
		Dimension,
		ItemWithId,
		Integer,
		IntegerArray,
		Array,
		Style,
		DeclareStyleable,
		Other,
	}

	// It can be used combined
	[Flags]
	public enum AttributeValueType
	{
		None = 0,
		Reference = 1,
		Color = 1 << 1,
		Boolean = 1 << 2,
		Dimension = 1 << 3,
		Float = 1 << 4,
		Integer = 1 << 5,
		String = 1 << 6,
		Fraction = 1 << 7,
		Enum = 1 << 8,
		Flag = 1 << 9,
	}
}
