/*
 * Loads the skin bitmaps by name from the embedded "ZenbeNia.Skins.Resource" resources of this
 * assembly. One ResourceManager is built on first use and shared by every property, and each
 * property casts what it returns to Bitmap.
 */
namespace ZenbeNia.Skins
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Typed access to the skin images in Resource.resx.
    /// </summary>
    internal class Resource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ZenbeNia.Skins.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap topBlack
        {
            // A name that is not in the resources gives null from GetObject rather than an
            // exception, and the cast passes that null on.
            get { return (Bitmap)ResourceManager.GetObject("topBlack"); }
        }

        internal static Bitmap top
        {
            get { return (Bitmap)ResourceManager.GetObject("top"); }
        }

        internal static Bitmap Springtop
        {
            get { return (Bitmap)ResourceManager.GetObject("Springtop"); }
        }

        internal static Bitmap SpringBottom
        {
            get { return (Bitmap)ResourceManager.GetObject("SpringBottom"); }
        }
    }
}
