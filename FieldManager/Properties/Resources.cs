// The strongly typed access to the window's images (Resources.resx beside this file; the images are blank placeholders).
namespace FieldManager.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Holds the shared ResourceManager. It stays null until the ResourceManager getter first
        /// runs, and every image property reaches it only through that getter.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// The culture passed to every GetObject call below. While it is null, the ResourceManager
        /// looks resources up using the current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor does nothing. Every other member is static, so no instance is needed to
        /// read an image.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built only while the field is still null, so later reads reuse
                // the one stored instance instead of creating a new one each time.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the name of the resources embedded in this
                    // assembly. If none are found under it, the first GetObject call throws
                    // MissingManifestResourceException rather than returning null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FieldManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns whatever was last set, which is null unless a caller assigned a culture.
                return resourceCulture;
            }
            set {
                // Assigning here changes the culture used by every later image read across the
                // program, because the field is static. Assigning null returns lookups to the
                // thread's UI culture.
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap Open {
            get {
                // GetObject is called on every read with the key "Open". If the key is absent it
                // returns null, and the cast below then passes the null through rather than
                // throwing.
                object obj = ResourceManager.GetObject("Open", resourceCulture);
                // The cast throws InvalidCastException if the stored object under this key is not
                // a Bitmap.
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Folder {
            get {
                // Keys are matched case-sensitively by default, so "Folder" must be spelled
                // exactly as in the resource file.
                object obj = ResourceManager.GetObject("Folder", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Field {
            get {
                // Same lookup pattern as Open. Only the key "Field" differs, and a null result
                // means the entry is missing.
                object obj = ResourceManager.GetObject("Field", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Rename {
            get {
                object obj = ResourceManager.GetObject("Rename", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DeleteField {
            get {
                // The key "DeleteField" has no "_32" counterpart among these properties, unlike
                // most other keys here.
                object obj = ResourceManager.GetObject("DeleteField", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Cut {
            get {
                object obj = ResourceManager.GetObject("Cut", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Copy {
            get {
                // The key "Copy" is distinct from "Copy_32"; each suffix variant is a separate
                // resource entry looked up on its own.
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Paste {
            get {
                object obj = ResourceManager.GetObject("Paste", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Properties {
            get {
                // The key "Properties" refers to an image entry, not to this namespace; it is
                // resolved through the same manager and culture.
                object obj = ResourceManager.GetObject("Properties", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Search {
            get {
                // The key "Search" is distinct from "Search_32", which is looked up separately
                // below.
                object obj = ResourceManager.GetObject("Search", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Up_16 {
            get {
                // "Up_16" and "Up_32" are separate entries, and neither key has an unsuffixed "Up"
                // version among these properties.
                object obj = ResourceManager.GetObject("Up_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Open_32 {
            get {
                // This and the following "_32" properties repeat the earlier key names with a
                // suffix. Each is fetched independently, so a missing entry affects only its own
                // property.
                object obj = ResourceManager.GetObject("Open_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Folder_32 {
            get {
                object obj = ResourceManager.GetObject("Folder_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Field_32 {
            get {
                object obj = ResourceManager.GetObject("Field_32", resourceCulture);
                // The key "Field_32" is read through the same shared culture field, so changing
                // Culture affects it exactly as it affects "Field".
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Rename_32 {
            get {
                object obj = ResourceManager.GetObject("Rename_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Cut_32 {
            get {
                object obj = ResourceManager.GetObject("Cut_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Copy_32 {
            get {
                object obj = ResourceManager.GetObject("Copy_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Paste_32 {
            get {
                object obj = ResourceManager.GetObject("Paste_32", resourceCulture);
                // The key "Paste_32" must exist in the resource file. Otherwise this getter
                // returns null, and callers that assign the result to a control will set no image.
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Search_32 {
            get {
                object obj = ResourceManager.GetObject("Search_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Up_32 {
            get {
                object obj = ResourceManager.GetObject("Up_32", resourceCulture);
                // The key "Up_32" follows the same rules as all the other keys: the lookup is
                // case-sensitive, returns null when the entry is missing, and the cast throws if
                // the entry is not a Bitmap.
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
