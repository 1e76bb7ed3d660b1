/*
 * Sets the parent site's master page and custom master page to a file in the site's masterpage
 * gallery. On activation it uses the file named by the feature's DefaultMaster property, and on
 * deactivation the file named by DefaultPackage. Both handlers build the URL the same way, and any
 * exception ends them silently.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace BindSitePackage15.Features.BindSitePackage15
{
    [Guid("d14a3fde-9205-4258-a717-883a3a164f25")]
    public class BindSitePackageEventReceiver : SPFeatureReceiver
    {
        private const string Property_DefaultPackage = "DefaultPackage";
        private const string Property_DefaultMaster = "DefaultMaster";

        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {

            try
            {
                // The cast assumes a web-scoped feature; otherwise it throws before anything is
                // set.
                SPWeb web = (SPWeb)properties.Feature.Parent;
                string masterName = properties.Feature.Properties[Property_DefaultMaster].Value;

                string sPath = web.ServerRelativeUrl;
                // end url with '/' if it doesn't already
                if (!sPath.EndsWith("/")) { sPath += "/"; }
                // A ServerRelativeUrl of "/sites/a" with masterName "custom" gives
                // "/sites/a/_catalogs/masterpage/custom.master".
                string sMasterUrl = sPath + "_catalogs/masterpage/" + masterName + ".master";
                web.MasterUrl = sMasterUrl;
                web.CustomMasterUrl = sMasterUrl;

                // Update persists both URL assignments; without it they stay on this SPWeb object
                // only.
                web.Update();
            }
            catch
            { }
        }
        
        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {

            try
            {
                SPWeb web = (SPWeb)properties.Feature.Parent;
                string defaultPackage = properties.Feature.Properties[Property_DefaultPackage].Value;

                string sPath = web.ServerRelativeUrl;
                // end url with '/' if it doesn't already
                if (!sPath.EndsWith("/")) { sPath += "/"; }
                string sMasterUrl = sPath + "_catalogs/masterpage/" + defaultPackage + ".master";
                web.MasterUrl = sMasterUrl;
                web.CustomMasterUrl = sMasterUrl;
                web.Update();
            }
            catch
            { }
        }
    }
}
