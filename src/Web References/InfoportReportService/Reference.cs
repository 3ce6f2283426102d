/*
 * SOAP client for a report server's subscription endpoint that reads and writes the properties of
 * one subscription. The constructor takes the endpoint address from application settings. Each
 * method packs its arguments into an object array for Invoke, which sends them as wrapped, literal
 * SOAP and returns the response parts in element order. The data classes are XML-serialized in the
 * reporting-services namespace. XmlInclude on ParameterValueOrFieldReference lets the serializer
 * accept ParameterValue wherever the base type is declared.
 */
namespace WebApplication1.InfoportReportService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.Web.Services.WebServiceBindingAttribute(Name="ReportingService2006Soap", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2006/03/reportingservices")]
    public partial class ReportingService2006 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public ReportingService2006() {
            // The address comes from the generated settings entry, so pointing the client at
            // another server is a configuration change rather than a code change.
            this.Url = global::WebApplication1.Properties.Settings.Default.WebApplication1_InfoportReportService_ReportingService2006;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/sqlserver/reporting/2006/03/reportingservices/GetSubscriptionProperties", RequestNamespace="http://schemas.microsoft.com/sqlserver/reporting/2006/03/reportingservices", ResponseNamespace="http://schemas.microsoft.com/sqlserver/reporting/2006/03/reportingservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Owner")]
        public string GetSubscriptionProperties(string SubscriptionID, out ExtensionSettings ExtensionSettings, out string Description, out ActiveState Active, out string Status, out string EventType, out string MatchData, out ParameterValue[] Parameters) {
            // Invoke returns the response elements in order: index 0 is the Owner return value,
            // and indexes 1 to 7 are the out parameters in their declared order.
            object[] results = this.Invoke("GetSubscriptionProperties", new object[] {
                        SubscriptionID});
            // Each cast relies on the response part having the expected type; a null part stays
            // null because every target type here is a reference type.
            ExtensionSettings = ((ExtensionSettings)(results[1]));
            Description = ((string)(results[2]));
            Active = ((ActiveState)(results[3]));
            Status = ((string)(results[4]));
            EventType = ((string)(results[5]));
            MatchData = ((string)(results[6]));
            Parameters = ((ParameterValue[])(results[7]));
            // Owner is read last because every out parameter must be assigned before the method
            // returns.
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/sqlserver/reporting/2006/03/reportingservices/SetSubscriptionProperties", RequestNamespace="http://schemas.microsoft.com/sqlserver/reporting/2006/03/reportingservices", ResponseNamespace="http://schemas.microsoft.com/sqlserver/reporting/2006/03/reportingservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetSubscriptionProperties(string SubscriptionID, ExtensionSettings ExtensionSettings, string Description, string EventType, string MatchData, ParameterValue[] Parameters) {
            // The array order must match the parameter order of the request; Active and Status are
            // not sent, since they only come back from GetSubscriptionProperties.
            this.Invoke("SetSubscriptionProperties", new object[] {
                        SubscriptionID,
                        ExtensionSettings,
                        Description,
                        EventType,
                        MatchData,
                        Parameters});
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2006/03/reportingservices")]
    public partial class ExtensionSettings {
        
        public string Extension;
        
        /// <summary>
        /// The array is typed to the base class, so its elements can be ParameterValue instances;
        /// the serializer marks these with their derived type.
        /// </summary>
        public ParameterValueOrFieldReference[] ParameterValues;
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ParameterValue))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2006/03/reportingservices")]
    public partial class ParameterValueOrFieldReference {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2006/03/reportingservices")]
    public partial class ParameterValue : ParameterValueOrFieldReference {
        
        /// <summary>
        /// Name and Value are plain strings and are serialized as elements of the same names.
        /// </summary>
        public string Name;
        
        public string Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2006/03/reportingservices")]
    public partial class ActiveState {
    }
}
