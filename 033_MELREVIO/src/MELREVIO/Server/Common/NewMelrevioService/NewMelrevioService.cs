// 补写：首次提交缺少服务引用 Reference.cs 中的 NewMelrevioService 协定与其消息类型，按调用方（NewMelrevioServiceClient）写出；服务端命名空间不详，沿用生成代码的默认值。
namespace MELREVIO.Server.Common.NewMelrevioService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="NewMelrevioService.NewMelrevioService")]
    public interface NewMelrevioService
    {
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        MELREVIO.Server.Common.NewMelrevioService.uploadIntegralRoomTargetResponse uploadIntegralRoomTarget(MELREVIO.Server.Common.NewMelrevioService.uploadIntegralRoomTarget request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadIntegralRoomTarget
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="uploadIntegralRoomTarget", Order=0)]
        public MELREVIO.Server.Common.NewMelrevioService.uploadIntegralRoomTargetBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class uploadIntegralRoomTargetBody
    {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string arg0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadIntegralRoomTargetResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="uploadIntegralRoomTargetResponse", Order=0)]
        public MELREVIO.Server.Common.NewMelrevioService.uploadIntegralRoomTargetResponseBody Body;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class uploadIntegralRoomTargetResponseBody
    {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
    }
}
