using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

namespace MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UploadGuestInfoDelegateClient : System.ServiceModel.ClientBase<UploadGuestInfoDelegate>, UploadGuestInfoDelegate
    {
        
        public UploadGuestInfoDelegateClient()
        {
        }
        
        public UploadGuestInfoDelegateClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public UploadGuestInfoDelegateClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public UploadGuestInfoDelegateClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public UploadGuestInfoDelegateClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        	MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendGuestInfoResponse MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.UploadGuestInfoDelegate.sendGuestInfo(MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendGuestInfoRequest request)
        	{
        		return base.Channel.sendGuestInfo(request);
        	}
        	
        	public string sendGuestInfo(string arg0, string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10, string arg11, string arg12, string arg13, string arg14, string arg15, string arg16, string arg17, string arg18)
        	{
        		MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendGuestInfoRequest inValue = new MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendGuestInfoRequest();
        		inValue.Body = new MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendGuestInfoRequestBody();
        		inValue.Body.arg0 = arg0;
        		inValue.Body.arg1 = arg1;
        		inValue.Body.arg2 = arg2;
        		inValue.Body.arg3 = arg3;
        		inValue.Body.arg4 = arg4;
        		inValue.Body.arg5 = arg5;
        		inValue.Body.arg6 = arg6;
        		inValue.Body.arg7 = arg7;
        		inValue.Body.arg8 = arg8;
        		inValue.Body.arg9 = arg9;
        		inValue.Body.arg10 = arg10;
        		inValue.Body.arg11 = arg11;
        		inValue.Body.arg12 = arg12;
        		inValue.Body.arg13 = arg13;
        		inValue.Body.arg14 = arg14;
        		inValue.Body.arg15 = arg15;
        		inValue.Body.arg16 = arg16;
        		inValue.Body.arg17 = arg17;
        		inValue.Body.arg18 = arg18;
        		MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendGuestInfoResponse retVal = ((MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.UploadGuestInfoDelegate)(this)).sendGuestInfo(inValue);
        		return retVal.Body.@return;
        	}
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        	MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCheckOutInfoResponse MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.UploadGuestInfoDelegate.sendCheckOutInfo(MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCheckOutInfoRequest request)
        	{
        		return base.Channel.sendCheckOutInfo(request);
        	}
        	
        	public string sendCheckOutInfo(string arg0, string arg1)
        	{
        		MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCheckOutInfoRequest inValue = new MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCheckOutInfoRequest();
        		inValue.Body = new MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCheckOutInfoRequestBody();
        		inValue.Body.arg0 = arg0;
        		inValue.Body.arg1 = arg1;
        		MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCheckOutInfoResponse retVal = ((MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.UploadGuestInfoDelegate)(this)).sendCheckOutInfo(inValue);
        		return retVal.Body.@return;
        	}
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        	MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCheckOutInfo2Response MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.UploadGuestInfoDelegate.sendCheckOutInfo2(MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCheckOutInfo2Request request)
        	{
        		return base.Channel.sendCheckOutInfo2(request);
        	}
        	
        	public string sendCheckOutInfo2(string arg0, string arg1, string arg2)
        	{
        		MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCheckOutInfo2Request inValue = new MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCheckOutInfo2Request();
        		inValue.Body = new MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCheckOutInfo2RequestBody();
        		inValue.Body.arg0 = arg0;
        		inValue.Body.arg1 = arg1;
        		inValue.Body.arg2 = arg2;
        		MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCheckOutInfo2Response retVal = ((MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.UploadGuestInfoDelegate)(this)).sendCheckOutInfo2(inValue);
        		return retVal.Body.@return;
        	}
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        	MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCancleCheckOutInfoResponse MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.UploadGuestInfoDelegate.sendCancleCheckOutInfo(MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCancleCheckOutInfoRequest request)
        	{
        		return base.Channel.sendCancleCheckOutInfo(request);
        	}
        	
        	public string sendCancleCheckOutInfo(string arg0, string arg1)
        	{
        		MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCancleCheckOutInfoRequest inValue = new MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCancleCheckOutInfoRequest();
        		inValue.Body = new MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCancleCheckOutInfoRequestBody();
        		inValue.Body.arg0 = arg0;
        		inValue.Body.arg1 = arg1;
        		MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.sendCancleCheckOutInfoResponse retVal = ((MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.UploadGuestInfoDelegate)(this)).sendCancleCheckOutInfo(inValue);
        		return retVal.Body.@return;
        	}
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        	MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.getRoomListResponse MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.UploadGuestInfoDelegate.getRoomList(MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.getRoomListRequest request)
        	{
        		return base.Channel.getRoomList(request);
        	}
        	
        	public string getRoomList(string arg0)
        	{
        		MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.getRoomListRequest inValue = new MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.getRoomListRequest();
        		inValue.Body = new MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.getRoomListRequestBody();
        		inValue.Body.arg0 = arg0;
        		MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.getRoomListResponse retVal = ((MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService.UploadGuestInfoDelegate)(this)).getRoomList(inValue);
        		return retVal.Body.@return;
        	}
    }
}
