/*
 * Checks that the third-party settings view model, built while a local host serves the settings,
 * asks for the park settings under the current user's hotel code. It also checks that the park
 * section is filled from the park record and not from the financial one.
 */
using System.Collections.Generic;
using Backstage.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using Model;
using Xunit;

namespace Backstage.Tests
{
    /// <summary>第三方对接设置页（ThirdConfigViewModel）载入时，停车场一节按本店查询，并取停车场自己的配置</summary>
    public class ThirdConfigTests
    {
        [Fact]
        public void Load_ParkSectionAsksForTheHotelAndShowsTheParkConfig()
        {
            Common.User.SetUser(new HUser { HotelCode = "H001", HHotels = new List<THHotel>() });
            using (new LocalHost())
            {
                BackstageHost.Financial = new FinancialSeting { TypeName = "金财", IsOpen = false, Address = "http://127.0.0.1/fin", Parameter1 = "fdb" };
                BackstageHost.Park = new ParkSeting { TypeName = "信源天下", IsOpen = true, Address = "http://127.0.0.1/park", Parameter1 = "pdb", Parameter4 = "pw" };

                var vm = new ThirdConfigViewModel();

                Assert.Equal("H001", BackstageHost.ParkAskedFor);
                // TypeName shows as SelectParkType, IsOpen as isReboot, Parameter1 as DataBase and
                // Parameter4 as Password; the two records differ in every asserted field, so the
                // wrong source would fail.
                Assert.Equal("信源天下", vm.ParkSeting.SelectParkType);
                Assert.True(vm.ParkSeting.isReboot);
                Assert.Equal("http://127.0.0.1/park", vm.ParkSeting.Address);
                Assert.Equal("pdb", vm.ParkSeting.DataBase);
                Assert.Equal("pw", vm.ParkSeting.Password);
                Assert.Equal("http://127.0.0.1/fin", vm.FinancialSeting.Address);
            }
        }
    }
}
