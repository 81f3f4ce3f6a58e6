<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.relatorios_de_taloes" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Relatório de Talões</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:ScriptManager ID="MainScriptManager" runat="server" />
        <telerik:RadCodeBlock ID="RCBHtmlCodeControl1" runat="server"></telerik:RadCodeBlock>
        <asp:Label ID="labError" runat="server" ForeColor="Red" />
        <telerik:ReportViewer ID="ReportViewer1" runat="server" />
    </form>
</body>
</html>
