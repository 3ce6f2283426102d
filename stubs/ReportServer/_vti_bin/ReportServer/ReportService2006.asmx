<%@ WebService Language="C#" Class="ReportingService2006" %>
// Stand-in for the report server's subscription web service: only the two methods the
// application calls. Subscriptions come from App_Data/Subscriptions.xml and are held in memory
// while it runs; updates are not written back to the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Xml;
using System.Xml.Serialization;

[WebService(Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2006/03/reportingservices")]
public class ReportingService2006 : WebService
{
    static Dictionary<string, Subscription> subscriptions;

    static Subscription Find(string id)
    {
        lock (typeof(ReportingService2006))
        {
            if (subscriptions == null)
            {
                subscriptions = new Dictionary<string, Subscription>();
                using (var file = File.OpenRead(HttpRuntime.AppDomainAppPath + "App_Data/Subscriptions.xml"))
                    foreach (var s in (Subscription[])new XmlSerializer(typeof(Subscription[])).Deserialize(file))
                        subscriptions[s.ID] = s;
            }
            Subscription found;
            if (id == null || !subscriptions.TryGetValue(id, out found))
                throw new ArgumentException("The subscription cannot be found: " + id);
            return found;
        }
    }

    [WebMethod]
    [return: XmlElement("Owner")]
    public string GetSubscriptionProperties(string SubscriptionID, out ExtensionSettings ExtensionSettings, out string Description, out ActiveState Active, out string Status, out string EventType, out string MatchData, out ParameterValue[] Parameters)
    {
        Subscription s = Find(SubscriptionID);
        lock (s)
        {
            ExtensionSettings = s.ExtensionSettings;
            Description = s.Description;
            Active = new ActiveState();
            Status = s.Status;
            EventType = s.EventType;
            MatchData = s.MatchData;
            Parameters = s.Parameters;
            return s.Owner;
        }
    }

    [WebMethod]
    public void SetSubscriptionProperties(string SubscriptionID, ExtensionSettings ExtensionSettings, string Description, string EventType, string MatchData, ParameterValue[] Parameters)
    {
        Subscription s = Find(SubscriptionID);
        // A schedule that is not well-formed XML is refused.
        new XmlDocument().LoadXml(MatchData);
        lock (s)
        {
            s.ExtensionSettings = ExtensionSettings;
            s.Description = Description;
            s.EventType = EventType;
            s.MatchData = MatchData;
            s.Parameters = Parameters;
        }
    }
}

public class Subscription
{
    [XmlAttribute] public string ID;
    public string Owner, Description, Status, EventType, MatchData;
    public ExtensionSettings ExtensionSettings;
    public ParameterValue[] Parameters;
}

public class ExtensionSettings
{
    public string Extension;
    public ParameterValueOrFieldReference[] ParameterValues;
}

[XmlInclude(typeof(ParameterValue))]
public class ParameterValueOrFieldReference
{
}

public class ParameterValue : ParameterValueOrFieldReference
{
    public string Name, Value;
}

public class ActiveState
{
}
