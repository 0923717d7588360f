/*
 * Resolves a manifest resource reference to either an XML value item or a resource file, searching
 * the project's directories in list order and then the platform's built-in resources. References
 * of category "id", and categories that map to a value category, are matched by name against value
 * items. All other categories are matched by file name against the files of the mapped resource
 * category.
 */
using System.Linq;

namespace Xamarin.Android.Tools.ResourceProcessors
{
	public static class ResourceResolutionExtensions
	{
		public static ResourceResolution ResolveReference (this ResourceDirectory directory, ResourceReference reference)
		{
			if (reference.Category == "id") {
				var item = directory.GetValuesOf (XmlValueCategory.ItemWithId).FirstOrDefault (a => a.Name == reference.Identifier);
				return new ResourceResolution { Source = reference, Success = item != null, ResolvedXmlItem = item };
			}
			// When the category maps to no resource folder and to no value category, the file
			// lookup below still runs with ResourceCategory.Other.
			var resourceCategory = ResourceConversion.ResourceDirectoryFromName (reference.Category);
			if (resourceCategory == ResourceCategory.Other) {
				var valueCategory = ResourceConversion.ValueCategoryFromName (reference.Category);
				if (valueCategory != XmlValueCategory.Other) {
					var valueItem = directory.GetValuesOf (valueCategory).FirstOrDefault (v => v.Name == reference.Identifier);
					return new ResourceResolution { Source = reference, Success = valueItem != null, ResolvedXmlItem = valueItem };
				}
			}
			var resfile = directory.GetResourcesOf (resourceCategory).FirstOrDefault (a => a.FileNameAsId == reference.Identifier);
			return new ResourceResolution { Source = reference, Success = resfile != null, ResolvedFile = resfile };
		}

		public static ResourceResolution ResolveReference (this ProjectResourceSet project, ResourceReference reference)
		{
			// Select is lazy, so directories are tried in order and the search stops at the first
			// success; earlier directories shadow later ones and the framework resources.
			var resolution = project.Directories.Select (p => p.ResolveReference (reference)).FirstOrDefault (r => r != null && r.Success);
			return (resolution != null && resolution.Success) ? resolution : ResolveReference (project.FrameworkResources, reference);
		}

		public static string GetResourceFileFromReference (this ProjectResourceSet project, ResourceReference reference)
		{
			var res = ResolveReference (project, reference);
			// Callers must pass a reference that resolves to a file, since only the file branch of
			// ResolveReference sets ResolvedFile.
			return res.ResolvedFile.FullPath;
		}
	}
}
