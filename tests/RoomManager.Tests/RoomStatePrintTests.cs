using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using Model;
using RoomManager.ViewModel;
using Xunit;

namespace RoomManager.Tests
{
    /// <summary>
    /// 房态打印：房态码换中文名（六种房态，未知码为空），楼栋码按楼栋表换名（同码取最后一项，无此码为空）
    /// </summary>
    public class RoomStatePrintTests
    {
        // 构造函数即调服务取数，这里不经构造取对象，只填楼栋表
        private static RoomStatePrintViewModel NewVm(params BuildingCategory[] buildings)
        {
            var vm = (RoomStatePrintViewModel)FormatterServices.GetUninitializedObject(typeof(RoomStatePrintViewModel));
            typeof(RoomStatePrintViewModel).GetField("obc", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(vm, new ObservableCollection<BuildingCategory>(buildings));
            return vm;
        }

        private static string Call(RoomStatePrintViewModel vm, string method, string code) =>
            (string)typeof(RoomStatePrintViewModel).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vm, new object[] { code });

        [Theory]
        [InlineData("VC", "空净")]
        [InlineData("VD", "空脏")]
        [InlineData("OC", "住净")]
        [InlineData("OD", "住脏")]
        [InlineData("OO", "维修")]
        [InlineData("OS", "锁房")]
        [InlineData("XX", "")]
        public void StateCode2Name_MapsEachRoomState(string code, string name)
        {
            Assert.Equal(name, Call(NewVm(), "StateCode2Name", code));
        }

        [Fact]
        public void Building2Name_TakesLastEntryWithTheCode()
        {
            var vm = NewVm(new BuildingCategory { Code = "B1", Title = "主楼" },
                           new BuildingCategory { Code = "B2", Title = "副楼" },
                           new BuildingCategory { Code = "B1", Title = "主楼新" });
            Assert.Equal("主楼新", Call(vm, "Building2Name", "B1"));
            Assert.Equal("副楼", Call(vm, "Floor2Name", "B2"));
            Assert.Equal("", Call(vm, "Building2Name", "B9"));
        }
    }
}
