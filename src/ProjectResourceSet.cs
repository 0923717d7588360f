/*
 * Holds the ordered list of project resource directories, plus the platform's built-in resources
 * and manifest descriptor loaded from the SDK's platform folder. Directories starts empty and is
 * filled by callers. Resolution tries it before FrameworkResources. Both the SDK path and the
 * platform name are required, and the configuration constructor only forwards its three values.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Xamarin.Android.Tools.ResourceProcessors
{
	/// <summary>
	/// Project resource set.
	/// This class does not inherit ResourceDirectory, although it contains some pseudo resources (Android framework resources).
	/// </summary>
	public class ProjectResourceSet
	{
		public class ProjectConfiguration
		{
			public ProjectConfiguration (string androidSdkPath, string platformName, Action<string> logWarning)
			{
				AndroidSdkPath = androidSdkPath;
				PlatformName = platformName;
				LogWarning = logWarning;
			}

			public string AndroidSdkPath { get; private set; }
			public string PlatformName { get; private set; }
			public Action<string> LogWarning { get; private set; }
		}

		public ProjectResourceSet (ProjectConfiguration config)
			: this (config.AndroidSdkPath, config.PlatformName, config.LogWarning)
		{
		}

		public ProjectResourceSet (string androidSdkPath, string androidPlatformName, Action<string> logWarning)
		{
			if (androidSdkPath == null)
				throw new ArgumentNullException ("androidSdkPath");
			if (androidPlatformName == null)
				throw new ArgumentNullException ("androidPlatformName");
			// Loads built-in resources from <sdk>/platforms/<platform>/data/res.
			FrameworkResources = ResourceDirectory.Load (Path.Combine (androidSdkPath, "platforms", androidPlatformName, "data", "res"), null);
			Directories = new List<ResourceDirectory> ();
			ManifestDescriptor = AndroidManifestDescriptor.Load (androidSdkPath, androidPlatformName, logWarning);
		}

		/// <summary>
		/// Order matters: ResolveReference returns the first directory that succeeds.
		/// </summary>
		public IList<ResourceDirectory> Directories { get; private set; }
		public AndroidManifestDescriptor ManifestDescriptor { get; private set; }
		public ResourceDirectory FrameworkResources { get; private set; }
	}
}
