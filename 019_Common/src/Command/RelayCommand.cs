// 补写：首次提交缺少此类（Common.Command.RelayCommand），按调用方（本部件的视图模型与各模块，以 new RelayCommand(param => ..., param => ...) 建命令）写出。
// 它与 029 的 MELREVIO.Shared.BaseModel.RelayCommand 是同一个命令类，这里只以 Common.Command 的名字承接那一份，不另写逻辑。
using System;

namespace Common.Command
{
    /// <summary>
    /// 命令：执行时调用 execute，无 canExecute 时总可执行
    /// </summary>
    public class RelayCommand : MELREVIO.Shared.BaseModel.RelayCommand
    {
        public RelayCommand(Action<object> execute)
            : base(execute)
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
            : base(execute, canExecute)
        {
        }
    }
}
