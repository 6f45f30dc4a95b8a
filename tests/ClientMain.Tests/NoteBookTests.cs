using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Client.Main.ExView.ViewModel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Xunit;

namespace ClientMain.Tests
{
    /// <summary>本机宿主上的 IUNoteBookService（契约名同客户端契约），只实现记事本的分页查询，记下收到的条件</summary>
    [ServiceContract(Name = "IUNoteBookService")]
    public interface IUNoteBookServiceHost
    {
        [OperationContract]
        Page<TUNoteBook> SelectNoteBook(TUNoteBook uTClock, PageUtil pageUtil);
    }

    public class UNoteBookServiceHost : IUNoteBookServiceHost
    {
        public static readonly List<TUNoteBook> Asked = new List<TUNoteBook>();
        public static readonly List<PageUtil> Pages = new List<PageUtil>();

        public Page<TUNoteBook> SelectNoteBook(TUNoteBook uTClock, PageUtil pageUtil)
        {
            Asked.Add(uTClock);
            Pages.Add(pageUtil);
            return new Page<TUNoteBook>
            {
                List = new List<TUNoteBook> { new TUNoteBook { Platform = "携程" + pageUtil.PageIndex, Adress = "http://example.invalid" } },
                pageUtil = new PageUtil(pageUtil.PageIndex) { Pagesize = pageUtil.Pagesize, TotalCount = 21 }
            };
        }
    }

    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18752 开宿主</summary>
    internal sealed class NoteBookHost : TestShared.LocalHostBase
    {
        public NoteBookHost() : base(typeof(UNoteBookServiceHost), 18752, (typeof(IUNoteBookServiceHost), "IUNoteBookService"))
        {
        }
    }

    /// <summary>
    /// 前台助手的记事本（040 ExView NoteBookVM）：查询把去掉单引号的检索词作平台条件发给服务端，按页取，答复成为列表与分页。
    /// 前台助手的窗口（PhoneMain）没有哪个入口打开，这里只测它的视图模型；新增、修改与叫醒记录的视图模型在命令或查询里
    /// 用到 WPF 窗口类型（AddNoteBook、PhoneMain），Mono 载入不了，不在这里测
    /// </summary>
    public class NoteBookTests
    {
        [Fact]
        public void SearchSendsTheCleanedTextAsPlatformAndShowsTheAnsweredPage()
        {
            UNoteBookServiceHost.Asked.Clear();
            UNoteBookServiceHost.Pages.Clear();
            using (new NoteBookHost())
            {
                var vm = new NoteBookVM();
                Assert.Null(UNoteBookServiceHost.Asked[0].Platform);

                vm.SearchText = "携'程";
                vm.SearchComm.Execute();
                Assert.Equal("携程", vm.SearchText);
                Assert.Equal("携程", UNoteBookServiceHost.Asked[1].Platform);
                Assert.Equal(1, UNoteBookServiceHost.Pages[1].PageIndex);
                Assert.Equal(Common.Constants.Pagesize, UNoteBookServiceHost.Pages[1].Pagesize);

                vm.Refush(2);
                Assert.Equal("携程", UNoteBookServiceHost.Asked[2].Platform);
                Assert.Equal("携程2", Assert.Single(vm.NoteBookList).Platform);
                Assert.Equal(21, vm.Page.PageUtil.TotalCount);
            }
        }
    }
}
