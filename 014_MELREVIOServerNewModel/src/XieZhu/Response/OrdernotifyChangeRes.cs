/*
 * Reply to an order-change notice: Data is a bool flag, while Message and Extra are text.
 */
using System;

namespace MELREVIO.Server.NewModel.XieZhu.Response
{
    [Serializable]
    public class OrdernotifyChangeRes
    {
        public string Message { get; set; }
        public string Extra { get; set; }
        public bool Data { get; set; }
    }
}
