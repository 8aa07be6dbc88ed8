using System.Drawing;

namespace SelvaVex.Branding
{
    /// <summary>
    /// Images and icons of the Norretra brand. Blank placeholders, read from the embedded
    /// resources; each access gives a new object.
    /// </summary>
    public static class NorretraGraphics
    {
        public static Icon Icon
        {
            get { return BrandingResources.GetIcon("Blank.ico"); }
        }

        public static class SelvaVex
        {
            public static class Director
            {
                public static Icon Icon
                {
                    get { return BrandingResources.GetIcon("Blank.ico"); }
                }

                public static Image Splash
                {
                    get { return BrandingResources.GetImage("Splash.png"); }
                }

                public static Image Spinner
                {
                    get { return BrandingResources.GetImage("Spinner.png"); }
                }
            }
        }
    }

    /// <summary>
    /// Icons of the Hopp brand, the older name of the same graphics.
    /// </summary>
    public static class HoppGraphics
    {
        public static class SelvaVex
        {
            public static class Director
            {
                public static Icon Icon
                {
                    get { return BrandingResources.GetIcon("Blank.ico"); }
                }
            }
        }
    }

    internal static class BrandingResources
    {
        internal static Icon GetIcon(string name)
        {
            using (var stream = typeof(BrandingResources).Assembly.GetManifestResourceStream("SelvaVex.Branding.Resources." + name))
            {
                return new Icon(stream);
            }
        }

        internal static Image GetImage(string name)
        {
            using (var stream = typeof(BrandingResources).Assembly.GetManifestResourceStream("SelvaVex.Branding.Resources." + name))
            using (var image = Image.FromStream(stream))
            {
                // A copy, because an image read from a stream needs the stream while it lives.
                return new Bitmap(image);
            }
        }
    }
}
