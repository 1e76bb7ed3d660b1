/*
 * Runs each feature's receiver through Program.Run against the stub web and checks the values the
 * web saved with Update, not only those it was given. The first test covers activate and
 * deactivate on a sub-web and on the root web. The second gives each run only the property it does
 * not use and expects nothing to change.
 */
using Microsoft.SharePoint;
using Xunit;
using static BindSitePackage.Example.Program;

namespace BindSitePackage.Tests
{
    // Each feature run as SharePoint would, through the example's host part
    public class BindSitePackageEventReceiverTests
    {
        [Theory]
        [InlineData("15", "activate", "/sites/team", "/sites/team/_catalogs/masterpage/contoso.master")]
        [InlineData("15", "deactivate", "/sites/team", "/sites/team/_catalogs/masterpage/seattle.master")]
        [InlineData("16", "activate", "/sites/team", "/sites/team/_catalogs/masterpage/contoso.master")]
        [InlineData("16", "deactivate", "/sites/team", "/sites/team/_catalogs/masterpage/seattle.master")]
        // a root web gets no doubled slash
        [InlineData("15", "activate", "/", "/_catalogs/masterpage/contoso.master")]
        [InlineData("15", "deactivate", "/", "/_catalogs/masterpage/seattle.master")]
        [InlineData("16", "activate", "/", "/_catalogs/masterpage/contoso.master")]
        [InlineData("16", "deactivate", "/", "/_catalogs/masterpage/seattle.master")]
        public void SavesTheFeaturesMasterPageOnTheWeb(string feature, string action, string url, string expected)
        {
            // Both properties are passed so that each event finds the one it needs. The expected
            // values show activate using DefaultMaster and deactivate using DefaultPackage, e.g.
            // "/sites/team" + "/_catalogs/masterpage/" + "contoso" + ".master".
            SPWeb web = Run(new[] { feature, action, url, "DefaultMaster=contoso", "DefaultPackage=seattle" });

            Assert.Equal(expected, web.SavedMasterUrl);
            Assert.Equal(expected, web.SavedCustomMasterUrl);
            // SharePoint owns the feature's parent web
            Assert.False(web.IsDisposed);
        }

        [Theory]
        [InlineData("15", "activate", "DefaultPackage=seattle")]
        [InlineData("15", "deactivate", "DefaultMaster=contoso")]
        [InlineData("16", "activate", "DefaultPackage=seattle")]
        [InlineData("16", "deactivate", "DefaultMaster=contoso")]
        public void FeatureLackingItsPropertyLeavesTheWebAsItWas(string feature, string action, string otherProperty)
        {
            SPWeb web = Run(new[] { feature, action, "/sites/team", otherProperty });

            // The value that was set and the value that was saved are both checked, so a receiver
            // that sets MasterUrl without calling Update still fails.
            Assert.Null(web.MasterUrl);
            Assert.Null(web.SavedMasterUrl);
        }
    }
}
