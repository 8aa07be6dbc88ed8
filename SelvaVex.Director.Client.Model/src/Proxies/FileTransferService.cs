/*
 * SOAP client for the master's file transfer web service. Each method makes a document-style call
 * through SoapHttpClientProtocol.Invoke in the service namespace and unboxes the first element of
 * the returned array. An upload starts with Put_Initiate and then sends data blocks with
 * Put_Append at given offsets. A download names the remote file in Get_Initiate and reads blocks
 * with Get_Append.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace SelvaVex.Director.Client.Model.FileTransferProxy
{
    /// <summary>
    /// Client of the master's file transfer service: files move in blocks under a name the server gives.
    /// </summary>
    [WebServiceBinding(Name = "FileTransferServiceSoap", Namespace = ProxyDataSet.ServiceNamespace)]
    public class FileTransferService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Get_Initiate", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public long Get_Initiate(string remoteFileName)
        {
            return (long)Invoke("Get_Initiate", new object[] { remoteFileName })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Get_Append", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public byte[] Get_Append(string remoteFileName, int blockSize, int offset)
        {
            return (byte[])Invoke("Get_Append", new object[] { remoteFileName, blockSize, offset })[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "EraseRemoteFile", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void EraseRemoteFile(string remoteFileName)
        {
            Invoke("EraseRemoteFile", new object[] { remoteFileName });
        }

        /// <summary>
        /// Takes no file name; the returned string is the name that later Put_Append calls must
        /// pass.
        /// </summary>
        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Put_Initiate", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public string Put_Initiate()
        {
            return (string)Invoke("Put_Initiate", new object[0])[0];
        }

        [SoapDocumentMethod(ProxyDataSet.ServiceNamespace + "Put_Append", RequestNamespace = ProxyDataSet.ServiceNamespace, ResponseNamespace = ProxyDataSet.ServiceNamespace)]
        public void Put_Append(string remoteFileName, byte[] data, long offset)
        {
            Invoke("Put_Append", new object[] { remoteFileName, data, offset });
        }
    }
}
