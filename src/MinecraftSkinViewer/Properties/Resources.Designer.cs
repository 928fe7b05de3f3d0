namespace MinecraftSkinViewer.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MinecraftSkinViewer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static System.Drawing.Bitmap AnimationPlayIcon {
            get {
                object obj = ResourceManager.GetObject("AnimationPlayIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap AnimationStopIcon {
            get {
                object obj = ResourceManager.GetObject("AnimationStopIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap DarkStone {
            get {
                object obj = ResourceManager.GetObject("DarkStone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap DarkStoneIcon {
            get {
                object obj = ResourceManager.GetObject("DarkStoneIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap DaySkyIcon {
            get {
                object obj = ResourceManager.GetObject("DaySkyIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap DefaultPositionIcon {
            get {
                object obj = ResourceManager.GetObject("DefaultPositionIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Dirt {
            get {
                object obj = ResourceManager.GetObject("Dirt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Icon48 {
            get {
                object obj = ResourceManager.GetObject("Icon48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap LightStone {
            get {
                object obj = ResourceManager.GetObject("LightStone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap LightStoneIcon {
            get {
                object obj = ResourceManager.GetObject("LightStoneIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static byte[] MinecraftFont {
            get {
                object obj = ResourceManager.GetObject("MinecraftFont", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static System.Drawing.Bitmap NightSkyIcon {
            get {
                object obj = ResourceManager.GetObject("NightSkyIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap OutstretchedPositionIcon {
            get {
                object obj = ResourceManager.GetObject("OutstretchedPositionIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap RunningPositionIcon {
            get {
                object obj = ResourceManager.GetObject("RunningPositionIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap SittingPositionIcon {
            get {
                object obj = ResourceManager.GetObject("SittingPositionIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap SunsetIcon {
            get {
                object obj = ResourceManager.GetObject("SunsetIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Transparent {
            get {
                object obj = ResourceManager.GetObject("Transparent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap TransparentIcon {
            get {
                object obj = ResourceManager.GetObject("TransparentIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap WalkingPositionIcon {
            get {
                object obj = ResourceManager.GetObject("WalkingPositionIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ZombiePositionIcon {
            get {
                object obj = ResourceManager.GetObject("ZombiePositionIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
