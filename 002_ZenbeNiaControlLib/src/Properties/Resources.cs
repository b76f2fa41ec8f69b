/*
 * Gives typed, static access to the images and byte-array resources embedded under the base name
 * "ZenbeNia.ControlLib.Properties.Resources". One ResourceManager is created lazily on first use
 * and shared by every property, and each lookup passes the culture stored in Culture. Resources
 * are fetched by name on every access rather than cached here.
 */
namespace ZenbeNia.ControlLib.Properties
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [DebuggerNonUserCode]
    internal class Resources
    {
        /// <summary>
        /// Null until Culture is set; a null culture makes ResourceManager lookups use the current
        /// UI culture.
        /// </summary>
        private static CultureInfo resourceCulture;
        private static System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static Bitmap Error
        {
            get
            {
                // GetObject returns null for a missing name, so the cast then yields null rather
                // than throwing.
                return (Bitmap) ResourceManager.GetObject("Error", resourceCulture);
            }
        }

        internal static Bitmap Info
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Info", resourceCulture);
            }
        }

        internal static Bitmap OK
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("OK", resourceCulture);
            }
        }

        internal static Bitmap Question
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Question", resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created only on first access, so later calls reuse the same manager.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("ZenbeNia.ControlLib.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static Bitmap Warning
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Warning", resourceCulture);
            }
        }

        internal static byte[] scanempty
        {
            get
            {
                // Returned as raw bytes; the caller decides how to use the content.
                return (byte[]) ResourceManager.GetObject("scanempty", resourceCulture);
            }
        }

        internal static byte[] scanerror
        {
            get
            {
                return (byte[]) ResourceManager.GetObject("scanerror", resourceCulture);
            }
        }

        internal static byte[] scansound
        {
            get
            {
                return (byte[]) ResourceManager.GetObject("scansound", resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // Affects every later lookup made through these properties.
            set
            {
                resourceCulture = value;
            }
        }
    }
}
