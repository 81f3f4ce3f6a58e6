<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Mapa_Forca_Aberto" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Mapas de Força Abertos</title>
    <script type="text/javascript" src="../Scripts/gcm.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2>Mapas de Força Abertos</h2>
            <asp:Label ID="labError" runat="server" ForeColor="Red" />
            <p><asp:Button ID="Button1" runat="server" Text="Novo Mapa de Força" OnClick="___Button1_OnClick" /></p>
            <telerik:RadGrid ID="Grid1" runat="server" AllowPaging="true" AllowSorting="true" PageSize="10"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
                OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="ID_MAPA" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" HeaderStyle-Width="20px" />
                        <telerik:GridBoundColumn UniqueName="GridColumn1" DataField="ID_MAPA" HeaderText="ID" />
                        <telerik:GridBoundColumn UniqueName="GridColumn2" DataField="STATUS" HeaderText="STATUS" />
                        <telerik:GridDateTimeColumn UniqueName="GridColumn3" DataField="DATA" HeaderText="DATA" DataFormatString="{0:dd/MM/yyyy}" />
                        <telerik:GridBoundColumn UniqueName="GridColumn4" DataField="HORARIO_PLANTAO" HeaderText="HORARIO PLANTAO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn5" DataField="RADIO_OPERADOR" HeaderText="RADIO OPERADOR" />
                        <telerik:GridBoundColumn UniqueName="GridColumn6" DataField="EQUIPE" HeaderText="EQUIPE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn7" DataField="INTERESSADO" HeaderText="INTERESSADO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn8" DataField="RELATORIO_INICIO" HeaderText="RELATORIO INICIO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn9" DataField="RELATORIO_FIM" HeaderText="RELATORIO FIM" />
                        <telerik:GridBoundColumn UniqueName="GridColumn10" DataField="PLANTAO" HeaderText="PLANTAO" />
                        <telerik:GridButtonColumn UniqueName="GridColumn11" CommandName="GridColumn11" Text="Gerar Mapa de Força" />
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" ConfirmText="Excluir este registro?" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
