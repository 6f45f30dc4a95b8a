/*
 * Checks ThirdAuthorizationVM. Loading asks the host for industry 1, shown as 酒店, and fills the
 * company name and code from the stored authorization. AuthorizationCommand sends those values,
 * and because the host always refuses, the refusal message is shown.
 */
using Backstage.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Xunit;

namespace Backstage.Tests
{
    /// <summary>PmsApi授权（ThirdAuthorization）：载入本店酒店类的授权，授权键把所显示的公司名、类别与授权码送到服务，服务不认时提示</summary>
    public class PmsApiAuthorizationTests
    {
        [Fact]
        public void Authorize_SendsTheShownAuthorization_AndReportsTheRefusal()
        {
            using (var host = new LocalHost())
            {
                BackstageHost.Stored = new THAuthorizationThird { Companyname = "某某软件", Type = "1", Code = "A1B2" };
                var vm = new ThirdAuthorizationVM();
                Assert.Equal(("某某软件", "A1B2", "酒店"), (vm.Companyname, vm.AuthorizationCode, vm.SelectType.Name));

                vm.AuthorizationCommand.Execute(null);

                // The first entry is the query made on load; the second is the authorization sent,
                // joined with bar characters.
                Assert.Equal(new[] { "1", "某某软件|1|A1B2" }, BackstageHost.AuthorizationAsks);
                Assert.Equal(new[] { "授权码不正确，请联系供应商" }, host.Messages);
            }
        }
    }
}
