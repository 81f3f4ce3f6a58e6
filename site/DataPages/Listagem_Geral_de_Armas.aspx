<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Listagem_Geral_de_Armas" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Listagem Geral de Armas</title>
    <script type="text/javascript" src="../Scripts/gcm.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2>Listagem Geral de Armas</h2>
            <asp:Label ID="labError" runat="server" ForeColor="Red" />
            <p>
                <telerik:RadLabel ID="Label1" runat="server" Text="Pesquisar:" />
                <span id="___DIVtxtPesquisa" runat="server"><telerik:RadTextBox ID="txtPesquisa" runat="server" /></span>
                <asp:Button ID="Button1" runat="server" Text="Pesquisar" />
            </p>
            <table>
                <asp:Repeater ID="Repeater1" runat="server">
                    <HeaderTemplate><tr><th>ID</th><th>Nº REGISTRO</th><th>Nº DA ARMA</th><th>Nº SINARM</th><th>ESPÉCIE</th><th>MODELO</th><th>CALIBRE</th><th>MARCA</th><th>COMPRIMENTO DO CANO</th><th></th></tr></HeaderTemplate>
                    <ItemTemplate>
                        <tr><td><telerik:RadLabel ID="Label3" runat="server" /></td><td><telerik:RadLabel ID="Label6" runat="server" /></td><td><telerik:RadLabel ID="Label9" runat="server" /></td><td><telerik:RadLabel ID="Label12" runat="server" /></td><td><telerik:RadLabel ID="Label15" runat="server" /></td><td><telerik:RadLabel ID="Label18" runat="server" /></td><td><telerik:RadLabel ID="Label21" runat="server" /></td><td><telerik:RadLabel ID="Label24" runat="server" /></td><td><telerik:RadLabel ID="Label27" runat="server" /></td>
                            <td><asp:Button ID="Button2" runat="server" Text="Abrir" OnClick="___Button2_OnClick" UseSubmitBehavior="false" /></td></tr>
                    </ItemTemplate>
                    <AlternatingItemTemplate>
                        <tr><td><telerik:RadLabel ID="Label4" runat="server" /></td><td><telerik:RadLabel ID="Label7" runat="server" /></td><td><telerik:RadLabel ID="Label10" runat="server" /></td><td><telerik:RadLabel ID="Label13" runat="server" /></td><td><telerik:RadLabel ID="Label16" runat="server" /></td><td><telerik:RadLabel ID="Label19" runat="server" /></td><td><telerik:RadLabel ID="Label22" runat="server" /></td><td><telerik:RadLabel ID="Label25" runat="server" /></td><td><telerik:RadLabel ID="Label28" runat="server" /></td>
                            <td><asp:Button ID="Button3" runat="server" Text="Abrir" OnClick="___Button3_OnClick" UseSubmitBehavior="false" /></td></tr>
                    </AlternatingItemTemplate>
                </asp:Repeater>
            </table>
            <asp:Panel ID="Pager1" runat="server">
                <asp:Button ID="__Pager1__Button1" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button2" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button3" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button4" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button5" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button6" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button7" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button8" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button9" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
            </asp:Panel>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
