/*
 * Loads resources embedded in an assembly, by default the calling one, as streams, bitmaps or
 * icons. It also reads icons by name from the SecuredWallet.Properties.Resources table. Manifest
 * names are the assembly's simple name plus the file name. Each loader disposes its stream and
 * returns null when the resource isn't found.
 */
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace SecuredWallet
{
    public class ResourceHelper
    {

        public static Stream GetResourceStream(string sFile)
        {
            // Taken here so the lookup uses the caller's assembly rather than this one.
            Assembly assembly = Assembly.GetCallingAssembly();
            return GetResourceStream(assembly, sFile); 
        }

        public static Stream GetResourceStream(Assembly assembly ,string sFile)
        {
            // The simple name is the part of FullName before the first comma, with spaces turned
            // into dots. For "SecuredWallet, Version=..." and "Add.bmp" the lookup name is
            // "SecuredWallet.Add.bmp". GetManifestResourceStream returns null when nothing has
            // that name.
            string asmname = assembly.FullName.Substring(0, assembly.FullName.IndexOf(",")).Replace(' ', '.');
            string fullname = string.Format("{0}.{1}", asmname, sFile);
            return assembly.GetManifestResourceStream(fullname);
        }


        public static Bitmap LoadEmbeddedBitmap(string sFile)
        {
            // GetCallingAssembly is called here directly, not through the one-argument overload,
            // so it names the caller of LoadEmbeddedBitmap.
            Stream s = GetResourceStream(Assembly.GetCallingAssembly(), sFile);
            try
            {
                if (s != null)
                {
                    // GDI+ reads a bitmap's stream for as long as the bitmap lives: hand back a copy
                    using (Bitmap b = new Bitmap(s))
                        return new Bitmap(b);
                }
            }
            finally
            {
                if (s != null)
                    s.Dispose();
            }

            return null;
        }

        public static Icon LoadEmbeddedIcon(string sFile)
        {
            Stream s = GetResourceStream(Assembly.GetCallingAssembly(), sFile);
            try
            {
                // Returns null when the resource is missing; the finally block disposes the stream
                // either way.
                if (s != null)
                {
                    return new Icon(s);
                }
            }
            finally
            {
                if (s != null)
                    s.Dispose();
            }
            return null;
        }

        public static Icon LoadEmbeddedIcon(string sFile, Size size)
        {
            // The size argument plays no part; the icon is looked up by name in the Properties
            // resources, not among the manifest streams.
            return ResourceHelper.Resources.LoadResIcon(sFile);
        }

        private class Resources
        {
            private static System.Resources.ResourceManager resourceMan;
            private static System.Globalization.CultureInfo resourceCulture;
            internal Resources()
            {
            }

            /// <summary>
            /// Created on first use and reused for every later lookup.
            /// </summary>
            private static System.Resources.ResourceManager ResourceManager
            {
                get
                {
                    if (object.ReferenceEquals(resourceMan, null))
                    {
                        System.Resources.ResourceManager temp =
                            new System.Resources.ResourceManager("SecuredWallet.Properties.Resources",
                            typeof(ResourceHelper.Resources).Assembly);
                        resourceMan = temp;
                    }
                    return resourceMan;
                }
            }

            private static System.Globalization.CultureInfo Culture
            {
                get
                {
                    return resourceCulture;
                }
                set
                {
                    resourceCulture = value;
                }
            }

            public static System.Drawing.Icon LoadResIcon(string sFile)
            {
                // resourceCulture stays null unless Culture is set, so lookups use the current UI
                // culture. A missing name returns null, and an object that isn't an icon makes the
                // cast throw.
                object obj = ResourceManager.GetObject(sFile, resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
