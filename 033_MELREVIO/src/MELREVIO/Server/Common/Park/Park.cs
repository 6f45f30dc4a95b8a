/*
 * Sends a vehicle's parking registration to an external parking system as JSON over HTTP.
 * ParkSystems.Execute matches the setting's TypeName and hands the record, the setting's Address
 * as URL and the operation to ParkByDralaVan.AddOrUpdateCar. That method builds one card record
 * inside a CardManage request and posts it.
 */
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Park.DralaVan;
using MELREVIO.Server.Models.User;
using log4net;
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Web.Script.Serialization;
using Newtonsoft.Json;

namespace MELREVIO.Server.Common.Park
{
    /// <summary>
    /// Chooses a parking-system client by the configured type name. Only the DralaVan type is
    /// handled, so any other TypeName makes Execute do nothing.
    /// </summary>
    public class ParkSystems
    {
        log4net.ILog u_log = log4net.LogManager.GetLogger(typeof(ParkSystems));
        public static void Execute(TUParkingManagement parkmanagenment,ParkSeting park,OperationEnum operation)
        {
            // Plain case-sensitive string equality with the enum member's name: a TypeName of
            // "DralaVan" dispatches, while "dralavan" or an empty value does nothing.
            if (park.TypeName == ParkSystemTypeEnum.DralaVan.ToString())
            {
                ParkByDralaVan.AddOrUpdateCar(parkmanagenment,park.Address,operation);
            }
        }
    }

    public class ParkByDralaVan
    {
        public static void AddOrUpdateCar(TUParkingManagement parkmanagenment,string url,OperationEnum operation)
        {
            WebClient wc = new WebClient();
            var jsSerializer = new JavaScriptSerializer();
            string jsonStr = string.Empty;
            AddOrUpdateCarRequest request = new AddOrUpdateCarRequest();
            // The request ID joins three values with single spaces; for example, ParkingNo "A01",
            // timestamp T and Id 5 give "A01 T 5".
            request.ID= String.Format("{0} {1} {2}",parkmanagenment.ParkingNo, CommonMethod.ConvertDateTimeLong(DateTime.Now),parkmanagenment.Id);
            request.dateTime = DateTime.Now.ToString();
            request.requestType = "CardManage";
            date dt = new date();
            // Add, Edit and Remote become ADD, EDIT and DEL. Any other operation leaves actType
            // unset, yet the request is still sent.
            if (operation.Equals(OperationEnum.Add))
                dt.actType = "ADD";
            else
            if (operation.Equals(OperationEnum.Edit))
                dt.actType = "EDIT";
            else
                if (operation.Equals(OperationEnum.Remote))
                dt.actType = "DEL";
            dt.carNum = parkmanagenment.CarNo;
            // Card type, identifiers, money, address and status are fixed literals, the same for
            // every car.
            dt.carType ="1";
            dt.cardID = "123456";
            dt.cardNo = "00082312";
            dt.parkNo = parkmanagenment.ParkingNo;
            dt.cardMoney = "0";
            dt.monthType = "0";
            // ToString() uses the current culture, so the date text depends on the server's
            // regional settings.
            dt.cardBegin = parkmanagenment.RegisterTime.ToString();
            dt.cardEnd = parkmanagenment.PointTime.ToString();
            dt.regTime= parkmanagenment.RegisterTime.ToString();
            dt.hostName = parkmanagenment.Name;
            dt.hostTel = parkmanagenment.TelNo;
            dt.hostAddr = "重庆";
            dt.posNo = "332";
            dt.operater = "";
            dt.cardSta = "0";
            request.data = new List<date>();
            request.data.Add(dt);

            jsonStr = jsSerializer.Serialize(request);
            byte[] postData = System.Text.Encoding.UTF8.GetBytes(jsonStr);
            wc.Headers.Add("Content-Type", "application/json");
            // UploadData blocks until the reply arrives and throws WebException on connection
            // failure or an error status; the exception propagates out of Execute.
            byte[] responseData = wc.UploadData(url, "POST", postData);
            ResponeResult re=JsonConvert.DeserializeObject<ResponeResult>(System.Text.Encoding.UTF8.GetString(responseData));
        }
    }
}
