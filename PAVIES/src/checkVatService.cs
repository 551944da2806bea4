using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace PAVIES.Exact.Web.Search.EU
{
    /// <summary>
    /// Client proxy of the EU VIES checkVat SOAP service; its address is the
    /// checkVatService_Url setting of the program's config.
    /// </summary>
    [WebServiceBinding(Name = "checkVatBinding", Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat")]
    public class checkVatService : SoapHttpClientProtocol
    {
        public checkVatService()
        {
            this.Url = global::PAVIES.Properties.Settings.Default.checkVatService_Url;
        }

        /// <summary>All five values travel both ways, as frmVIES passes them.</summary>
        [SoapDocumentMethod("", RequestNamespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", ResponseNamespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("requestDate", DataType = "date")]
        public DateTime checkVat(ref string countryCode, ref string vatNumber, ref bool valid, ref string name, ref string address)
        {
            object[] results = this.Invoke("checkVat", new object[] { countryCode, vatNumber, valid, name, address });
            countryCode = (string)results[1];
            vatNumber = (string)results[2];
            valid = (bool)results[3];
            name = (string)results[4];
            address = (string)results[5];
            return (DateTime)results[0];
        }
    }
}
