<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Estoque_Filtros" %>
<script runat="server">
    // The text that a look-up row shows.
    protected string Display(System.Data.DataRow row) { return row == null ? "" : row["DISPLAY_FIELD"].ToString(); }
</script>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Estoque</title>
    <script type="text/javascript" src="../Scripts/gcm.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.min.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.validationEngine.js"></script>
    <script type="text/javascript">
        // The filter combos filter their column to the chosen item ("Todos", no value, clears the filter).
        function FilterGrid1(column, value) { __doPostBack('Grid1', 'Filter$' + column + '$' + (value ? 'EqualTo$' + value : 'NoFilter$')); }
        function FilterGridColumn3(value) { FilterGrid1('GridColumn3', value); }
        function FilterGridColumn4(value) { FilterGrid1('GridColumn4', value); }
        function FilterGridColumn8(value) { FilterGrid1('GridColumn8', value); }
        function FilterGridColumn18(value) { FilterGrid1('GridColumn18', value); }
    </script>
</head>
<body>
    <form id="Form1" runat="server">
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2>Estoque</h2>
            <asp:Label ID="labError" runat="server" ForeColor="Red" />
            <p><asp:Button ID="Button1" runat="server" Text="Relatório" OnClick="___Button1_OnClick" /></p>
            <telerik:RadGrid ID="Grid1" runat="server" AllowPaging="true" AllowSorting="true" AllowFilteringByColumn="true" PageSize="10"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
                OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="ESTOQUE_ID" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" HeaderStyle-Width="20px" />
                        <telerik:GridBoundColumn UniqueName="GridColumn1" DataField="ESTOQUE_ID" HeaderText="ID" />
                        <telerik:GridBoundColumn UniqueName="GridColumn10" DataField="ESTOQUE_N_PATRIMONIO" HeaderText="N_PATRIMONIO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn9" DataField="ESTOQUE_N_CONTROLE" HeaderText="N_CONTROLE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn2" DataField="ESTOQUE_DESCRICAO" HeaderText="DESCRICAO" />
                        <telerik:GridTemplateColumn UniqueName="GridColumn3" DataField="ESTOQUE_GRUPO" HeaderText="GRUPO">
                            <ItemTemplate><%# Display(PageProvider.Grid1_GridColumn3_ComboBox_GetComboItem(Eval("ESTOQUE_GRUPO").ToString())) %></ItemTemplate>
                            <EditItemTemplate>
                                <telerik:RadComboBox ID="GridColumn3_ComboBox" runat="server" OnItemsRequested="___Grid1_GridColumn3_ComboBox_OnItemsRequested" />
                            </EditItemTemplate>
                            <FilterTemplate>
                                <telerik:RadComboBox ID="GridColumn3_ComboBox_Filter" runat="server" OnItemsRequested="___Grid1_GridColumn3_ComboBox_OnItemsRequested" OnClientSelectedIndexChanged="FilterGridColumn3" />
                            </FilterTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn UniqueName="GridColumn4" DataField="ESTOQUE_SUBGRUPO" HeaderText="SUBGRUPO">
                            <ItemTemplate><%# Display(PageProvider.Grid1_GridColumn4_ComboBox_GetComboItem(Eval("ESTOQUE_SUBGRUPO").ToString())) %></ItemTemplate>
                            <EditItemTemplate>
                                <telerik:RadComboBox ID="GridColumn4_ComboBox" runat="server" OnItemsRequested="___Grid1_GridColumn4_ComboBox_OnItemsRequested" />
                            </EditItemTemplate>
                            <FilterTemplate>
                                <telerik:RadComboBox ID="GridColumn4_ComboBox_Filter" runat="server" OnItemsRequested="___Grid1_GridColumn4_ComboBox_OnItemsRequested" OnClientSelectedIndexChanged="FilterGridColumn4" />
                            </FilterTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridBoundColumn UniqueName="GridColumn5" DataField="ESTOQUE_MODELO" HeaderText="MODELO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn6" DataField="ESTOQUE_MARCA" HeaderText="MARCA" />
                        <telerik:GridBoundColumn UniqueName="GridColumn7" DataField="ESTOQUE_TIPO" HeaderText="TIPO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn11" DataField="ESTOQUE_REFERENCIA" HeaderText="REFERENCIA" />
                        <telerik:GridBoundColumn UniqueName="GridColumn12" DataField="ESTOQUE_QTDE" HeaderText="QTDE" />
                        <telerik:GridTemplateColumn UniqueName="GridColumn8" DataField="ESTOQUE_FORNECEDOR" HeaderText="FORNECEDOR">
                            <ItemTemplate><%# Display(PageProvider.Grid1_GridColumn8_ComboBox_GetComboItem(Eval("ESTOQUE_FORNECEDOR").ToString())) %></ItemTemplate>
                            <EditItemTemplate>
                                <telerik:RadComboBox ID="GridColumn8_ComboBox" runat="server" OnItemsRequested="___Grid1_GridColumn8_ComboBox_OnItemsRequested" />
                            </EditItemTemplate>
                            <FilterTemplate>
                                <telerik:RadComboBox ID="GridColumn8_ComboBox_Filter" runat="server" OnItemsRequested="___Grid1_GridColumn8_ComboBox_OnItemsRequested" OnClientSelectedIndexChanged="FilterGridColumn8" />
                            </FilterTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn UniqueName="GridColumn18" DataField="ESTOQUE_DEPARTAMENTO" HeaderText="DEPARTAMENTO">
                            <ItemTemplate><%# Display(PageProvider.Grid1_GridColumn18_ComboBox_GetComboItem(Eval("ESTOQUE_DEPARTAMENTO").ToString())) %></ItemTemplate>
                            <EditItemTemplate>
                                <telerik:RadComboBox ID="GridColumn18_ComboBox" runat="server" OnItemsRequested="___Grid1_GridColumn18_ComboBox_OnItemsRequested" />
                            </EditItemTemplate>
                            <FilterTemplate>
                                <telerik:RadComboBox ID="GridColumn18_ComboBox_Filter" runat="server" OnItemsRequested="___Grid1_GridColumn18_ComboBox_OnItemsRequested" OnClientSelectedIndexChanged="FilterGridColumn18" />
                            </FilterTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" ConfirmText="Excluir este registro?" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
