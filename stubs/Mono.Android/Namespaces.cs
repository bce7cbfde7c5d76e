// Stand-in for the Android SDK (Mono.Android) and components: namespaces the app only imports, each with one placeholder.
namespace Android.Support.V4.View { internal static class Placeholder { } }
namespace Android.Support.V7.Widget { internal static class Placeholder { } }
namespace Android.Preferences { internal static class Placeholder { } }
namespace Android.Locations { internal static class Placeholder { } }
namespace Android.Gms.Location { internal static class Placeholder { } }
namespace Android.Gms.Analytics { internal static class Placeholder { } }
namespace Android.Gms.Common { internal static class Placeholder { } }
namespace Android.Text.Style { internal static class Placeholder { } }
namespace Android.Text.Method { internal static class Placeholder { } }
namespace Org.Apache.Http { internal static class Placeholder { } }
namespace HockeyApp { internal static class Placeholder { } }
