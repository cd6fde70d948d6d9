using System;

using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Linq;

namespace Web
{
    public class cRemoteTools
    {
        public Exception LastException;
        public byte[] LastResponseContent;
        public String LastIP = "";
        cParameters Parameters;
        private class cParameters
        {
            public String Address;
            public int Port;
            public int ResponseTimeout = 5000; // Par défaut, toujours attendre 5s après la réponse à l'envoi de la trame.
            public byte[] Content;
            public byte[] WaitEndResponseSequence;
            public bool FromNewThread;
        }
        /// <summary>
        /// Envoi de données à une adresse TCP/IP
        /// </summary>
        /// <param name="address">Adresse TCP/IP de l'interlocuteur</param>
        /// <param name="port">Port TCP/IP à laquelle envoyer les données</param>
        /// <param name="responseTimeout">Temps à attendre pour la réponse du périphérique, si null, 5s par défaut</param>
        /// <param name="content">Données à envoyer</param>
        public void SendContent(String address,int port, int? responseTimeout,byte[] content)
        {
            // Parameters is a single shared field: each call replaces it, and ProcessSendContent
            // reads whatever it holds when it runs, including on the background thread.
            Parameters = new cParameters() {  Address = address,Port = port, ResponseTimeout = responseTimeout ?? 5000 ,Content = content,WaitEndResponseSequence = null,FromNewThread=true};            // Cas normal, on fait une communication sur un thread pour ne pas perturber le logiciel
            // Only the exact setting value "1" gives a direct send. A missing setting or any other
            // value runs the send on a new thread.
            if (Global.GetConfigAppSettings("DisableRemoteToolsOnANewThread") == null || Global.GetConfigAppSettings("DisableRemoteToolsOnANewThread") != "1")
            {
                Global.CallMethodInANewThread(ProcessSendContent); // Cas normal, on fait une communication sur un thread pour ne pas perturber le logiciel
            }
            else
            {   // Cas desactivé en dehors des test automatiques, envoi direct
                ProcessSendContent();
            }

        }

        /// <summary>
        /// Envoi de données à une adresse TCP/IP, attente d'une réponse d'une séquence d'octets
        /// </summary>
        /// <param name="address">Adresse TCP/IP de l'interlocuteur</param>
        /// <param name="port">Port TCP/IP à laquelle envoyer les données</param>
        /// <param name="responseTimeout">Temps à attendre pour la réponse du périphérique, si null, 5s par défaut</param>
        /// <param name="content">Données à envoyer</param>
        /// <param name="waitResponseSequence">Séquence complète d'octets que ce doit obligatoirement attendre. S'il reste reste un octet en réception, la liaison ne sera pas fermée rapidement. Mettre null si séquence vide (et attendre le responseTimeout) </param>
        public void SendContent(String address, int port,int? responseTimeout, byte[] content, byte[] waitResponseSequence)
        {
            Parameters = new cParameters(){Address = address,Port = port,ResponseTimeout = responseTimeout ?? 5000,Content = content,WaitEndResponseSequence = waitResponseSequence};
            // Cas d'un send-Receive synchrone sans thread à cause de VHI (à cause du fait d'utilisation de cPeripheralTools pour la reception + DG41)
            // On pourrait tenter un cas avec thread mais bon ne marchait pas très bien en SendReceive (j'avais testé quand ajouté le synchrone)
            ProcessSendContent();
        }

        /// <summary>
        /// Execution de l'envoi ou l'envoi et attente de réponse d'octets depuis un autre thread
        /// </summary>
        public void ProcessSendContent()
        {
            // These are reset first so they describe only this send. Callers read them afterwards
            // instead of receiving a return value.
            LastException = null;
            LastResponseContent = null;
            try
            {
                IPAddress parsedIp = null;
                if (!IPAddress.TryParse(Parameters.Address, out parsedIp))
                {
                    // L'addresse n'est pas une IP valide, on l'utilise pour connaitre le DNS
                    IPHostEntry host = Dns.GetHostEntry(Parameters.Address);
                    // When the name resolves to several addresses, the last entry in the DNS list
                    // is used.
                    parsedIp = host.AddressList[host.AddressList.Length - 1];
                }
                IPEndPoint ipEndPoint = new IPEndPoint(parsedIp, Parameters.Port);
                LastIP = ipEndPoint.Address.ToString();
                TcpClient clientConnection = new TcpClient();
                // On ne met pas de time out de connexion
                // Problèmes avec les connexions ipV6 (SEMINFO 234)
                clientConnection.Connect(ipEndPoint);

                clientConnection.Client.Send(Parameters.Content);
                // With a null or empty sequence, no reply is read and the connection closes right
                // after the send.
                if (Parameters.WaitEndResponseSequence != null && Parameters.WaitEndResponseSequence.Length > 0)
                {
                    DateTime start = DateTime.Now;
                    byte[] receiveBufferTcp = new byte[10000];
                    // Attente de réception jusqu'à ce que soit la séquence trouvé, soit que le timeout est atteint
                    // En cas de sequence de fin de réponse trouvée, on sort de la boucle immédiatement sans attendre le timeout
                    System.Collections.Generic.List<byte> ReceivedDataAll = new System.Collections.Generic.List<byte>();
                    clientConnection.Client.ReceiveBufferSize = receiveBufferTcp.Length;
                    NetworkStream tcpStream = clientConnection.GetStream();
                    // The 500 ms read timeout keeps the loop from blocking, so the deadline below
                    // is checked regularly. A timed-out read leaves bytesRead at 0.
                    tcpStream.ReadTimeout = 500; // Time out sur le read, si pas de reception, l'exception managé n'a pas d'importance
                    do
                    {
                        int bytesRead = 0;
                        try
                        {
                            bytesRead = tcpStream.Read(receiveBufferTcp, 0, receiveBufferTcp.Length);
                        }
                        catch
                        {
                        }
                        if (bytesRead > 0)
                        {
                            ReceivedDataAll.AddRange(receiveBufferTcp.Take(bytesRead));
                            // All data received so far is searched from position 0, so an end
                            // sequence split across two reads is still found.
                            if (cPeripheralTools.PositionInArray(ReceivedDataAll.ToArray(), 0, Parameters.WaitEndResponseSequence) >= 0)
                            {
                                // LastResponseContent is only set when the sequence is found. If
                                // the deadline passes first, it stays null and no exception is
                                // recorded.
                                LastResponseContent = ReceivedDataAll.ToArray();
                                break;
                            }
                        }
                    } while (DateTime.Now < start.AddMilliseconds(Parameters.ResponseTimeout + 5000));   // 5s de plus, au cas où, c'est normalement géré avec le read timeout
                }
                // This point is also reached after a timeout without a reply, so the socket is
                // always shut down unless an exception was thrown earlier.
                clientConnection.Client.Shutdown(SocketShutdown.Both);
                clientConnection.Client.Close();
                clientConnection.Close();
            }
            catch (Exception ex)
            {
                // Connection, DNS and send failures all end up here. Callers must check
                // LastException, since no exception leaves this method.
                LastException = ex;
            }
        }

        /// <summary>
        /// Returns true only when the post succeeded. On failure the response is an empty string
        /// and the error is in LastException.
        /// </summary>
        public bool SendContentWeb(String Address, String Text, out String ResponseContent)
        {
            ResponseContent = "";
            bool Result = false;
            try
            {

                using (WebClient webc = new WebClient())
                {
                    webc.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    // UploadData posts by default. The text is sent as UTF-8 bytes and the reply
                    // is decoded as UTF-8.
                    byte[] response = webc.UploadData(new Uri(Address, UriKind.Absolute), new UTF8Encoding().GetBytes(Text));
                    ResponseContent = System.Text.Encoding.UTF8.GetString(response);
                }
                Result = true;
            }
            catch (Exception ex)
            {
                LastException = ex;
            }
            return Result;
        }

        public String GetAddressFromURL(String URL)
        {
            if (!String.IsNullOrEmpty(URL))
            {
                // "host:8080" splits into "host" and "8080". A string with more colons, such as
                // "a:b:c", gives "a" here.
                String[] Parts = URL.Split(':');
                if (Parts.Length > 1)
                {
                    String Resultat = "";
                    for (int i = 0; i < Parts.Length - 1; i++)
                    {
                        Resultat = Resultat + Parts[i];
                    }
                    return Parts[0];
                }
            }
            // A null or empty input, or one without ':', is returned unchanged.
            return URL;
        }

        public String GetPortFromURL(String URL)
        {
            if (!String.IsNullOrEmpty(URL))
            {
                String[] Parts = URL.Split(':');
                if (Parts.Length > 1)
                {
                    // Returns the second part only, so "a:b:c" gives "b" and "host:8080" gives
                    // "8080".
                    return Parts[1];
                }
            }
            // An empty string means no port was found.
            return "";
        }
    }
}
