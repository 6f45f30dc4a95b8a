/*
 * Builds the call-billing handler for the current user's hotel from its TelSystem configuration.
 * If the system is open, TypeName is matched against TelSystemType member names to choose a
 * subclass. File-based types get the folder path and a fresh two-second timer, and serial-based
 * types get a fresh SerialPort. Both are held in static fields that each call stops, closes or
 * replaces, so handlers from earlier calls lose their timer or port. The result is null when the
 * system is closed, the type is unknown or a required folder is missing.
 */
using System.Windows;
using Common.TelephoneFee.TelFee.Base;
using Common.TelephoneFee.TelFee.Product;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.Models.Hotel;
using TelSystemType = Model.TelSystem.TelSystem;
using System.IO;
using System.IO.Ports;
using System.Timers;

namespace Common.TelephoneFee.TelFee.Factory
{
    public class TelFeeFactory
    {
        /// <summary>
        /// Replaced by GetTimer for file-based types, and stopped and closed for serial types or
        /// when no system is active.
        /// </summary>
        private static Timer timer;

        /// <summary>
        /// Serial branches replace it with a new port; file-based branches close and dispose it but
        /// keep the reference.
        /// </summary>
        private static SerialPort serialPort;

        public static TelFeeBase CreateTelFee()
        {
            TelFeeBase telFee = null;
            // Looks up the configuration by the current user's hotel code through a blocking
            // service call.
            TelSystem telSystem = ServiceConnect.HotelConnect.GetTelSystem(new TelSystem
            {
                HotelCode = ((THUser)User.GetUser()).HotelCode
            });
            if (telSystem.IsOpen)
            {
                // The enum name is compared as an exact, case-sensitive string.
                if (telSystem.TypeName == TelSystemType.淄博.ToString())
                {
                    // If the folder is missing, no handler is made and the existing timer and port
                    // are left as they are.
                    if (Directory.Exists(telSystem.FilePath))
                    {
                        if (serialPort != null)
                        {
                            serialPort.Close();
                            serialPort.Dispose();
                        }

                        // Called before the constructor, so the handler receives the new timer.
                        GetTimer();
                        telFee = new ZiBo(telSystem.FilePath, timer);
                    }
                }
                else if (telSystem.TypeName == TelSystemType.沈欧.ToString())
                {
                    if (Directory.Exists(telSystem.FilePath))
                    {
                        if (serialPort != null)
                        {
                            serialPort.Close();
                            serialPort.Dispose();
                        }

                        GetTimer();
                        telFee = new ShenOu(telSystem.FilePath, timer);
                    }
                }
                else if (telSystem.TypeName == TelSystemType.中兴.ToString())
                {
                    // Unlike the file-based branches, this branch does not require the folder to
                    // exist.
                    if (timer != null)
                    {
                        timer.Stop();
                        timer.Close();
                    }

                    if (serialPort != null)
                    {
                        serialPort.Close();
                        serialPort.Dispose();
                        // A disposed SerialPort cannot be reopened, so a new one is always made.
                        serialPort = new SerialPort();
                    }
                    else
                    {
                        serialPort = new SerialPort();
                    }

                    telFee = new ASU(telSystem.FilePath, telSystem.SerialNumber, serialPort);
                }
                else if (telSystem.TypeName == TelSystemType.亚鸿.ToString())
                {
                    if (timer != null)
                    {
                        timer.Stop();
                        timer.Close();
                    }

                    if (serialPort != null)
                    {
                        serialPort.Close();
                        serialPort.Dispose();
                        serialPort = new SerialPort();
                    }
                    else
                    {
                        serialPort = new SerialPort();
                    }

                    telFee = new ZhongXing(telSystem.FilePath, telSystem.SerialNumber, serialPort);

                }
                else if (telSystem.TypeName == TelSystemType.摩托罗拉.ToString())
                {
                    if (Directory.Exists(telSystem.FilePath))
                    {
                        if (serialPort != null)
                        {
                            serialPort.Close();
                            serialPort.Dispose();
                        }

                        GetTimer();
                        telFee = new Motorola(telSystem.FilePath, timer);
                    }
                }
                else if (telSystem.TypeName == TelSystemType.C18.ToString())
                {
                    // Same port handling as the previous two branches, but only when the folder
                    // exists.
                    if (Directory.Exists(telSystem.FilePath))
                    {
                        if (timer != null)
                        {
                            timer.Stop();
                            timer.Close();
                        }

                        if (serialPort != null)
                        {
                            serialPort.Close();
                            serialPort.Dispose();
                            serialPort = new SerialPort();
                        }
                        else
                        {
                            serialPort = new SerialPort();
                        }

                        telFee = new C18Tel(telSystem.FilePath, telSystem.SerialNumber, serialPort);
                    }
                }else if (telSystem.TypeName == TelSystemType.亚技术.ToString())
                {
                    if (Directory.Exists(telSystem.FilePath))
                    {
                        if (timer != null)
                        {
                            timer.Stop();
                            timer.Close();
                        }

                        if (serialPort != null)
                        {
                            serialPort.Close();
                            serialPort.Dispose();
                            serialPort = new SerialPort();
                        }
                        else
                        {
                            serialPort = new SerialPort();
                        }

                        telFee = new C18Tel(telSystem.FilePath, telSystem.SerialNumber, serialPort);
                    }
                }
                else if(telSystem.TypeName == TelSystemType.第三次集成.ToString())
                {
                    // The closed port is not replaced here.
                    if (Directory.Exists(telSystem.FilePath))
                    {
                        if (serialPort != null)
                        {
                            serialPort.Close();
                            serialPort.Dispose();
                        }

                        GetTimer();
                        // GuoWei is given the serialPort field as it stands after the Close above,
                        // or null if no port was ever made; the timer that GetTimer just created
                        // is not passed to it.
                        telFee = new GuoWei(telSystem.FilePath, telSystem.SerialNumber, serialPort);
                    }
                }
                else
                {
                    // For an unknown type the result is null after the timer stops.
                    if (timer != null)
                    {
                        timer.Stop();
                        timer.Close();
                    }

                    // A port is closed only when it is open; one that was never opened is left as
                    // it is.
                    if (serialPort != null && serialPort.IsOpen)
                    {
                        serialPort.Close();
                        serialPort.Dispose();
                    }
                }
            }
            else
            {
                // Same cleanup as for an unknown type when the system is not open.
                if (timer != null)
                {
                    timer.Stop();
                    timer.Close();
                }

                if (serialPort != null && serialPort.IsOpen)
                {
                    serialPort.Close();
                    serialPort.Dispose();
                }
            }

            return telFee;
        }

        /// <summary>
        /// The interval is 2000 ms and the new timer is not started. The old timer is stopped and
        /// closed first, so Elapsed handlers on it no longer fire.
        /// </summary>
        private static void GetTimer()
        {
            if (timer == null)
            {
                timer = new Timer(2000.0);
                return;
            }

            timer.Stop();
            timer.Close();
            timer = new Timer(2000.0);
        }
    }
}
