<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tokens.aspx.cs" Inherits="CYLEDOR.Web.tokens" %>
<!DOCTYPE html>
<html>
<head><title>tokens</title></head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
