namespace PowerReuseForOffice2007.Properties {
    /// <summary>
    ///   Een sterk getypte resourceklasse, bedoeld voor het opzoeken van gelokaliseerde tekenreeksen, enz.
    /// </summary>
    // Deze klasse is automatisch gegenereerd door een klasse, zoals ResGen of Visual Studio.
    // Als u een lid wilt toevoegen of verwijderen, bewerkt u het .ResX-bestand en voert u ResGen opnieuw uit met de
    // opdrachtregeloptie /str, of opnieuw bouwt u uw VS-project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourneert de in de cache opgeslagen ResourceManager-exemplaar, dat door deze klasse wordt gebruikt.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PowerReuseForOffice2007.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overschrijft de CurrentUICulture-eigenschap van de huidige thread voor alle
        ///   resourceopzoekingen die deze sterk getypte resourceklasse gebruiken.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _2560x1600px {
            get {
                object obj = ResourceManager.GetObject("2560x1600px", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AlertHot {
            get {
                object obj = ResourceManager.GetObject("AlertHot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CloseProject {
            get {
                object obj = ResourceManager.GetObject("CloseProject", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ContentLibrary {
            get {
                object obj = ResourceManager.GetObject("ContentLibrary", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Copy {
            get {
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Copy_32 {
            get {
                object obj = ResourceManager.GetObject("Copy-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Cut {
            get {
                object obj = ResourceManager.GetObject("Cut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Cut_32 {
            get {
                object obj = ResourceManager.GetObject("Cut-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CutField {
            get {
                object obj = ResourceManager.GetObject("CutField", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CutItem {
            get {
                object obj = ResourceManager.GetObject("CutItem", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DataBackup {
            get {
                object obj = ResourceManager.GetObject("DataBackup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DataRestore {
            get {
                object obj = ResourceManager.GetObject("DataRestore", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DeleteField {
            get {
                object obj = ResourceManager.GetObject("DeleteField", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DeleteFile {
            get {
                object obj = ResourceManager.GetObject("DeleteFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DeleteItem {
            get {
                object obj = ResourceManager.GetObject("DeleteItem", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Export {
            get {
                object obj = ResourceManager.GetObject("Export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Field {
            get {
                object obj = ResourceManager.GetObject("Field", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Field_32 {
            get {
                object obj = ResourceManager.GetObject("Field-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FieldManager {
            get {
                object obj = ResourceManager.GetObject("FieldManager", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Folder {
            get {
                object obj = ResourceManager.GetObject("Folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Folder_32 {
            get {
                object obj = ResourceManager.GetObject("Folder-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Folder_CUT {
            get {
                object obj = ResourceManager.GetObject("Folder-CUT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Help {
            get {
                object obj = ResourceManager.GetObject("Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Import {
            get {
                object obj = ResourceManager.GetObject("Import", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Insert2Doc {
            get {
                object obj = ResourceManager.GetObject("Insert2Doc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Insert2Doc_32 {
            get {
                object obj = ResourceManager.GetObject("Insert2Doc-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Insert2Folder {
            get {
                object obj = ResourceManager.GetObject("Insert2Folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Insert2Folder_32 {
            get {
                object obj = ResourceManager.GetObject("Insert2Folder-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Item {
            get {
                object obj = ResourceManager.GetObject("Item", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Item_32 {
            get {
                object obj = ResourceManager.GetObject("Item-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NewFile {
            get {
                object obj = ResourceManager.GetObject("NewFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NewFile_32 {
            get {
                object obj = ResourceManager.GetObject("NewFile-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OpenFile {
            get {
                object obj = ResourceManager.GetObject("OpenFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OpenProject {
            get {
                object obj = ResourceManager.GetObject("OpenProject", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Paste {
            get {
                object obj = ResourceManager.GetObject("Paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Paste_32 {
            get {
                object obj = ResourceManager.GetObject("Paste-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Project {
            get {
                object obj = ResourceManager.GetObject("Project", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Project_32 {
            get {
                object obj = ResourceManager.GetObject("Project-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap project_exploer_1_08_1 {
            get {
                object obj = ResourceManager.GetObject("project exploer-1.08-1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Properties {
            get {
                object obj = ResourceManager.GetObject("Properties", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RenameDocument {
            get {
                object obj = ResourceManager.GetObject("RenameDocument", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RenameItem {
            get {
                object obj = ResourceManager.GetObject("RenameItem", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Saveproject {
            get {
                object obj = ResourceManager.GetObject("Saveproject", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Saveproject_32 {
            get {
                object obj = ResourceManager.GetObject("Saveproject-32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Zoek een plaatselijk aangepaste resource van het type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Update {
            get {
                object obj = ResourceManager.GetObject("Update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
