/*
 * Periodic job that checks whether the current user's session has expired and, if so, passes the
 * user id to Event.CustomShowMessage.LoginHandle, unless IsLoginOpen already holds the text
 * "false"'s opposite. A null or non-positive SessionInvalidTime skips the check entirely, and any
 * exception is rethrown carrying only its message.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Server.Models.Hotel;
using System.Windows;

namespace Common.SchedulerJob
{
    //销毁过期session任务
    public class ClearSessionSchedulerJob : ISchedulerJob
    {
        public void Execute()
        {
            try
            {
                long nowSpan = Utils.Utils.GetTimeSpan();
                THUser user = (THUser)User.GetUser();
                if (user.SessionInvalidTime == null ||
                    user.SessionInvalidTime <= 0)
                {
                    return;
                }
                // A null session time reads as 0, so any positive current time counts as expired.
                long sessionTime = Session.GetSession.SessionTime().GetValueOrDefault();
                if (nowSpan > sessionTime)
                {
                    // IsLoginOpen is a string flag, so only the exact text "false" lets the login
                    // handler run; any other value, including null, skips it.
                    if (Event.CustomShowMessage.IsLoginOpen == "false")
                    {
                        Event.CustomShowMessage.LoginHandle(user.UserId);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
