/*
 * Checks that the member-type selection view model, given a hotel code, lists only that hotel's
 * types. Types for H001 and H002 are seeded before the view model is built, because it queries
 * when constructed. A single T2 result shows that the hotel code reached the host's filter.
 */
using ALMERO.SvcModel.Member;
using MELREVIO.CommonWindows.ViewModel;
using Xunit;

namespace CommonWindows.Tests
{
    /// <summary>021 会员类型选择（SelectMemberTypeViewVM）：打开即按条件查会员类型</summary>
    public class SelectMemberTypeTests
    {
        [Fact]
        public void HotelCodeGiven_ListsOnlyThatHotelsTypes()
        {
            using (new LocalHost())
            {
                MemberHost.MemberTypes.Add(new MemberTypeModel { TypeCode = "T1", TypeName = "金卡", HotelCode = "H001" });
                MemberHost.MemberTypes.Add(new MemberTypeModel { TypeCode = "T2", TypeName = "银卡", HotelCode = "H002" });

                var vm = new SelectMemberTypeViewVM(null, "H002");

                Assert.Equal("T2", Assert.Single(vm.MemberTypeList).TypeCode);
            }
        }
    }
}
