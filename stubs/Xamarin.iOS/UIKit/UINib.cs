// Stand-in for UIKit.UINib (Xamarin.iOS): an interface file, <name>.xib among the app's resources
// (NSBundle.MainBundle.ResourcePath). Instantiating it makes the views it declares, with their
// frames and subviews, and sets the [Outlet] properties of its connections: those of the file's
// owner on the owner given, the others on the objects themselves. Nothing more of the file is read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UINib : NSObject
	{
		static readonly Dictionary<string, Type> Kinds = new Dictionary<string, Type> {
			{ "view", typeof (UIView) }, { "label", typeof (UILabel) }, { "button", typeof (UIButton) },
			{ "searchBar", typeof (UISearchBar) }, { "tableView", typeof (UITableView) },
			{ "collectionView", typeof (UICollectionView) }, { "collectionViewCell", typeof (UICollectionViewCell) },
			{ "textView", typeof (UITextView) }, { "textField", typeof (UITextField) }, { "switch", typeof (UISwitch) },
			{ "constraint", typeof (NSLayoutConstraint) }
		};

		readonly string path;

		UINib (string path)
		{
			this.path = path;
		}

		static string PathOf (string name)
		{
			return Path.Combine (NSBundle.MainBundle.ResourcePath, name + ".xib");
		}

		internal static bool Exists (string name)
		{
			return File.Exists (PathOf (name));
		}

		/// <summary>
		/// This stub ignores the bundle argument and always reads the uncompiled &lt;name&gt;.xib
		/// from the main bundle's resource path, unlike UIKit, which loads the compiled nib from
		/// the bundle given.
		/// </summary>
		public static UINib FromName (string name, NSBundle bundle)
		{
			return new UINib (PathOf (name));
		}

		/// <summary>The file's top-level objects, made with what they hold.</summary>
		public virtual NSObject[] Instantiate (NSObject ownerOrNil, NSDictionary optionsOrNil)
		{
			// This stub ignores the options dictionary, unlike UIKit, which reads external objects
			// for the file's placeholders from it.
			XElement objects = XDocument.Load (path).Root.Element ("objects");
			var made = new Dictionary<string, NSObject> ();
			var topLevel = objects.Elements ().Where (e => e.Name != "placeholder").Select (e => Make (e, made)).ToArray ();
			foreach (XElement element in objects.Descendants ().Where (e => e.Element ("connections") != null)) {
				NSObject target = element.Name == "placeholder" ? ownerOrNil : made[(string)element.Attribute ("id")];
				foreach (XElement outlet in element.Element ("connections").Elements ("outlet"))
					Connect (target, (string)outlet.Attribute ("property"), made[(string)outlet.Attribute ("destination")]);
			}
			return topLevel;
		}

		static NSObject Make (XElement element, Dictionary<string, NSObject> made)
		{
			string customClass = (string)element.Attribute ("customClass");
			Type type = customClass == null ? Kinds[element.Name.LocalName] : AppDomain.CurrentDomain.GetAssemblies ()
				.SelectMany (a => a.GetTypes ())
				.First (t => t.GetCustomAttribute<RegisterAttribute> (false)?.Name == customClass || t.Name == customClass);
			XElement rect = element.Elements ("rect").FirstOrDefault (r => (string)r.Attribute ("key") == "frame");
			var frame = rect == null ? CGRect.Empty : new CGRect ((double)rect.Attribute ("x"), (double)rect.Attribute ("y"), (double)rect.Attribute ("width"), (double)rect.Attribute ("height"));
			NSObject made1;
			if (typeof (NSLayoutConstraint).IsAssignableFrom (type))
				made1 = new NSLayoutConstraint (null, null);
			else if (typeof (UICollectionView).IsAssignableFrom (type))
				made1 = (NSObject)Activator.CreateInstance (type, frame, new UICollectionViewFlowLayout ());
			else if (type.GetConstructor (new[] { typeof (CGRect) }) != null)
				made1 = (NSObject)Activator.CreateInstance (type, frame);
			else {
				made1 = (NSObject)Activator.CreateInstance (type);
				((UIView)made1).Frame = frame;
			}
			made[(string)element.Attribute ("id")] = made1;
			foreach (XElement child in element.Element ("subviews")?.Elements () ?? Enumerable.Empty<XElement> ())
				((made1 as UICollectionViewCell)?.ContentView ?? (UIView)made1).AddSubview ((UIView)Make (child, made));
			foreach (XElement constraint in element.Element ("constraints")?.Elements () ?? Enumerable.Empty<XElement> ())
				Make (constraint, made);
			return made1;
		}

		/// <summary>
		/// The outlet is the property of that name on the object or a base; "view" is the
		/// controller's View.
		/// </summary>
		static void Connect (NSObject target, string property, NSObject value)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			if (property == "view")
				property = "View";
			for (Type type = target.GetType (); type != null; type = type.BaseType) {
				PropertyInfo info = type.GetProperty (property, flags);
				if (info != null && info.CanWrite) {
					info.SetValue (target, value);
					return;
				}
			}
			throw new InvalidOperationException ("No outlet " + property + " on " + target.GetType ().Name + ".");
		}
	}
}
