/*
 * Sends single request/response text exchanges over TCP, with messages that start "CMD" and end
 * "/CMD". SaveObject builds a pipe-delimited patient message, sends it through ConnectToServer,
 * strips the reply's frame with ExtractData and parses what is left as an integer. ConnectToServer
 * opens a new connection from Settings on every call and blocks keyboard and mouse input while it
 * writes and reads. It re-enables input in its finally block. The instance constructor only stores
 * an endpoint, which the static methods do not read.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DAL;
using BriveTec.Properties;
using System.Runtime.InteropServices;

namespace BriveTec
{
    class clsParis
    {
        /// <summary>
        /// Win32 user32 call: true blocks keyboard and mouse input, false releases it.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool BlockInput(bool fBlockIt);
        TcpClient _client;
        IPAddress _address;
        int _port;
        IPEndPoint _endPoint;

        public clsParis(IPAddress address, int port)
        {
            _address = address;
            _port = port;
            _endPoint = new IPEndPoint(_address, _port);
        }
        //Saves the Object into Paris
        public static int SaveObject(Object ObjectToSave, bool ToDelete)
        {
            // _ret stays 0 for any object other than TBL_PATIENT and when the new-patient exchange
            // fails, so 0 means nothing was saved. A null ObjectToSave throws at GetType.
            int _ret = 0;

            //Updating or Inserting Patient into Paris
            if (ObjectToSave.GetType() == typeof(TBL_PATIENT))
            {
                TBL_PATIENT lPatient = (TBL_PATIENT)ObjectToSave;
                // A PatientID of 0 marks a patient not yet on the server, so the message carries 0
                // in the ID slot. Values go in as is and empty slots stay as consecutive pipes, so
                // a '|' inside a value would shift every later field. The birth date is written as
                // a four-digit year, then two-digit month and day, joined by hyphens.
                if (lPatient.PatientID == 0)
                {
                    string MSG = "CMDADDPAF|" + lPatient.LastName + "|" + lPatient.FirstName + "||" + lPatient.DateOfBirth.ToString("yyyy-MM-dd") + "|" + lPatient.Gender + "|0|0|" + lPatient.Street + "|||||0||||" + lPatient.Phone + "|" +
                        lPatient.Email + "|" + lPatient.Zip + "|0|" + lPatient.PatientExtID + "/CMD";
                    // Any failure here is caught and leaves _ret at 0, so the patient keeps ID 0.
                    // Failures include no reply, a reply too short for ExtractData, or non-numeric
                    // text.
                    try
                    {
                        string lRet = ConnectToServer(MSG);
                        lRet = ExtractData(lRet);
                        lRet = lRet.Replace("\r\n", string.Empty);
                        _ret = Convert.ToInt32(lRet);
                        // Only a nonzero reply is written back, so a caller can test PatientID !=
                        // 0 to see whether the insert worked.
                        if (_ret != 0)
                        {
                            lPatient.PatientID = _ret;
                        }

                    }
                    catch
                    {
                    }
                }
                else
                {
                    // For an existing patient the layout is the same, but the real PatientID fills
                    // the ID slot.
                    string MSG = "CMDADDPAF|" + lPatient.LastName + "|" + lPatient.FirstName + "||" + lPatient.DateOfBirth.ToString("yyyy-MM-dd") + "|" + lPatient.Gender + "|0|0|" + lPatient.Street + "|||||0||||" + lPatient.Phone + "|" +
                        lPatient.Email + "|" + lPatient.Zip + "|" + lPatient.PatientID + "|" + lPatient.PatientExtID + "/CMD";
                    // This call is not inside a try, so network, framing or parse failures reach
                    // the caller. Pipes are also stripped before parsing, so a remainder such as
                    // "7|" parses as 7.
                    string lRet = ConnectToServer(MSG);
                    lRet = ExtractData(lRet);
                    lRet = lRet.Replace("\r\n", string.Empty);
                    lRet = lRet.Replace("|", string.Empty);
                    _ret = Convert.ToInt32(lRet);
                }
            }
            return _ret;
        }

        public static string ConnectToServer(string msg)
        {
            // IPAddress.Parse needs an IP literal and throws FormatException on a host name. If
            // the first connect fails, the modal frmAppSet form is shown, then Server and Port are
            // reread from Settings. The second connect is outside any catch, so a second failure
            // throws to the caller.
            TcpClient client = new TcpClient();
            IPAddress _address = IPAddress.Parse(Settings.Default.Server);
            int _port = Settings.Default.Port;
            IPEndPoint _endPoint;
            try
            {
                _endPoint = new IPEndPoint(_address, _port);
                client.Connect(_endPoint);   
            }
            catch
            {
                frmAppSet lfrm = new frmAppSet();
                lfrm.ShowDialog();

                _address = IPAddress.Parse(Settings.Default.Server);
                _port = Settings.Default.Port;
                client.Close();
                client = new TcpClient();
                _endPoint = new IPEndPoint(_address, _port);
                client.Connect(_endPoint);   
            }

            string responseData = null;

            // A SocketException during the exchange is written to the console and the method
            // returns null. ExtractData then fails on that null.
            try
            {
                BlockInput(true);
                StringBuilder message = new StringBuilder();
                // The same Encoding.Default encodes the request and decodes the reply, so the
                // server must use that code page in both directions.
                Byte[] data = System.Text.Encoding.Default.GetBytes(msg);
                using (NetworkStream stream = client.GetStream())
                {
                    // Write the request    
                    stream.Write(data, 0, data.Length);

                    // Buffer to store the response bytes.
                    data = new Byte[1024];
                    // The first read waits at most 10 s for the server to answer.
                    stream.ReadTimeout = 10000;
                    Int32 bytes;
                    // Read the response
                    do
                    {
                        try
                        {
                            // A read of 0 bytes means the server closed the connection, and it
                            // also ends the loop.
                            bytes = stream.Read(data, 0, data.Length);
                            if (bytes > 0)
                            {
                                // we got some data
                                message.Append(System.Text.Encoding.Default.GetString(data, 0, bytes));
                                // After the first chunk arrives, each further read waits at most
                                // 500 ms; the timeout ends the loop, so silence counts as the end
                                // of the reply.
                                stream.ReadTimeout = 500;
                            }
                        }
                        catch (IOException)
                        {
                            // timeout
                            bytes = 0;
                        }
                    } while (bytes > 0);
                    // Store the response if some data was read
                    responseData = message.ToString();
                }
            }
            catch (SocketException e)
            {
                Console.WriteLine("There was an error talking to the server: " + e.ToString());
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
                // Finally re-enable the input
                BlockInput(false);
            }
            return responseData;
        }
        private byte[] Combine(byte[] a1, byte[] a2)
        {
            byte[] a = new byte[a1.Length + a2.Length];
            Array.Copy(a1, 0, a, 0, a1.Length);
            Array.Copy(a2, 0, a, a1.Length, a2.Length);
            return a;
        }

        /// <summary>
        /// Drops the first 7 and the last 8 characters: a 20-character reply yields characters 7 to
        /// 11, which is 5 characters. A reply shorter than 15 characters throws
        /// ArgumentOutOfRangeException, and null throws NullReferenceException.
        /// </summary>
        public static string ExtractData(string msg)
        {
            string ret = msg.Substring(7);
            ret = ret.Substring(0, ret.Length - 8);

            return ret;
        }
    }
}
