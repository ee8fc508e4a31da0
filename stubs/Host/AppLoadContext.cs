// A fresh process for each start of the app: the app assembly and the project's libraries it uses
// (RendaVan.Service, RendaVan, LanroNor, Elicit.Communication, PCLCrypto, MvvmHelpers, Newtonsoft.Json ...)
// are loaded anew from the app's folder into a load context of their own, so their static state
// (App.IsInitialized, the view model locator, BravanexService's statics, static fields in app classes)
// starts empty. Shared with the default context: the Android stand-in and what its API exposes
// (MvvmLight, CommonServiceLocator; Phone.Start resets their Messenger and SimpleIoc), the plug-in
// stand-ins (device state: the settings file, OneSignal's id) and the framework. The context is not
// collectible: a collectible one unloads once it is no longer referenced, and a previous run's late
// callbacks would then fail to load their assemblies.
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace Host
{
    internal sealed class AppLoadContext : AssemblyLoadContext
    {
        static readonly string[] Shared = { "AndroidStandIn", "GalaSoft.MvvmLight", "GalaSoft.MvvmLight.Extras", "GalaSoft.MvvmLight.Platform", "CommonServiceLocator", "Plugins" };

        readonly string _folder;

        public AppLoadContext(string appAssemblyPath) : base("app")
        {
            _folder = Path.GetDirectoryName(appAssemblyPath);
            App = LoadFromAssemblyPath(appAssemblyPath);
        }

        public Assembly App { get; }

        protected override Assembly Load(AssemblyName name)
        {
            if (System.Array.IndexOf(Shared, name.Name) >= 0)
                return null;
            var path = Path.Combine(_folder, name.Name + ".dll");
            return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
        }
    }
}
