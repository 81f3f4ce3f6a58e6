<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.armaria_filtro" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Movimentação da Armaria</title>
    <script type="text/javascript" src="../Scripts/gcm.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2>Movimentação da Armaria</h2>
            <asp:Label ID="labError" runat="server" ForeColor="Red" />
            <p>
                <telerik:RadLabel ID="Label2" runat="server" Text="Armeiro:" />
                <telerik:RadTextBox ID="TextBoxBusca" runat="server" />
                <telerik:RadLabel ID="Label3" runat="server" Text="De:" />
                <telerik:RadDatePicker ID="TextDp1" runat="server" />
                <telerik:RadLabel ID="Label4" runat="server" Text="Até:" />
                <telerik:RadDatePicker ID="TextDp2" runat="server" />
                <asp:Button ID="Button1" runat="server" Text="Pesquisar" OnClick="___Button1_OnClick" />
                <asp:Button ID="Button2" runat="server" Text="Relatório" OnClick="___Button2_OnClick" />
            </p>
            <telerik:RadGrid ID="Grid1" runat="server" AllowPaging="true" AllowSorting="true" AllowFilteringByColumn="false" PageSize="10"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
                OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="ID_PASS_ARMARIA" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" HeaderStyle-Width="20px" />
                        <telerik:GridBoundColumn UniqueName="GridColumn1" DataField="ID_PASS_ARMARIA" HeaderText="ID_PASS_ARMARIA" />
                        <telerik:GridDateTimeColumn UniqueName="GridColumn2" DataField="DATA" HeaderText="DATA" DataFormatString="{0:dd/MM/yyyy}" />
                        <telerik:GridBoundColumn UniqueName="GridColumn15" DataField="HORARIO" HeaderText="HORARIO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn3" DataField="ARMEIRO" HeaderText="ARMEIRO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn4" DataField="SUPERVISOR" HeaderText="SUPERVISOR" />
                        <telerik:GridBoundColumn UniqueName="GridColumn5" DataField="PLANTAO" HeaderText="PLANTAO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn6" DataField="PISTOLA" HeaderText="PISTOLA" />
                        <telerik:GridBoundColumn UniqueName="GridColumn7" DataField="REVOLVER" HeaderText="REVOLVER" />
                        <telerik:GridBoundColumn UniqueName="GridColumn8" DataField="ESPINGARDA" HeaderText="ESPINGARDA" />
                        <telerik:GridBoundColumn UniqueName="GridColumn9" DataField="CARREGADOR" HeaderText="CARREGADOR" />
                        <telerik:GridBoundColumn UniqueName="GridColumn10" DataField="MUNICAO" HeaderText="MUNICAO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn11" DataField="RADIO" HeaderText="RADIO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn12" DataField="COLETE" HeaderText="COLETE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn13" DataField="ALGEMA" HeaderText="ALGEMA" />
                        <telerik:GridBoundColumn UniqueName="GridColumn14" DataField="TONFA" HeaderText="TONFA" />
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" ConfirmText="Excluir este registro?" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
