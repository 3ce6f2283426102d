/*
 * Looks up a report server subscription by the id typed in, shows its delivery fields,
 * description, schedule XML and report parameters for editing, and writes the edited values back.
 * BtGetSubs_Click fills the fixed fields and builds one label and text box pair per parameter name
 * in pSubsPar, saving those names in Session["ParList"]. On later postbacks Page_Init rebuilds the
 * pairs with the same IDs before post data is loaded, so BtUpdSubs_Click can read the edited
 * parameter boxes. The update handler fetches the subscription again, overlays the form values,
 * and sends the result with SetSubscriptionProperties.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using System.Drawing.Design;
using System.Web.UI.Design.WebControls.WebParts;
using WebApplication1.InfoportReportService;

namespace WebApplication1
{
    public partial class SubsModifier : System.Web.UI.UserControl
    {
        /// <summary>
        /// Created anew on every request in Page_Load, which runs before the button handlers that
        /// use it.
        /// </summary>
        ReportingService2006 rs;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Dynamically added controls are not kept between requests, so each pair is recreated
            // here on every postback for which a parameter list was stored.
            if(IsPostBack == true && (Session["ParList"]!= null))
            {
                ArrayList pList = (ArrayList)Session["ParList"];
                for (int i = 0; i < pList.Count;i++ )
                {
                    Label l = new Label();
                    this.pSubsPar.Controls.Add(l);
                    // These IDs must match the ones set in BtGetSubs_Click, because
                    // BtUpdSubs_Click recovers each parameter name from the "tb" prefix.
                    l.ID = "lbl" + pList[i];
                    l.EnableViewState = true;

                    TextBox tb = new TextBox();
                    this.pSubsPar.Controls.Add(tb);
                    tb.ID = "tb" + pList[i];
                    tb.EnableViewState = true;
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first load clears the message here, and each handler clears it again
            // itself.
            if (!IsPostBack)
            {
                lblError.Text = "";
            }

            // The proxy takes its URL from the web service URL in Settings.
            rs = new ReportingService2006();
            // Report server calls run under the credentials of the identity that is processing the
            // request.
            rs.Credentials = System.Net.CredentialCache.DefaultCredentials;
        }
        protected void BtGetSubs_Click(object sender, EventArgs e)
        {
            ExtensionSettings extSettings;
            String descr;
            ParameterValue[] Parameters = null;
            ParameterValueOrFieldReference[] Refs = null;
            ActiveState active;
            String stat;
            String eventType;
            String matchData;
            
            lblError.Text = "";
            String owner;
            bool found = false;
            ArrayList ParListCopy = new ArrayList();
            try
            {
                // Any exception from this call or the steps that follow ends in the catch below
                // and is reported as an invalid id.
                owner = rs.GetSubscriptionProperties(this.tbEnterSubsID.Text.Trim(), out extSettings, out descr, out active, out stat, out eventType, out matchData, out Parameters);
                if (owner != null)
                {
                    // The cast below requires every delivery setting entry to be a ParameterValue,
                    // and any other kind throws into the outer catch.
                    Refs = extSettings.ParameterValues;
                    if (Refs != null)
                    {
                        foreach (ParameterValueOrFieldReference Ref in Refs)
                        {
                            ParameterValue pV = (ParameterValue)Ref;
                            // Names are compared case-sensitively, and setting names outside these
                            // seven are not shown.
                            if (pV.Name.Equals("TO"))
                                tbTO.Text = pV.Value;
                            if (pV.Name.Equals("CC"))
                                tbCC.Text = pV.Value;
                            if (pV.Name.Equals("BCC"))
                                tbBCC.Text = pV.Value;
                            if (pV.Name.Equals("ReplyTo"))
                                tbReplyTo.Text = pV.Value;
                            if (pV.Name.Equals("Subject"))
                                tbSub.Text = pV.Value;
                            if (pV.Name.Equals("Comment"))
                                tbComment.Text = pV.Value;
                            if (pV.Name.Equals("Priority"))
                                tbPriority.Text = pV.Value;
                        }
                    }
                    // The schedule XML is shown raw and is sent back unchanged unless the user
                    // edits it.
                    tbSchXML.Value = matchData;

                    tbDesc.Text = descr;
                    // Parameter controls left from an earlier lookup or rebuilt by Page_Init are
                    // dropped, so only this lookup's values are shown and listed.
                    pSubsPar.Controls.Clear();
                    if (Parameters != null)
                    {
                        foreach (ParameterValue param in Parameters)
                        {
                            // This is reset for each parameter so that a match for an earlier name
                            // does not suppress a new pair.
                            found = false;
                            // Count > 1 means a pair from an earlier value of this lookup
                            // exists; a second value for a name is appended with a comma, e.g.
                            // "A" then "B" gives "A,B".
                            if (pSubsPar.Controls.Count > 1)
                            {
                                foreach (Control c in pSubsPar.Controls)
                                {
                                    // A text box ID of "tb" plus the name identifies the pair that
                                    // already holds this parameter.
                                    if (c.ID == "tb" + param.Name)
                                    {
                                        ((TextBox)c).Text = ((TextBox)c).Text + "," + param.Value;
                                        found = true;
                                        break;
                                    }
                                }
                            }
                            // The first value for a name creates its pair, and the name is
                            // recorded once so Page_Init rebuilds one pair per name.
                            if (!found)
                            {
                                Label l = new Label();
                                this.pSubsPar.Controls.Add(l);
                                l.Text = param.Name + ": ";
                                l.ID = "lbl" + param.Name;
                                l.EnableViewState = true;

                                TextBox tb = new TextBox();
                                this.pSubsPar.Controls.Add(tb);
                                tb.Text = param.Value;
                                tb.ID = "tb" + param.Name;
                                tb.EnableViewState = true;

                                ParListCopy.Add(param.Name);
                            }
                        }
                        // The list is stored only when the subscription returned parameters.
                        Session["ParList"] = ParListCopy;
                    }
                }
                else
                {
                    // A null owner is treated the same as a lookup that throws.
                    lblError.Text = "Please enter a valid subscription id";
                }

            }
            catch (Exception)
            {
                lblError.Text = "Please enter a valid subscription id";
            }
        }
        protected void BtUpdSubs_Click(object sender, EventArgs e)
        {
            ExtensionSettings extSettings;
            String descr;
            ParameterValue[] Parameters = null;
            ParameterValueOrFieldReference[] Refs = null;
            ActiveState active;
            String stat;
            String eventType;
            String matchData;

            lblError.Text = "";
            String owner;
            int paramCount = 0;
            try
            {
                // Fetching again gives the current extension settings and event type, so only the
                // fields on the form are overwritten before saving.
                owner = rs.GetSubscriptionProperties(this.tbEnterSubsID.Text.Trim(), out extSettings, out descr, out active, out stat, out eventType, out matchData, out Parameters);
                if (owner != null)
                {
                    Refs = extSettings.ParameterValues;
                    if (Refs != null)
                    {
                        foreach (ParameterValueOrFieldReference Ref in Refs)
                        {
                            ParameterValue pV = (ParameterValue)Ref;
                            if (pV.Name.Equals("TO"))
                                pV.Value = tbTO.Text;
                            if (pV.Name.Equals("CC"))
                                pV.Value = tbCC.Text;
                            if (pV.Name.Equals("BCC"))
                                pV.Value = tbBCC.Text;
                            if (pV.Name.Equals("ReplyTo"))
                                pV.Value = tbReplyTo.Text;
                            if (pV.Name.Equals("Subject"))
                                pV.Value = tbSub.Text;
                            if (pV.Name.Equals("Comment"))
                                pV.Value = tbComment.Text;
                            if (pV.Name.Equals("Priority"))
                                pV.Value = tbPriority.Text;
                        }
                    }
                    // The schedule and description come from the form, replacing the fetched
                    // values.
                    matchData = tbSchXML.Value;
                    descr = tbDesc.Text.Trim();
                    paramCount = 0;
                    // The first pass only counts values so the array can be sized, and the second
                    // pass fills it. For example, boxes holding "A,B" and "C" give three entries.
                    // An empty box still counts as one empty value.
                    foreach (Control c in pSubsPar.Controls)
                    {
                        if(c.ID.StartsWith("tb"))
                        {
                            string[] vals = ((TextBox)c).Text.Split(',');
                            foreach (String v in vals)
                            {
                                paramCount = paramCount + 1;
                            }
                        }
                    }
                    Parameters = new ParameterValue[paramCount];
                    paramCount = 0;
                    foreach (Control c in pSubsPar.Controls)
                    {
                        if (c.ID.StartsWith("tb"))
                        {
                            // The "tb" prefix is removed to get back the parameter name, for
                            // example "tbRegion" becomes "Region".
                            String prName = c.ID.Substring(2);
                            // A value that contains a comma is sent as separate values for the
                            // same name.
                            string[] vals = ((TextBox)c).Text.Split(',');
                            foreach (String v in vals)
                            {
                                Parameters[paramCount] = new ParameterValue();
                                Parameters[paramCount].Name = prName;
                                Parameters[paramCount].Value = v;
                                paramCount = paramCount + 1;
                            }
                        }
                    }

                    try
                    {
                        // A failure here gets its own message, separate from a failed lookup.
                        rs.SetSubscriptionProperties(this.tbEnterSubsID.Text.Trim(), extSettings, descr, eventType, matchData, Parameters);
                        lblError.Text = "Subscription Updated.";
                        // Once the list is cleared, the next postback no longer rebuilds the
                        // parameter pairs, although the current request still renders them,
                        // blanked below.
                        Session["ParList"] = null;
                        this.tbBCC.Text = "";
                        this.tbCC.Text = "";
                        this.tbComment.Text = "";
                        this.tbPriority.Text = "";
                        this.tbReplyTo.Text = "";
                        this.tbSchXML.Value = "";
                        this.tbSub.Text = "";
                        this.tbTO.Text = "";
                        // Only the parameter text boxes are blanked, and their labels keep the
                        // parameter names.
                        foreach (Control c in pSubsPar.Controls)
                        {
                            if (c.ID.StartsWith("tb"))
                            {   
                               ((TextBox)c).Text = "";    
                            }
                        }
                        


                    }
                    catch (Exception)
                    {
                        lblError.Text = "Please check entered subscription properties.";
                    }
                }
                else
                {
                    lblError.Text = "Please enter a valid subscription id";
                }

            }
            catch (Exception)
            {
                lblError.Text = "Please enter a valid subscription id";
            }
        }
    }
}
