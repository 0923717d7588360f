/*
 * Writes snapshot items as a line-based text log and parses that log back, so a stored snapshot
 * can be compared with a fresh one. Each line holds a bracketed tag, the reference, a semicolon,
 * then a value: an MD5 hash for files, escaped text for values, or nothing for failures.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;

namespace Xamarin.Android.Tools.ResourceProcessors
{
	/// <summary>
	/// Used to detect whether AndroidManifest.xml would even *change* (including affecting resource vars)
	/// No more and no less.
	/// </summary>
	public class ManifestUpdateSnapshot
	{
		public static ManifestUpdateSnapshot FromLogString (string logString)
		{
			var ret = new ManifestUpdateSnapshot ();
			foreach (var line in logString.Split ('\n')) {
				var trimmed = line.TrimStart ().TrimEnd ('\r');
				if (trimmed.Length == 0)
					continue;
				// For "[FILE]a;b" the hint is "[FILE]", res is "a" and val is "b". Only the first
				// ';' splits, so the value may itself contain ';'.
				string hint = trimmed.Substring (0, trimmed.IndexOf (']') + 1);
				trimmed = trimmed.Substring (hint.Length);
				var res = trimmed.Substring (0, trimmed.IndexOf (';'));
				var val = trimmed.Substring (res.Length + 1);
				var item = new ManifestUpdateSnapshotItem () { Reference = res, Success = true };
				// An unknown tag leaves Success true with no value.
				switch (hint) {
				case "[FAILED]":
					item.Success = false;
					break;
				case "[FILE]":
					item.Md5Sum = val;
					break;
				case "[XML]":
					// Undoes the escaping in ToLogString: a backslash followed by n becomes a
					// newline, and a backslash followed by any other character becomes that
					// character.
					item.XmlValue = Regex.Replace (val, @"\\(.)", m => m.Groups [1].Value == "n" ? "\n" : m.Groups [1].Value);
					break;
				}
				ret.Items.Add (item);
			}
			return ret;
		}

		public ManifestUpdateSnapshot ()
		{
			Items = new List<ManifestUpdateSnapshotItem> ();
		}

		public IList<ManifestUpdateSnapshotItem> Items { get; set; }

		public string ToLogString ()
		{
			var sw = new StringWriter ();
			foreach (var item in Items ?? new List<ManifestUpdateSnapshotItem> ()) {
				if (item == null)
					continue;
				// A failure is written without its value. An item with neither hash nor value is
				// written as [XML] with empty text, so it parses back as an empty string rather
				// than null.
				if (!item.Success)
					sw.WriteLine ("[FAILED]{0};", item.Reference);
				else if (item.Md5Sum != null)
					sw.WriteLine ("[FILE]{0};{1}", item.Reference, item.Md5Sum);
				else
					sw.WriteLine ("[XML]{0};{1}", item.Reference, item.XmlValue != null ? item.XmlValue.Replace ("\\", "\\\\").Replace ("\n", "\\n") : String.Empty);
			}
			return sw.ToString ();
		}
	}
}
