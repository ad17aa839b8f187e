// Strongly typed access to the images in Resources.resx (blank placeholders).
namespace TalneRo.InsideModule.Properties {
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TalneRo.InsideModule.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap BackGround_new {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BackGround_new", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Calibration {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Calibration", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Collapse {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Collapse", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Expand {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Expand", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Maintainance {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Maintainance", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Model {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Model", resourceCulture); }
        }

        internal static System.Drawing.Bitmap NULL {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("NULL", resourceCulture); }
        }

        internal static System.Drawing.Bitmap NewCalibration {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("NewCalibration", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OK {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OK", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Profile64 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Profile64", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Save2 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Save2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TalneRoBannerRight {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TalneRoBannerRight", resourceCulture); }
        }

        internal static System.Drawing.Bitmap add1 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("add1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap add16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("add16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap apply {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("apply", resourceCulture); }
        }

        internal static System.Drawing.Bitmap apply16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("apply16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap bgWindow {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bgWindow", resourceCulture); }
        }

        internal static System.Drawing.Bitmap cancel {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cancel", resourceCulture); }
        }

        internal static System.Drawing.Bitmap cert32 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cert32", resourceCulture); }
        }

        internal static System.Drawing.Bitmap del48 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("del48", resourceCulture); }
        }

        internal static System.Drawing.Bitmap delete {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("delete", resourceCulture); }
        }

        internal static System.Drawing.Bitmap delete16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("delete16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap edit {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("edit", resourceCulture); }
        }

        internal static System.Drawing.Bitmap edit16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("edit16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap export {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("export", resourceCulture); }
        }

        internal static System.Drawing.Bitmap folder {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folder", resourceCulture); }
        }

        internal static System.Drawing.Bitmap go2 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("go2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap import16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("import16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap question1 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("question1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap search {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("search", resourceCulture); }
        }

        internal static System.Drawing.Bitmap search24 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("search24", resourceCulture); }
        }

        internal static System.Drawing.Bitmap undo {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("undo", resourceCulture); }
        }

        internal static System.Drawing.Bitmap unit32 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("unit32", resourceCulture); }
        }
    }
}
