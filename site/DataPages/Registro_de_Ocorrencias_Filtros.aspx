<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Registro_de_Ocorrencias_Filtros" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Registro de Ocorrências</title>
    <script type="text/javascript" src="../Scripts/gcm.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2>Registro de Ocorrências</h2>
            <asp:Label ID="labError" runat="server" ForeColor="Red" />
            <p>
                <telerik:RadLabel ID="Label1" runat="server" Text="Bairro:" />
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
                <MasterTableView DataKeyNames="ID_REG_OCOR" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" HeaderStyle-Width="20px" />
                        <telerik:GridBoundColumn UniqueName="GridColumn1" DataField="ID_REG_OCOR" HeaderText="ID_REG_OCOR" />
                        <telerik:GridBoundColumn UniqueName="GridColumn2" DataField="REG_NUM_TALAO" HeaderText="REG_NUM_TALAO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn3" DataField="VIATURA" HeaderText="VIATURA" />
                        <telerik:GridBoundColumn UniqueName="GridColumn5" DataField="REG_PRIORIDADE" HeaderText="REG_PRIORIDADE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn6" DataField="BAIRRO" HeaderText="BAIRRO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn7" DataField="CIDADE" HeaderText="CIDADE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn8" DataField="REG_NATUREZA" HeaderText="REG_NATUREZA" />
                        <telerik:GridBoundColumn UniqueName="GridColumn9" DataField="REG_NATUREZA_FINAL" HeaderText="REG_NATUREZA_FINAL" />
                        <telerik:GridDateTimeColumn UniqueName="GridColumn10" DataField="REG_DATA" HeaderText="REG_DATA" DataFormatString="{0:dd/MM/yyyy}" />
                        <telerik:GridDateTimeColumn UniqueName="GridColumn11" DataField="REG_DATA_FINAL" HeaderText="REG_DATA_FINAL" DataFormatString="{0:dd/MM/yyyy}" />
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" ConfirmText="Excluir este registro?" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
