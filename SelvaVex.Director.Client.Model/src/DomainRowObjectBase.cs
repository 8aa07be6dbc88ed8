/*
 * Adds to the SOAP-backed base the data row the object wraps. The Domain pulse calls SetRow with
 * each fresh row, so readers of Row see the data from the latest pulse.
 */
using SelvaVex.Connection;

using SelvaVex.Extensions;



using System.Security.Principal;

using System.Web.Services.Protocols;



namespace SelvaVex.Director.Client.Model

{
    public abstract class DomainRowObjectBase<T, Trow> : DomainObjectBase<T> where T : SoapHttpClientProtocol, new()

    {

        static string _userName;



        public DomainRowObjectBase(Domain domain, Trow row)

            : base(domain)

        {

            Row = row;

        }

        protected Trow Row { get; private set; }

        internal virtual void SetRow(Trow row)

        {

            Row = row;

        }



    }



}
