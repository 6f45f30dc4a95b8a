/*
 * Runs one call against a WCF service contract by building a channel factory from the endpoint
 * configuration named after the contract interface, creating a channel, running the caller's
 * delegate on it and closing the channel. If the call or the close fails, the channel is aborted
 * on communication and timeout errors, closed on any other error, and the original exception is
 * rethrown. The second overload works the same way but returns the delegate's value.
 */
using System;
using System.ServiceModel;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Hotel;

using ALMERO.SvcModel.User;
using ALMERO.SvcModel.PageSplit;

using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Contracts.Room;
using MELREVIO.Server.Contracts.Member;
using ALMERO.SvcModel.Member;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.NewModel.Hotel;

namespace ALMERO.Services.ServiceConnect
{
    public class CommonServiceInvoke
    {
        public CommonServiceInvoke()
        {
        }

        public static void Invoke<TChannel>(Action<TChannel> action)
        {
            TChannel client = default(TChannel);
            try
            {
                // The string argument is an endpoint configuration name, so configuration must
                // hold an endpoint named exactly like the interface, for example
                // ISettlementService.
                ChannelFactory<TChannel> channelFactory = new ChannelFactory<TChannel>(typeof(TChannel).Name);
                client = channelFactory.CreateChannel();
                action(client);
                (client as ICommunicationObject).Close();
            }
            catch (CommunicationException)
            {
                // client is still default when the factory constructor or CreateChannel threw, so
                // there is no channel to abort; Abort is used because a faulted channel cannot be
                // closed gracefully.
                if (client != null)
                    (client as ICommunicationObject).Abort();
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            catch (TimeoutException)
            {
                if (client != null)
                    (client as ICommunicationObject).Abort();
                throw;
            }
            catch (Exception)
            {
                if (client != null)
                    (client as ICommunicationObject).Close();
                throw;
            }
        }

        public static TReturn Invoke<TChannel, TReturn>(Func<TChannel, TReturn> func)
        {
            TReturn result = default(TReturn);
            TChannel client = default(TChannel);
            try
            {
                ChannelFactory<TChannel> channelFactory = new ChannelFactory<TChannel>(typeof(TChannel).Name);
                client = channelFactory.CreateChannel();
                result = func(client);
                (client as ICommunicationObject).Close();
            }
            catch (CommunicationException)
            {
                if (client != null)
                    (client as ICommunicationObject).Abort();
                throw;
            }
            catch (TimeoutException)
            {
                if (client != null)
                    (client as ICommunicationObject).Abort();
                throw;
            }
            catch (Exception)
            {
                if (client != null)
                    (client as ICommunicationObject).Close();
                throw;
            }
            // Reached only when func and Close both succeed; a communication or timeout error
            // thrown by Close lands in the handlers above, so the caller gets the exception
            // instead of the result.
            return result;
        }
    }
}
