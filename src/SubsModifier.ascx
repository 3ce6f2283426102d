<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SubsModifier.ascx.cs" Inherits="WebApplication1.SubsModifier" %>
<asp:Label ID="lblError" runat="server" ForeColor="Red"></asp:Label><br />
<asp:Label ID="lblEnterSubsID" runat="server" Text="Subscription ID:"></asp:Label>
<asp:TextBox ID="tbEnterSubsID" runat="server"></asp:TextBox>
<asp:Button ID="btGetSubs" runat="server" Text="Get Subscription" OnClick="BtGetSubs_Click" /><br />
<asp:Label ID="lblSubsDelDet" runat="server" Text="Delivery Settings" Font-Bold="true"></asp:Label><br />
<asp:Label ID="lblTO" runat="server" Text="To:"></asp:Label>
<asp:TextBox ID="tbTO" runat="server"></asp:TextBox><br />
<asp:Label ID="lblCC" runat="server" Text="Cc:"></asp:Label>
<asp:TextBox ID="tbCC" runat="server"></asp:TextBox><br />
<asp:Label ID="lblBCC" runat="server" Text="Bcc:"></asp:Label>
<asp:TextBox ID="tbBCC" runat="server"></asp:TextBox><br />
<asp:Label ID="lblReplyTo" runat="server" Text="Reply-To:"></asp:Label>
<asp:TextBox ID="tbReplyTo" runat="server"></asp:TextBox><br />
<asp:Label ID="lblSub" runat="server" Text="Subject:"></asp:Label>
<asp:TextBox ID="tbSub" runat="server"></asp:TextBox><br />
<asp:Label ID="lblPriority" runat="server" Text="Priority:"></asp:Label>
<asp:TextBox ID="tbPriority" runat="server"></asp:TextBox><br />
<asp:Label ID="lblComment" runat="server" Text="Comment:"></asp:Label>
<asp:TextBox ID="tbComment" runat="server"></asp:TextBox><br />
<asp:Label ID="lblDesc" runat="server" Text="Description:"></asp:Label>
<asp:TextBox ID="tbDesc" runat="server"></asp:TextBox><br />
<asp:Label ID="lblSubsSchDet" runat="server" Text="Schedule" Font-Bold="true"></asp:Label><br />
<asp:Label ID="lblSchXML" runat="server" Text="Schedule XML:"></asp:Label><br />
<textarea id="tbSchXML" runat="server" rows="8" cols="80"></textarea><br />
<asp:Label ID="lblParDet" runat="server" Text="Report Parameters" Font-Bold="true"></asp:Label><br />
<asp:PlaceHolder ID="pSubsPar" runat="server"></asp:PlaceHolder><br />
<asp:Button ID="BtUpdSubs" runat="server" Text="Update Subscription" OnClick="BtUpdSubs_Click" />
