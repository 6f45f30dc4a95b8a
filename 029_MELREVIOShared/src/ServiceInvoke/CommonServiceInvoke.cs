/*
 * Runs one WCF call on a newly created client channel and then disposes of it. The channel comes
 * from a configured endpoint and is handed to the caller's delegate. It is closed on success and
 * aborted on communication or timeout errors. Each exception is rethrown unchanged after cleanup;
 * the two overloads differ only in returning the delegate's result.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace MELREVIO.Shared.ServiceInvoke
{
    /// <summary>
    /// 通用wcf调用
    /// </summary>
    public class CommonServiceInvoke
    {
        /// <summary>
        /// 通用wcf调用
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <param name="action"></param>
        public static void Invoke<TChannel>(Action<TChannel> action)
        {

            TChannel channel = default(TChannel);

            // Close sits inside the try, so a CommunicationException or TimeoutException thrown by
            // Close itself reaches the catches below and leads to Abort.
            try
            {

                // The endpoint configuration name is the contract type's simple name, so
                // Invoke<ISample> looks for a client endpoint named ISample.
                var factory = new ChannelFactory<TChannel>(typeof(TChannel).Name);
                channel = factory.CreateChannel();
                action(channel);
                //关闭信道，清除状态
                (channel as ICommunicationObject).Close();
            }
            catch (CommunicationException)
            {
                (channel as ICommunicationObject).Abort();
                throw;
            }
            catch (TimeoutException)
            {
                (channel as ICommunicationObject).Abort();
                throw;
            }
            catch (Exception)
            {
                // The null check covers failures before CreateChannel returned, when no channel
                // exists yet.
                if (channel != null) (channel as ICommunicationObject).Close();
                throw;
            }
        }

        /// <summary>
        /// 通用wcf调用
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="func"></param>
        /// <returns></returns>
        public static TReturn Invoke<TChannel, TReturn>(Func<TChannel, TReturn> func)
        {

            // result is returned only when the try completes, because every catch rethrows.
            var result = default(TReturn);
            TChannel channel = default(TChannel);

            try
            {

                var factory = new ChannelFactory<TChannel>(typeof(TChannel).Name);
                channel = factory.CreateChannel();
                result = func(channel);
                //关闭信道，清除状态
                (channel as ICommunicationObject).Close();
            }
            catch (CommunicationException)
            {
                (channel as ICommunicationObject).Abort();
                throw;
            }
            catch (TimeoutException)
            {
                (channel as ICommunicationObject).Abort();
                throw;
            }
            catch (Exception)
            {
                if (channel != null) (channel as ICommunicationObject).Close();
                throw;
            }
            return result;
        }
    }
}
