/*
 * Example caller: snapshots a manifest's resource references against a res/ folder and an SDK
 * platform, prints the log, and with a previous log tells whether the manifest's inputs changed.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Android.Tools.ResourceProcessors;

static class Program
{
	static int Main (string [] args)
	{
		if (args.Length < 4 || args.Length > 5) {
			Console.Error.WriteLine ("usage: example <sdk-path> <platform> <res-dir> <manifest> [previous-log]");
			return 1;
		}
		Action<string> warn = w => Console.Error.WriteLine ("warning: " + w);
		var project = new ProjectResourceSet (args [0], args [1], warn);
		project.Directories.Add (ResourceDirectory.Load (args [2], warn));
		var snapshot = new ManifestUpdateSnapshot ();
		snapshot.Items = ManifestUpdateChangeDetector.SnapshotManifestReferences (project, args [3]).ToList ();
		Console.Write (snapshot.ToLogString ());
		if (args.Length == 5) {
			var previous = ManifestUpdateSnapshot.FromLogString (File.ReadAllText (args [4])).Items;
			bool same = previous.Count == snapshot.Items.Count && previous.Zip (snapshot.Items, (a, b) =>
				a.Reference == b.Reference && a.Success == b.Success && a.Md5Sum == b.Md5Sum && a.XmlValue == b.XmlValue).All (s => s);
			Console.WriteLine (same ? "unchanged: the manifest's inputs are the same" : "changed: the manifest's inputs differ");
		}
		return 0;
	}
}
