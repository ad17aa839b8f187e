// Strongly typed access to the images in Resources.resx (blank placeholders).
namespace TalneRo.Properties {
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TalneRo.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap About {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("About", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Asset {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Asset", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BackGround_new {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BackGround_new", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Calibration {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Calibration", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Customer {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Customer", resourceCulture); }
        }

        internal static System.Drawing.Bitmap File_Server__Connected_ {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("File_Server__Connected_", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Help {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Help", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Profile {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Profile", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Reference {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Reference", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Updater {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Updater", resourceCulture); }
        }

        internal static System.Drawing.Bitmap adim {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("adim", resourceCulture); }
        }

        internal static System.Drawing.Bitmap applications {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("applications", resourceCulture); }
        }

        internal static System.Drawing.Bitmap calculator {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("calculator", resourceCulture); }
        }

        internal static System.Drawing.Bitmap cancel {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cancel", resourceCulture); }
        }

        internal static System.Drawing.Bitmap cert48 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cert48", resourceCulture); }
        }

        internal static System.Drawing.Bitmap clock {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("clock", resourceCulture); }
        }

        internal static System.Drawing.Bitmap configure {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("configure", resourceCulture); }
        }

        internal static System.Drawing.Bitmap folder {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folder", resourceCulture); }
        }

        internal static System.Drawing.Bitmap home {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("home", resourceCulture); }
        }

        internal static System.Drawing.Bitmap lang {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("lang", resourceCulture); }
        }

        internal static System.Drawing.Bitmap location {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("location", resourceCulture); }
        }

        internal static System.Drawing.Bitmap unit32 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("unit32", resourceCulture); }
        }

        internal static System.Drawing.Bitmap users {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("users", resourceCulture); }
        }
    }
}
