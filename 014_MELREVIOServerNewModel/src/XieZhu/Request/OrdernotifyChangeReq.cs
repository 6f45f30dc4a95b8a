/*
 * Order-change notification payload. It covers guest identity and contact, city and hotel group,
 * hotel and room, order number, status with its description, dates, source, price and remark.
 * IDType is the only int; dates and price are strings, so a sender must format them and a receiver
 * must parse them. The type is marked [Serializable], and all members are auto-properties without
 * initializers, so unset strings stay null and IDType stays 0.
 */
using System;

namespace MELREVIO.Server.NewModel.XieZhu.Request
{
    [Serializable]
    public class OrdernotifyChangeReq
    {
        public string PMSCode { get; set; }
        public int IDType { get; set; }
        public string IDNo { get; set; }
        public string Name { get; set; }
        public string Mobile { get; set; }
        public string Sex { get; set; }
        public string Email { get; set; }
        public string CityCode { get; set; }
        public string CityName { get; set; }
        public string HotelGroupId { get; set; }
        public string HotelGroupName { get; set; }
        public string HotelId { get; set; }
        public string HotelName { get; set; }
        public string RoomType { get; set; }
        public string RoomTypeDesc { get; set; }
        public string RoomNo { get; set; }
        public string OrderNo { get; set; }
        public string ResrvMan { get; set; }
        public string OrderStatus { get; set; }
        public string OrderStatusDesc { get; set; }
        public string CheckInDate { get; set; }
        public string CheckOutDate { get; set; }
        public string OrderFrom { get; set; }
        public string Price { get; set; }
        public string Remark { get; set; }
    }
}
