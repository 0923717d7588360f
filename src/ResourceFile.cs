/*
 * One file of a resource folder. FileNameAsId is the file name up to its first dot, so icon.png and
 * icon.9.png both answer to @drawable/icon.
 */
using System.IO;

namespace Xamarin.Android.Tools.ResourceProcessors
{
	public class ResourceFile
	{
		public ResourceFile (string fullPath)
		{
			FullPath = fullPath;
		}

		public string FullPath { get; private set; }

		public string FileNameAsId {
			get { return Path.GetFileName (FullPath).Split ('.') [0]; }
		}
	}
}
