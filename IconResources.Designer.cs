[System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class IconResources {

private static System.Resources.ResourceManager resourceManager;

private static System.Globalization.CultureInfo resourceCulture;

internal IconResources() {
}

internal static System.Resources.ResourceManager GetResourceManager() {
    if (object.ReferenceEquals(IconResources.resourceManager, null)) {
        System.Resources.ResourceManager manager = new System.Resources.ResourceManager(StringTable.cc(-640105550), typeof(IconResources).Assembly);
        IconResources.resourceManager = manager;
    }
    return IconResources.resourceManager;
}

internal static System.Globalization.CultureInfo GetCulture() {
    return IconResources.resourceCulture;
}

internal static void SetCulture(System.Globalization.CultureInfo culture) {
    IconResources.resourceCulture = culture;
}

internal static System.Drawing.Bitmap GetBorderActiveIcon() {
    object obj = IconResources.GetResourceManager().GetObject(StringTable.cc(-640105563), IconResources.resourceCulture);
    return ((System.Drawing.Bitmap)(obj));
}

internal static System.Drawing.Bitmap GetBorderInactiveIcon() {
    object obj = IconResources.GetResourceManager().GetObject(StringTable.cc(-640105578), IconResources.resourceCulture);
    return ((System.Drawing.Bitmap)(obj));
}

internal static System.Drawing.Bitmap GetMapAppActiveIcon() {
    object obj = IconResources.GetResourceManager().GetObject(StringTable.cc(-640106085), IconResources.resourceCulture);
    return ((System.Drawing.Bitmap)(obj));
}

internal static System.Drawing.Bitmap GetMapAppInactiveIcon() {
    object obj = IconResources.GetResourceManager().GetObject(StringTable.cc(-640105598), IconResources.resourceCulture);
    return ((System.Drawing.Bitmap)(obj));
}

internal static System.Drawing.Bitmap GetMapJobActiveIcon() {
    object obj = IconResources.GetResourceManager().GetObject(StringTable.cc(-640105473), IconResources.resourceCulture);
    return ((System.Drawing.Bitmap)(obj));
}

internal static System.Drawing.Bitmap GetMapJobInactiveIcon() {
    object obj = IconResources.GetResourceManager().GetObject(StringTable.cc(-640105495), IconResources.resourceCulture);
    return ((System.Drawing.Bitmap)(obj));
}

internal static System.Drawing.Bitmap GetPatronActiveIcon() {
    object obj = IconResources.GetResourceManager().GetObject(StringTable.cc(-640106177), IconResources.resourceCulture);
    return ((System.Drawing.Bitmap)(obj));
}

internal static System.Drawing.Bitmap GetPatronInactiveIcon() {
    object obj = IconResources.GetResourceManager().GetObject(StringTable.cc(-640105530), IconResources.resourceCulture);
    return ((System.Drawing.Bitmap)(obj));
}
}
