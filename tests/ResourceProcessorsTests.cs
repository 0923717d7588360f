/*
 * Tests each job of the library on the stand-in SDK and sample app in stubs/ and on res/ folders
 * built in a temporary directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Xamarin.Android.Tools.ResourceProcessors.Tests
{
	public class ResourceProcessorsTests
	{
		/// <summary>
		/// Resolved relative to the test binary's folder, so it holds only while the build output
		/// keeps that depth below the test project.
		/// </summary>
		static readonly string stubs = Path.Combine (AppContext.BaseDirectory, "../../../../stubs");
		static readonly string sdk = Path.Combine (stubs, "android-sdk");
		/// <summary>
		/// Collects every logWarning call made through warnings.Add; xUnit builds a new instance
		/// for each test, so each test starts with an empty list.
		/// </summary>
		readonly List<string> warnings = new List<string> ();

		static ResourceReference Ref (string category, string identifier)
		{
			return new ResourceReference () { Category = category, Identifier = identifier };
		}

		/// <summary>
		/// Each call makes a fresh temporary folder and creates the parent folders of nested paths
		/// such as values/v.xml before writing; nothing removes the folders afterwards.
		/// </summary>
		static string MakeRes (params (string path, string text) [] files)
		{
			var dir = Directory.CreateTempSubdirectory ().FullName;
			foreach (var f in files) {
				Directory.CreateDirectory (Path.GetDirectoryName (Path.Combine (dir, f.path)));
				File.WriteAllText (Path.Combine (dir, f.path), f.text);
			}
			return dir;
		}

		ProjectResourceSet LoadSample ()
		{
			var project = new ProjectResourceSet (new ProjectResourceSet.ProjectConfiguration (sdk, "android-34", warnings.Add));
			project.Directories.Add (ResourceDirectory.Load (Path.Combine (stubs, "sample-app", "res"), warnings.Add));
			return project;
		}

		[Fact]
		public void LoadsProjectResourceSetFromSdk ()
		{
			var project = LoadSample ();
			Assert.Equal (new [] { "ok", "cancel" }, project.FrameworkResources.GetValuesOf (XmlValueCategory.String).Select (v => v.Name));
			Assert.Equal (AttributeValueType.Reference | AttributeValueType.String, project.ManifestDescriptor.AttributeTypes ["label"]);
			Assert.Empty (warnings);
			// A null SDK path or platform name throws, while a null warning callback is accepted.
			Assert.Throws<ArgumentNullException> (() => new ProjectResourceSet (null, "android-34", null));
			Assert.Throws<ArgumentNullException> (() => new ProjectResourceSet (sdk, null, null));
		}

		[Fact]
		public void DescriptorWarnsOfMissingFileAndUnknownFormat ()
		{
			// The format 'color|bogus' combines Color with None for the unknown word, so the
			// attribute still loads as plain Color and one warning is logged.
			var dir = MakeRes (("platforms/p/data/res/values/attrs_manifest.xml", "<resources><attr name='a' format='color|bogus' /></resources>"));
			var descriptor = AndroidManifestDescriptor.Load (dir, "p", warnings.Add);
			Assert.Equal (AttributeValueType.Color, descriptor.AttributeTypes ["a"]);
			AndroidManifestDescriptor.Load (dir, "none", warnings.Add);
			// The first warning comes from the unknown format and the second from the missing
			// descriptor file for platform "none".
			Assert.Equal (2, warnings.Count);
			Assert.Contains ("bogus", warnings [0]);
		}

		[Fact]
		public void LoadsDirectoryFilesInOrderAndValuesSkippingBadFiles ()
		{
			var dir = MakeRes (("drawable-hdpi/icon.png", "b"), ("drawable/icon.9.png", "a"), ("layout/main.xml", "<x/>"),
				("values/values.xml", "<resources><string name='s'>a &amp; <b>b</b></string><item type='id' name='i' /></resources>"),
				("values/broken.xml", "<resources>"));
			var res = ResourceDirectory.Load (dir, warnings.Add);
			// The unqualified drawable folder sorts before drawable-hdpi, and the broken values
			// file is skipped with one warning while values.xml still loads.
			Assert.Equal (new [] { "drawable/icon.9.png", "drawable-hdpi/icon.png" },
				res.GetResourcesOf (ResourceCategory.Drawable).Select (f => Path.GetRelativePath (dir, f.FullPath)));
			Assert.Equal ("icon", res.GetResourcesOf (ResourceCategory.Drawable).First ().FileNameAsId);
			// The inner XML is kept as written: the entity stays escaped and the child element
			// stays in the value.
			Assert.Equal ("a &amp; <b>b</b>", res.GetValuesOf (XmlValueCategory.String).Single ().Value);
			Assert.Equal ("i", res.GetValuesOf (XmlValueCategory.ItemWithId).Single ().Name);
			Assert.Contains ("broken.xml", Assert.Single (warnings));
			Assert.Empty (ResourceDirectory.Load (Path.Combine (dir, "absent"), null).GetResourcesOf (ResourceCategory.Layout));
		}

		[Fact]
		public void ResolvesAgainstDirectory ()
		{
			var res = ResourceDirectory.Load (MakeRes (("drawable/icon.png", ""),
				("values/v.xml", "<resources><dimen name='d'>4dp</dimen><item type='id' name='i' /></resources>")), null);
			// Lookup goes by category: "dimen" and "id" search value items, "drawable" searches
			// files by FileNameAsId, so the name d under "string" fails and leaves ResolvedXmlItem
			// null.
			Assert.Equal ("4dp", res.ResolveReference (Ref ("dimen", "d")).ResolvedXmlItem.Value);
			Assert.True (res.ResolveReference (Ref ("id", "i")).Success);
			Assert.Equal ("icon", res.ResolveReference (Ref ("drawable", "icon")).ResolvedFile.FileNameAsId);
			var failed = res.ResolveReference (Ref ("string", "d"));
			Assert.False (failed.Success);
			Assert.Null (failed.ResolvedXmlItem);
		}

		[Fact]
		public void ProjectDirectoriesShadowInOrderThenPlatform ()
		{
			var project = LoadSample ();
			// Inserting at index 0 makes this folder win over the sample's app_name, and "ok" is
			// found only among the platform resources.
			project.Directories.Insert (0, ResourceDirectory.Load (MakeRes (("values/s.xml", "<resources><string name='app_name'>First</string></resources>")), null));
			Assert.Equal ("First", project.ResolveReference (Ref ("string", "app_name")).ResolvedXmlItem.Value);
			Assert.Equal ("OK", project.ResolveReference (Ref ("string", "ok")).ResolvedXmlItem.Value);
			Assert.False (project.ResolveReference (Ref ("string", "missing")).Success);
			Assert.EndsWith ("sample-app/res/drawable/icon.xml", project.GetResourceFileFromReference (Ref ("drawable", "icon")));
		}

		[Fact]
		public void HashesFile ()
		{
			var file = Path.GetTempFileName ();
			File.WriteAllText (file, "abc");
			Assert.Equal ("90-01-50-98-3C-D2-4F-B0-D6-96-3F-7D-28-E1-7F-72", ManifestUpdateChangeDetector.HashFile (file, MD5.Create ()));
		}

		[Fact]
		public void SnapshotsManifestReferences ()
		{
			var items = ManifestUpdateChangeDetector.SnapshotManifestReferences (LoadSample (), Path.Combine (stubs, "sample-app", "AndroidManifest.xml"));
			var md5 = BitConverter.ToString (MD5.HashData (File.ReadAllBytes (Path.Combine (stubs, "sample-app/res/drawable/icon.xml"))));
			// One line per manifest reference in document order: [XML] with the inner value,
			// [FILE] with the file's MD5 in BitConverter form, and [FAILED] with nothing after the
			// semicolon. An android: reference resolves against the platform resources.
			Assert.Equal ("[XML]@string/app_name;Sample\n[FILE]@drawable/icon;" + md5 + "\n" +
				"[XML]@style/AppTheme;<item name=\"android:windowNoTitle\">true</item>\n[FAILED]@string/missing;\n" +
				"[XML]@android:style/Theme;<item name=\"colorBackground\">#ffffff</item>\n",
				new ManifestUpdateSnapshot () { Items = items.ToList () }.ToLogString ());
		}

		[Fact]
		public void ParserSkipsValuesThatAreNoReferences ()
		{
			// Only d matches the reference pattern: @null has no slash, ?attr/x has no @, and text
			// has no @; d also shows that package and identifier may contain dots.
			var manifest = Path.Combine (MakeRes (("AndroidManifest.xml", "<m a='@null' b='?attr/x' c='text' d='@pkg.x:xml/y.z' />")), "AndroidManifest.xml");
			var r = Assert.Single (AndroidManifestParser.GetAllResourceReferences (manifest));
			Assert.Equal (("pkg.x", "xml", "y.z"), (r.Package, r.Category, r.Identifier));
		}

		[Fact]
		public void LogRoundTrips ()
		{
			var snapshot = new ManifestUpdateSnapshot ();
			// This value holds a backslash, a semicolon and a newline, so ToLogString has to
			// escape them for the line-based log to read back unchanged.
			snapshot.Items.Add (new ManifestUpdateSnapshotItem () { Reference = "@string/a", Success = true, XmlValue = "x\\n;\ny" });
			snapshot.Items.Add (new ManifestUpdateSnapshotItem () { Reference = "@drawable/b", Success = true, Md5Sum = "0A-FF" });
			snapshot.Items.Add (new ManifestUpdateSnapshotItem () { Reference = "@string/c", Success = false, XmlValue = "lost" });
			var parsed = ManifestUpdateSnapshot.FromLogString (snapshot.ToLogString ()).Items;
			Assert.Equal (new object [] { "@string/a", true, null, "x\\n;\ny" }, new object [] { parsed [0].Reference, parsed [0].Success, parsed [0].Md5Sum, parsed [0].XmlValue });
			Assert.Equal ("0A-FF", parsed [1].Md5Sum);
			// A failed item's XmlValue reads back as null, so a failure keeps only its reference
			// and its failed state.
			Assert.Equal (new object [] { "@string/c", false, null }, new object [] { parsed [2].Reference, parsed [2].Success, parsed [2].XmlValue });
		}
	}
}
