<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_default.aspx.cs" Inherits="WebApplication1._default" %>
<%@ Register Src="SubsModifier.ascx" TagName="SubsModifier" TagPrefix="uc1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Subscription Modifier</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:SubsModifier ID="SubsModifier1" runat="server" />
    </form>
</body>
</html>
