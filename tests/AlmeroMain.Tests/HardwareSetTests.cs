/*
 * Checks that the hardware settings view model saves its reader brand, port, door lock and
 * breakfast voucher choices to PrintSetConfig.properties, and that a newly built view model reads
 * them back. The constructor makes a new temporary folder the current directory and puts an empty
 * properties file in it, so saves from one test cannot reach another. Dispose restores the old
 * directory and deletes the folder. A test can see what was stored only by building a second
 * HardwareSetVM after the save.
 */
using System;
using System.IO;
using ALMERO.Client.Main.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using Xunit;

namespace AlmeroMain.Tests
{
    /// <summary>028 硬件设置：读卡器、端口、门锁与早餐券设置在 PrintSetConfig.properties 里的读写</summary>
    public class HardwareSetTests : IDisposable
    {
        /// <summary>
        /// Captured at construction so that Dispose can put the process back in the directory it
        /// was in before the switch.
        /// </summary>
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "almero-main-" + Guid.NewGuid().ToString("N"));

        public HardwareSetTests()
        {
            // PrintSetConfig 从当前目录的 PrintSetConfig.properties 读写，程序随带一个空文件
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            File.WriteAllText("PrintSetConfig.properties", "");
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Save_WritesTheSettingsThatTheNextDialogReadsBack()
        {
            var vm = new HardwareSetVM();
            Assert.Equal("请选择", vm.selectItem.BrandId);
            Assert.Equal("请选择", vm.SelectPort.PortId);

            vm.IsMemberChecked = true;
            // The assertions below expect index 2 of typeList to read back as brand MemMtURDR330
            // and index 3 of PortList as COM2, so reordering either list changes this test.
            vm.selectItem = vm.typeList[2];
            vm.SelectPort = vm.PortList[3];
            vm.IsRoomChecked = true;
            vm.IsBreakfastVoucherChecked = true;
            vm.RoomDoorlock = "Lock01";
            var closed = false;
            var recipient = new object();
            // The save command reports that it finished by sending the string CloseHardwareSetView
            // through the default Messenger. The handler ORs into closed, so any such message
            // during Execute sets it. Unregistering right after keeps the static messenger from
            // holding this handler for later tests.
            Messenger.Default.Register<string>(recipient, m => closed |= m == "CloseHardwareSetView");
            vm.SaveCom.Execute(null);
            Messenger.Default.Unregister(recipient);

            Assert.True(closed);
            var again = new HardwareSetVM();
            Assert.True(again.IsMemberChecked);
            Assert.Equal("MemMtURDR330", again.selectItem.BrandId);
            Assert.Equal("COM2", again.SelectPort.PortId);
            Assert.True(again.IsRoomChecked);
            Assert.True(again.IsBreakfastVoucherChecked);
            Assert.Equal("Lock01", again.RoomDoorlock);
        }

        [Fact]
        public void BreakfastOffClearsTheLockTypeAndUnknownStoredValuesFallBackToThePlaceholder()
        {
            var vm = new HardwareSetVM();
            vm.IsBreakfastVoucherChecked = false;
            vm.RoomDoorlock = "Lock01";
            vm.SaveCom.Execute(null);
            // Writes an unrecognised reader type straight into the file after the save, to check
            // that the next load falls back to the 请选择 entry instead of failing.
            ALMERO.Common.PrintSetConfig.SetValue("HardWareConfig.MemberReaderType", "Unknown");

            var again = new HardwareSetVM();
            Assert.False(again.IsBreakfastVoucherChecked);
            // With breakfast vouchers off, the door lock typed in before saving is not kept and
            // reads back as empty.
            Assert.Equal("", again.RoomDoorlock);
            Assert.Equal("请选择", again.selectItem.BrandId);
        }
    }
}
