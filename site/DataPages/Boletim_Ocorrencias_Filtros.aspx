<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Boletim_Ocorrencias_Filtros" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Boletim de Ocorrências</title>
    <script type="text/javascript" src="../Scripts/gcm.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2>Boletim de Ocorrências</h2>
            <asp:Label ID="labError" runat="server" ForeColor="Red" />
            <p>
                <telerik:RadLabel ID="Label1" runat="server" Text="Bairro:" />
                <telerik:RadTextBox ID="RadTextBox1" runat="server" />
                <telerik:RadLabel ID="Label2" runat="server" Text="De:" />
                <telerik:RadDateTimePicker ID="DatePicker1" runat="server" />
                <telerik:RadLabel ID="Label3" runat="server" Text="Até:" />
                <telerik:RadDateTimePicker ID="DatePicker2" runat="server" />
                <asp:Button ID="Button1" runat="server" Text="Pesquisar" OnClick="___Button1_OnClick" />
            </p>
            <telerik:RadGrid ID="Grid1" runat="server" AllowPaging="true" AllowSorting="true" AllowFilteringByColumn="true" PageSize="10"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
                OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="ID" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" HeaderStyle-Width="20px" />
                        <telerik:GridBoundColumn UniqueName="GridColumn7" DataField="ID" HeaderText="ID" />
                        <telerik:GridBoundColumn UniqueName="GridColumn1" DataField="BOL_NUMERO" HeaderText="BOL_NUMERO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn8" DataField="TALAO" HeaderText="TALAO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn2" DataField="VIATURA" HeaderText="VIATURA" />
                        <telerik:GridBoundColumn UniqueName="GridColumn3" DataField="BAIRRO" HeaderText="BAIRRO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn4" DataField="CIDADE" HeaderText="CIDADE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn5" DataField="NATUREZA_INICIO" HeaderText="NATUREZA_INICIO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn9" DataField="ATENDENTE" HeaderText="ATENDENTE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn12" DataField="TELEFONE" HeaderText="TELEFONE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn13" DataField="TIPO_LOGRADOURO" HeaderText="TIPO_LOGRADOURO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn14" DataField="LOGRADOURO" HeaderText="LOGRADOURO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn15" DataField="UF" HeaderText="UF" />
                        <telerik:GridBoundColumn UniqueName="GridColumn16" DataField="CEP" HeaderText="CEP" />
                        <telerik:GridDateTimeColumn UniqueName="GridColumn18" DataField="DATA" HeaderText="DATA" DataFormatString="{0:dd/MM/yyyy}" />
                        <telerik:GridDateTimeColumn UniqueName="GridColumn19" DataField="DATA_FIM" HeaderText="DATA_FIM" DataFormatString="{0:dd/MM/yyyy}" />
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" ConfirmText="Excluir este registro?" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
