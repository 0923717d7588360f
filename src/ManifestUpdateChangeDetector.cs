/*
 * Builds snapshot items for every resource reference in a manifest by resolving each against the
 * project. For each item it records an MD5 hash of a resolved file or the text of a resolved value
 * item. Enumeration is lazy, so the manifest is parsed and files are hashed only while the result
 * is iterated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace Xamarin.Android.Tools.ResourceProcessors
{
	/// <summary>
	/// Used to detect whether AndroidManifest.xml would even *change* (including affecting resource vars)
	/// No more and no less.
	/// </summary>
	public static class ManifestUpdateChangeDetector
	{
		public static string HashFile (string filename, HashAlgorithm hashAlg)
		{
			using (Stream fs = new FileStream (filename, FileMode.Open, FileAccess.Read)) {
				byte [] hash = hashAlg.ComputeHash (fs);
				// The result is hex byte pairs joined by dashes, such as "0A-FF", and is stored as
				// the [FILE] value.
				return BitConverter.ToString (hash);
			}
		}

		public static IEnumerable<ManifestUpdateSnapshotItem> SnapshotManifestReferences (ProjectResourceSet project, string androidManifestPath)
		{
			using var md5 = MD5.Create ();
			// collect android resource references
			foreach (var r in AndroidManifestParser.GetAllResourceReferences (androidManifestPath)) {
				var resolved = project.ResolveReference (r);
				if (resolved == null) {
					yield return new ManifestUpdateSnapshotItem () {
						Reference = r.ToString (),
						Success = false
					};
				} else {
					// A failed lookup yields null hash and value with Success false, which
					// ToLogString writes as [FAILED].
					yield return new ManifestUpdateSnapshotItem () {
						Reference = r.ToString (),
						Md5Sum = resolved.ResolvedFile != null ? HashFile (resolved.ResolvedFile.FullPath, md5) : null,
						XmlValue = resolved.ResolvedXmlItem != null ? resolved.ResolvedXmlItem.Value : null,
						Success = resolved.Success
					};
				}
			}
		}
	}
}
