<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Listagem_Geral_de_Ocorrencias" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Listagem Geral de Ocorrências</title>
    <script type="text/javascript" src="../Scripts/gcm.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.min.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.validationEngine.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2>Listagem Geral de Ocorrências</h2>
            <asp:Label ID="labError" runat="server" ForeColor="Red" />
            <telerik:RadGrid ID="Grid1" runat="server" AllowPaging="true" AllowSorting="true" AllowFilteringByColumn="true" PageSize="10"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
                OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="OCO_ID" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" HeaderStyle-Width="20px" />
                        <telerik:GridBoundColumn UniqueName="GridColumn1" DataField="OCO_ID" HeaderText="ID" />
                        <telerik:GridBoundColumn UniqueName="GridColumn2" DataField="OCO_CODIGO" HeaderText="CODIGO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn3" DataField="OCO_OCORRENCIA" HeaderText="OCORRENCIA" />
                        <telerik:GridBoundColumn UniqueName="GridColumn4" DataField="OCO_CLASSIFICACAO" HeaderText="CLASSIFICACAO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn5" DataField="OCO_LEI" HeaderText="LEI" />
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" ConfirmText="Excluir este registro?" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
