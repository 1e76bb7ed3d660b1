// Does SharePoint's part for either feature: makes the web and the feature, then activates or deactivates it.
using System;
using Microsoft.SharePoint;

namespace BindSitePackage.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exit code 2 means bad usage: args[0] picks the receiver, args[1] the event and
            // args[2] the web, and any Key=Value arguments after that are optional.
            if (args.Length < 3 || (args[0] != "15" && args[0] != "16") || (args[1] != "activate" && args[1] != "deactivate"))
            {
                Console.Error.WriteLine("usage: example 15|16 activate|deactivate <server-relative url> [Key=Value ...]");
                return 2;
            }
            SPWeb web = Run(args);
            // The stub sets SavedMasterUrl only in Update, so null here means Update was never
            // called or MasterUrl was still null when it was.
            if (web.SavedMasterUrl == null)
            {
                Console.WriteLine("The web was not saved: it is as it was.");
                return 0;
            }
            Console.WriteLine("MasterUrl: " + web.SavedMasterUrl);
            Console.WriteLine("CustomMasterUrl: " + web.SavedCustomMasterUrl);
            return 0;
        }

        // the web at args[2], a feature on it holding the Key=Value properties, and that feature's receiver called
        public static SPWeb Run(string[] args)
        {
            SPWeb web = new SPWeb(args[2]);
            SPFeature feature = new SPFeature(web);
            for (int i = 3; i < args.Length; i++)
            {
                // The limit of 2 keeps any further '=' in the value, so "A=b=c" gives name "A" and
                // value "b=c". An argument with no '=' yields one element, so pair[1] throws
                // IndexOutOfRangeException. With the stub collection, a repeated key keeps its
                // last value.
                string[] pair = args[i].Split(new[] { '=' }, 2);
                feature.Properties.Add(new SPFeatureProperty(pair[0], pair[1]));
            }
            // The cast on the first branch gives both branches of the conditional the common type
            // SPFeatureReceiver.
            SPFeatureReceiver receiver = args[0] == "15"
                ? (SPFeatureReceiver)new BindSitePackage15.Features.BindSitePackage15.BindSitePackageEventReceiver()
                : new BindSitePackage16.Features.BindSitePackage16.BindSitePackageEventReceiver();
            // Only Feature is set, so the receiver can reach the web only through feature.Parent.
            SPFeatureReceiverProperties properties = new SPFeatureReceiverProperties { Feature = feature };
            if (args[1] == "activate")
            {
                receiver.FeatureActivated(properties);
            }
            else
            {
                receiver.FeatureDeactivating(properties);
            }
            // The web is returned undisposed so the caller can read what was saved.
            return web;
        }
    }
}
