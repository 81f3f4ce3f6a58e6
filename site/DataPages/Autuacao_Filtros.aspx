<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Autuacao_Filtros" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Autuações</title>
    <script type="text/javascript" src="../Scripts/gcm.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2>Autuações</h2>
            <asp:Label ID="labError" runat="server" ForeColor="Red" />
            <p>
                <telerik:RadLabel ID="Label1" runat="server" Text="Estabelecimento:" />
                <telerik:RadTextBox ID="RadTextBox1" runat="server" />
                <telerik:RadLabel ID="Label2" runat="server" Text="De:" />
                <telerik:RadDatePicker ID="DatePicker1" runat="server" />
                <telerik:RadLabel ID="Label3" runat="server" Text="Até:" />
                <telerik:RadDatePicker ID="DatePicker2" runat="server" />
                <asp:Button ID="Button1" runat="server" Text="Pesquisar" OnClick="___Button1_OnClick" />
                <asp:Button ID="Button2" runat="server" Text="Relatório" OnClick="___Button2_OnClick" />
            </p>
            <telerik:RadGrid ID="Grid1" runat="server" AllowPaging="true" AllowSorting="true" AllowFilteringByColumn="true" PageSize="10"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
                OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="NUM_AUTO" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" HeaderStyle-Width="20px" />
                        <telerik:GridBoundColumn UniqueName="GridColumn3" DataField="NUM_AUTO" HeaderText="NUM_AUTO" />
                        <telerik:GridDateTimeColumn UniqueName="GridColumn4" DataField="DATA" HeaderText="DATA" DataFormatString="{0:dd/MM/yyyy}" />
                        <telerik:GridBoundColumn UniqueName="GridColumn2" DataField="HORARIO" HeaderText="HORARIO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn5" DataField="TIPO_ESTABELECIMENTO" HeaderText="TIPO_ESTABELECIMENTO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn6" DataField="ESTABELECIMENTO" HeaderText="ESTABELECIMENTO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn7" DataField="PROPRIETARIO" HeaderText="PROPRIETARIO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn9" DataField="CNPJ" HeaderText="CNPJ" />
                        <telerik:GridBoundColumn UniqueName="GridColumn10" DataField="CPF" HeaderText="CPF" />
                        <telerik:GridBoundColumn UniqueName="GridColumn11" DataField="TIPO_LOGRADOURO" HeaderText="TIPO_LOGRADOURO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn12" DataField="LOGRADOURO" HeaderText="LOGRADOURO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn13" DataField="Nº" HeaderText="Nº" />
                        <telerik:GridBoundColumn UniqueName="GridColumn14" DataField="BAIRRO" HeaderText="BAIRRO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn15" DataField="CIDADE" HeaderText="CIDADE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn16" DataField="CEP" HeaderText="CEP" />
                        <telerik:GridBoundColumn UniqueName="GridColumn17" DataField="UF" HeaderText="UF" />
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" ConfirmText="Excluir este registro?" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
