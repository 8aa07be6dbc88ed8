/*
 * Base for model objects that reach the Director through a SOAP proxy of type T. It holds the
 * owning Domain, a proxy that each subclass supplies, and the process's Windows account name.
 */
using SelvaVex.Extensions;



using System.Security.Principal;

using System.Web.Services.Protocols;



namespace SelvaVex.Director.Client.Model

{
    public abstract class DomainObjectBase<T> where T : SoapHttpClientProtocol, new()

    {



        static string _userName = WindowsIdentity.GetCurrent().Name;



        public DomainObjectBase(Domain domain)

        {

            Domain = domain;

        }

        protected string UserName { get { return _userName; } }

        public Domain Domain { get; private set; }



        protected abstract T Proxy { get; }



    }



}
