namespace EldeTix.MelvaLio.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static Bitmap Add
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Add", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap BossHelper
        {
            get
            {
                object obj2 = ResourceManager.GetObject("BossHelper", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap btn33
        {
            get
            {
                object obj2 = ResourceManager.GetObject("btn33", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap delete
        {
            get
            {
                object obj2 = ResourceManager.GetObject("delete", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap Exit2
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Exit2", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap LocalAddr
        {
            get
            {
                object obj2 = ResourceManager.GetObject("LocalAddr", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap Modify
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Modify", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap NetAddr
        {
            get
            {
                object obj2 = ResourceManager.GetObject("NetAddr", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            set
            {
                resourceCulture = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    ResourceManager manager = new ResourceManager("EldeTix.MelvaLio.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static Bitmap UserKey
        {
            get
            {
                object obj2 = ResourceManager.GetObject("UserKey", resourceCulture);
                return (Bitmap)obj2;
            }
        }
    }
}
