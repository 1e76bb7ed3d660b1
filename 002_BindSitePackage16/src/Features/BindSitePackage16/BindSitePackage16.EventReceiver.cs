using System;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;

namespace BindSitePackage16.Features.BindSitePackage16
{
    /// <summary>
    /// This class handles events raised during feature activation and deactivation.
    /// </summary>
    /// <remarks>
    /// The GUID attached to this class can be used during packaging and should not be modified.
    /// </remarks>

    [Guid("d14a3fde-9205-4258-a717-883a3a164f25")]
    public class BindSitePackageEventReceiver : SPFeatureReceiver
    {
        private const string Property_DefaultPackage = "DefaultPackage";
        private const string Property_DefaultMaster = "DefaultMaster";

        /// <summary>
        /// The cast assumes a web-scoped feature. Any exception, including a failed cast, ends the
        /// method before Update, so the web keeps its previous master pages.
        /// </summary>
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            try
            {
                SPWeb site = (SPWeb)properties.Feature.Parent;
                string packageMasterName;
                string relativeUrl;
                string masterPageUrl;

                // Get master page from feature property bag
                packageMasterName = properties.Feature.Properties[Property_DefaultMaster].Value;

                // Refer master page from site collection gallery
                relativeUrl = site.ServerRelativeUrl;
                // Only a root URL such as "/" already ends in a slash. For example, "/sites/a"
                // becomes "/sites/a/_catalogs/masterpage/X.master".
                if (!relativeUrl.EndsWith("/"))
                {
                    relativeUrl += "/";
                }
                masterPageUrl = relativeUrl + "_catalogs/masterpage/" + packageMasterName + ".master";
                // Both properties get the same master, so system and site pages share it.
                site.MasterUrl = masterPageUrl;
                site.CustomMasterUrl = masterPageUrl;

                // Without Update the new master URLs are not persisted.
                site.Update();
            }
            catch
            {

            }
        }


        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            try
            {
                string oldMasterName;
                string relativeUrl;
                SPWeb site = (SPWeb)properties.Feature.Parent;
                // Get master page from feature property bag
                // Note: this package's feature is deactivating so we must get master information from the default package since
                //       that is the package to which we'll set it back
                oldMasterName = properties.Feature.Properties[Property_DefaultPackage].Value;
                relativeUrl = site.ServerRelativeUrl;
                if (!relativeUrl.EndsWith("/"))
                {
                    relativeUrl += "/";
                }

                // This uses the same URL form as activation, but built from the DefaultPackage
                // value.
                string masterPageUrl = relativeUrl + "_catalogs/masterpage/" + oldMasterName + ".master";
                site.MasterUrl = masterPageUrl;
                site.CustomMasterUrl = masterPageUrl;

                site.Update();
            }
            catch
            {
            }
        }
    }
}
