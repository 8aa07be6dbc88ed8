/*
 * ProxyFactory owns the connection state for the client model. Connect stores the connection and
 * portal credentials and discards any cached SOAP proxies. It then fetches application credentials
 * from the portal and pings the master service to verify the setup. Later, the Get…ProxyInstance
 * methods lazily build one proxy per service. They use the stored connection and app credentials,
 * so a proxy created before Connect has no URL, and one created after a reconnect points at the
 * new server.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using SelvaVex.Connection;
using MasterProxy = SelvaVex.Director.Client.Model.MasterProxy;
using TrackProxy = SelvaVex.Director.Client.Model.TrackProxy;
using FileTransferProxy = SelvaVex.Director.Client.Model.FileTransferProxy;
using System.Linq;

namespace SelvaVex.Director.Client.Model
{
    internal class ProxyFactory
    {
        private readonly Domain _domain;
        /// <summary>
        /// Credentials returned by the portal and applied to every SOAP proxy; null means the proxy
        /// falls back to default Windows credentials.
        /// </summary>
        private ICredentials _appCredentials;
        private MasterProxy.MasterService _masterProxy;
        private TrackProxy.TrackService _trackProxy;
        private FileTransferProxy.FileTransferService _fileTransferProxy;
        private IRemoteConnection _cn;
        /// <summary>
        /// Credentials sent to the portal; null in anonymous mode.
        /// </summary>
        private NetworkCredential _authCred;

        internal ProxyFactory(Domain domain)
        {
            _domain = domain;
        }

        public event EventHandler Connected;

        public void Connect(IRemoteConnection cn)
        {
            _cn = cn;
            _authCred = cn.Mode == RemoteConnectionMode.Anonymous ? null : new NetworkCredential(cn.User, cn.Password);
            // Cached proxies are disposed and cleared before authentication so that none keep the
            // previous server's URL or credentials; the next Get…ProxyInstance call rebuilds them.
            _appCredentials = null;
            if (_masterProxy != null)
            {
                _masterProxy.Dispose();
                _masterProxy = null;
            }
            if (_trackProxy != null)
            {
                _trackProxy.Dispose();
                _trackProxy = null;
            }
            if (_fileTransferProxy != null)
            {
                _fileTransferProxy.Dispose();
                _fileTransferProxy = null;
            }

            try
            {
                // Reads _cn and _authCred, so it must run after both are assigned above.
                var authService = GetPortalAuthenticationService();
                try
                {
                    _appCredentials = authService.GetAppCredentials();
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(
                        "Error calling Portal Authentication on url " + authService.Url, ex);
                }

                // The ping has a proxy of its own, so disposing it leaves the cached one usable.
                using (var svc = _SetupService<MasterProxy.MasterService>(Properties.Settings.Default.MasterUrlFormat, _appCredentials))
                {
                    try
                    {
                        svc.Ping();
                    }							
                    catch (Exception ex)
                    {
                        var cred = _appCredentials as NetworkCredential;
                        if (cred != null)
                        {
                            throw new ApplicationException(
                                "Error calling Master Service on url " + svc.Url + " with credential '" + cred.UserName +
                                "'", ex);
                        }
                        throw new ApplicationException("Error calling Master Service on url " + svc.Url, ex);
                    }
                }
            }
            catch
            {
                _cn = null;
                _authCred = null;
                throw;
            }
        }

        internal MasterProxy.MasterService GetMasterProxyInstance()
        {
            if (_masterProxy == null)
            {
                _masterProxy = _SetupService<MasterProxy.MasterService>(Properties.Settings.Default.MasterUrlFormat, _appCredentials);
            }
            return _masterProxy;
        }

        internal TrackProxy.TrackService GetTrackProxyInstance()
        {
            if (_trackProxy == null)
            {
                _trackProxy = _SetupService<TrackProxy.TrackService>(Properties.Settings.Default.TrackUrlFormat, _appCredentials);
            }
            return _trackProxy;
        }

        internal FileTransferProxy.FileTransferService GetFileTransferProxyInstance()
        {
            if (_fileTransferProxy == null)
            {
                _fileTransferProxy = _SetupService<FileTransferProxy.FileTransferService>(Properties.Settings.Default.FileTransferUrlFormat, _appCredentials);
            }
            return _fileTransferProxy;
        }

        internal PortalAuthenticationService GetPortalAuthenticationService()
        {
            var settings = Properties.Settings.Default;
            // Null before the first successful Connect or after a failed one.
            if (_cn == null)
            {
                return null;
            }

            if (_cn.AcceptUntrusted)
            {
                // An untrusted certificate is accepted from the master server's host only; every
                // other host is still validated.
                var host = new Uri(string.Format(settings.PortalUrlFormat, "https", _cn.MasterServer)).Host;
                // ServicePointManager's callback is process-wide, so this choice affects every
                // HTTPS request in the process until the next call replaces it. Certificates
                // without errors always pass. A certificate with errors passes only when the
                // request is an HttpWebRequest whose host matches the portal host, ignoring case.
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                    errors == SslPolicyErrors.None || string.Equals((sender as HttpWebRequest)?.RequestUri.Host, host, StringComparison.OrdinalIgnoreCase);
            }
            else 
	            ServicePointManager.ServerCertificateValidationCallback = null;

            // The portal URL always uses https and the full MasterServer value, whereas
            // _SetupService honours the SSL flag and keeps only the part before the first '/'.
            return new PortalAuthenticationService(
                string.Format(settings.PortalUrlFormat, "https", _cn.MasterServer),
                _authCred, _cn?.AcceptUntrusted??false);
        }

        private T _SetupService<T>(string urlFormat, ICredentials creds)
            where T : SoapHttpClientProtocol, new()
        {
            // Without a connection the proxy is returned with its default URL and credentials
            // untouched.
            var retval = new T();
            if (_cn != null)
            {
                string scheme = _cn.SSL ? "https" : "http";
                // Only the host part is kept: for example, "srv01/portal" becomes "srv01" before
                // it is formatted into the URL.
                string server = _cn.MasterServer.Split('/').First();
                var url = string.Format(urlFormat, scheme, server);
                try
                { retval.Url = url; }
                catch (Exception ex)
                { throw new ApplicationException("Error initializing web service on URL: " + url, ex); }
                if (creds == null)
                {
                    retval.UseDefaultCredentials = true;
                }
                else
                {
                    retval.UseDefaultCredentials = false;
                    retval.Credentials = creds;
                }
            }
            return retval;
        }
    }
}
