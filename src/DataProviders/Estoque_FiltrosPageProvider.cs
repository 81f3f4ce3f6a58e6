/*
 * Configures the stock table's page. The main provider and a grid provider each get their own
 * provider over tb_estoque, built from one field list. Four look-up combos in the grid's columns
 * are filled and resolved from the group, subgroup, supplier and department tables. Each combo
 * method passes its table, value column and display expression to the base class's shared
 * FillCombo or GetComboItem, which query through the main provider's DAO.
 */
using System.Data;
using COMPONENTS.Data;
using Telerik.Web.UI;
using zentatro.DataPages;

namespace zentatro.DataProviders
{
    public class Estoque_FiltrosPageProvider : GeneralPageProvider
    {
        /// <summary>
        /// The grid's own provider, built by a second TB_ESTOQUE call, so its filters, order and
        /// current record are separate from MainProvider's.
        /// </summary>
        public GeneralGridProvider tb_estoque_Grid_Grid1Provider;

        // The look-ups of the grid's combos: table, value column and shown text.
        const string Groups = "tb_grupo", GroupId = "GRU_ID", GroupText = "Concat( ' ' , `GRU_DESCRICAO`)";
        /// <summary>
        /// Each display expression puts a space before the column, so both the shown text and
        /// FillCombo's LIKE filter run over ' ' plus the description.
        /// </summary>
        const string Subgroups = "tb_subgrupo", SubgroupId = "SUB_ID", SubgroupText = "Concat( ' ' , `SUB_DESCRICAO`)";
        const string Suppliers = "tb_fornecedor", SupplierId = "FOR_ID", SupplierText = "Concat( ' ' , `FOR_FANTASIA`)";
        const string Departments = "tb_departamento", DepartmentId = "DEP_ID", DepartmentText = "Concat( ' ' , `DEP_DESCRICAO`)";

        /// <summary>
        /// The base constructor also makes its provider the page's DataProvider, so the page's
        /// record navigation reads tb_estoque through MainProvider's instance, not the grid's.
        /// </summary>
        public Estoque_FiltrosPageProvider(GeneralDataPage page) : base(page, TB_ESTOQUE(page.Dao))
        {
            tb_estoque_Grid_Grid1Provider = new GeneralGridProvider(TB_ESTOQUE(page.Dao));
        }

        /// <summary>
        /// ESTOQUE_ID is the key. Aliases equal column names here, so key values may come by
        /// either. Only ESTOQUE_DESCRICAO is required, and Validate refuses an empty description
        /// with its message.
        /// </summary>
        static GeneralDataProvider TB_ESTOQUE(DataAccessObject dao)
        {
            return new GeneralDataProvider(dao, "tb_estoque", "ESTOQUE_ID",
                new FieldBase("ESTOQUE_ID", FieldType.Long),
                new FieldBase("ESTOQUE_DESCRICAO", FieldType.String) { Required = "DESCRICAO não pode ser vazio!" },
                new FieldBase("ESTOQUE_GRUPO", FieldType.Long),
                new FieldBase("ESTOQUE_SUBGRUPO", FieldType.Long),
                new FieldBase("ESTOQUE_MODELO", FieldType.String),
                new FieldBase("ESTOQUE_MARCA", FieldType.String),
                new FieldBase("ESTOQUE_TIPO", FieldType.String),
                new FieldBase("ESTOQUE_FORNECEDOR", FieldType.Long),
                new FieldBase("ESTOQUE_N_CONTROLE", FieldType.Long),
                new FieldBase("ESTOQUE_N_PATRIMONIO", FieldType.Long),
                new FieldBase("ESTOQUE_REFERENCIA", FieldType.String),
                new FieldBase("ESTOQUE_QTDE", FieldType.Long),
                new FieldBase("ESTOQUE_VALOR", FieldType.Decimal),
                new FieldBase("ESTOQUE_MINIMO", FieldType.Long),
                new FieldBase("ESTOQUE_MAXIMO", FieldType.Long),
                new FieldBase("ESTOQUE_OBSERVACAO", FieldType.String),
                new FieldBase("ESTOQUE_DEPARTAMENTO", FieldType.Long));
        }

        /// <summary>
        /// Column 3 lists groups; returns true once the last page of matching rows has been added.
        /// </summary>
        public bool FillGrid1_GridColumn3_ComboBox(RadComboBox combo, int numberOfItems, string text, bool allowFilter)
        {
            return FillCombo(combo, Groups, GroupId, GroupText, numberOfItems, text, allowFilter);
        }

        public bool FillGrid1_GridColumn4_ComboBox(RadComboBox combo, int numberOfItems, string text, bool allowFilter)
        {
            return FillCombo(combo, Subgroups, SubgroupId, SubgroupText, numberOfItems, text, allowFilter);
        }

        public bool FillGrid1_GridColumn8_ComboBox(RadComboBox combo, int numberOfItems, string text, bool allowFilter)
        {
            return FillCombo(combo, Suppliers, SupplierId, SupplierText, numberOfItems, text, allowFilter);
        }

        public bool FillGrid1_GridColumn18_ComboBox(RadComboBox combo, int numberOfItems, string text, bool allowFilter)
        {
            return FillCombo(combo, Departments, DepartmentId, DepartmentText, numberOfItems, text, allowFilter);
        }

        /// <summary>
        /// Resolves a stored id back to its row, e.g. a group id to the row whose DISPLAY_FIELD the
        /// combo shows; null when the id is not in the table.
        /// </summary>
        public DataRow Grid1_GridColumn3_ComboBox_GetComboItem(string value) { return GetComboItem(Groups, GroupId, GroupText, value); }
        public DataRow Grid1_GridColumn4_ComboBox_GetComboItem(string value) { return GetComboItem(Subgroups, SubgroupId, SubgroupText, value); }
        public DataRow Grid1_GridColumn8_ComboBox_GetComboItem(string value) { return GetComboItem(Suppliers, SupplierId, SupplierText, value); }
        public DataRow Grid1_GridColumn18_ComboBox_GetComboItem(string value) { return GetComboItem(Departments, DepartmentId, DepartmentText, value); }
    }
}
