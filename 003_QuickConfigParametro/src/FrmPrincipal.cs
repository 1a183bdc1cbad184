/*
 * Main screen for editing service parameters. On load it reads the connection strings section from
 * the QuickConfigParametro.exe.config file through Arquivo, fills the service combo, then fills
 * the grid with the selected service's parameters. The parameterless constructor shows ungrouped
 * parameters plus one synthetic row per group; the constructor taking a code and a group name
 * preselects that service, hides the combo and lists only that group's parameters. Clicking a row
 * opens FrmParametroLista or a nested FrmPrincipal for a group, while typed values are validated
 * in CellValidating and saved in CellEndEdit. Each database step opens its own repository in a
 * using block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QuickConfigParametro.Repositorios;
using QuickConfigParametro.Entidades;
using System.Configuration;
using QuickConfigParametro.Util;

namespace QuickConfigParametro
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Key looked up in SectionConnectionString each time a repository is created.
        /// </summary>
        static string NameConnectionString = "ConnDB";
        /// <summary>
        /// Zero means no service was passed in, which leaves the combo visible for the user to
        /// choose.
        /// </summary>
        private int CodigoServico;
        private ConnectionStringsSection SectionConnectionString;
        /// <summary>
        /// Empty selects the top-level listing in CarregarGrid; a name selects the single-group
        /// listing.
        /// </summary>
        private string NomeAgrupador = "";

        public FrmPrincipal() => InitializeComponent();

        public FrmPrincipal(int pCodigoServico, string pAgrupador)
        {
            InitializeComponent();
            CodigoServico = pCodigoServico;
            NomeAgrupador = pAgrupador;
        }
        private void FrmPrincipal_Load(object sender, EventArgs e)
        {
            // Must run before CarregarCombo and CarregarGrid, since both build repositories from
            // this section.
            SectionConnectionString = Arquivo.getConnectionString("QuickConfigParametro.exe.config");

            CarregarCombo();
            CarregarGrid();
        }

        /// <summary>
        /// Services are sorted by code; with a nonzero CodigoServico the method selects that
        /// service, shows the group name in the label and hides the combo so the service cannot be
        /// switched.
        /// </summary>
        private void CarregarCombo()
        {            
            using (gerenciamentoservicoRepositorio it = new gerenciamentoservicoRepositorio(SectionConnectionString.ConnectionStrings[NameConnectionString]))
            {
                var servicos = it.GetAll().OrderBy(x => x.codigoservico);
                cmbServico.DataSource = servicos.ToList();
                cmbServico.DisplayMember = "nome";
                cmbServico.ValueMember = "codigoservico";

                if(CodigoServico != 0)
                {
                    cmbServico.SelectedValue = CodigoServico;
                    lblServico.Text = NomeAgrupador;
                    lblServico.Width = 500;
                    cmbServico.Visible = false;
                }
            }
        }

        private void CarregarGrid()
        {
            // When no service is selected, for example with an empty service table, the grid is
            // left as it is.
            if (cmbServico.SelectedValue != null)
            {
                var codigoServico = System.Convert.ToInt16(cmbServico.SelectedValue);
                using (gerenciamentoservico_parametroRepositorio rep = new gerenciamentoservico_parametroRepositorio(SectionConnectionString.ConnectionStrings[NameConnectionString]))
                {

                    if (string.IsNullOrEmpty(NomeAgrupador))
                    {
                        List<gerenciamentoservico_parametro> lObj;

                        // Visible parameters without a group, sorted by ordenacao and then by
                        // name.
                        lObj = rep.Get(x => x.codigoservico == codigoServico && x.visivel == 1 && string.IsNullOrEmpty(x.agrupador)).OrderBy(x => x.ordenacao).ThenBy(x => x.nomeparametro).ToList();


                        // Grouping yields one entry per distinct group name among visible grouped
                        // parameters; parameters in groups "A", "A" and "B" give two synthetic
                        // rows, "A" and "B", appended after the ungrouped ones and never saved.
                        var a = rep.Get(x => x.codigoservico == codigoServico && x.visivel == 1 && !string.IsNullOrEmpty(x.agrupador)).GroupBy(x => x.agrupador).Select(n => new
                        {
                            nomeagrupador = n.Key
                        });


                        foreach (var y in a)
                        {
                            gerenciamentoservico_parametro obj = new gerenciamentoservico_parametro();
                            obj.codigoservico = codigoServico;
                            obj.nomeparametro = y.nomeagrupador;
                            obj.descricaoparametro = string.Format("{0} - Agrupador de Parametro(s).", y.nomeagrupador);
                            obj.formatoparametro = 1;
                            obj.lista = 3; // define como agrupador para que não consiga editar.
                            lObj.Add(obj);
                        }
                        dgvParametro.DataSource = lObj.ToList();
                    }
                    else
                    {
                        List<gerenciamentoservico_parametro> lObj;
                        // Single-group mode lists only the visible parameters whose agrupador
                        // equals the name given to the constructor, sorted by name.
                        lObj = rep.Get(x => x.codigoservico == codigoServico && x.visivel == 1 && x.agrupador == NomeAgrupador).OrderBy(x => x.nomeparametro).ToList();
                        dgvParametro.DataSource = lObj.ToList();
                    }

                    FormatarGrid();
                }
            }
        }

        /// <summary>
        /// Only the name and value columns stay visible; every other column is hidden but its cells
        /// are still read by the click, edit and validation handlers.
        /// </summary>
        private void FormatarGrid()
        {
            for (int i = 0; i < dgvParametro.Columns.Count; i++)
            {
                switch (dgvParametro.Columns[i].Name.ToUpper())
                {
                    case "NOMEPARAMETRO":
                        dgvParametro.Columns[i].HeaderText = "Nome parâmetro";
                        dgvParametro.Columns[i].ReadOnly = true;
                        dgvParametro.Columns[i].Width = 200;
                        dgvParametro.Columns[i].Visible = true;
                        break;
                    case "VALORPARAMETRO":
                        dgvParametro.Columns[i].HeaderText = "Valor parâmetro";
                        dgvParametro.Columns[i].Width = 400;
                        dgvParametro.Columns[i].Visible = true;
                        dgvParametro.Columns[i].ReadOnly = false; // Mono makes columns bound to a List read-only
                        // Rows whose cell at index 6 holds "1" or "3" get a read-only value cell,
                        // so those rows are handled through clicks rather than typing.
                        for (int y = 0; y < dgvParametro.Rows.Count; y++)
                        {
                            if (dgvParametro.Rows[y].Cells[6].Value.ToString() == "1" || dgvParametro.Rows[y].Cells[6].Value.ToString() == "3")
                                dgvParametro.Rows[y].Cells[4].ReadOnly = true;
                        }
                        break;
                    default:
                        dgvParametro.Columns[i].Visible = false;
                        break;
                }
            }
        }

        private void dgvParametro_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Clears any error left by CellValidating, then saves only rows whose cell at index 6
        /// holds "2"; the record is found by the selected service code and the name in cell 1, and
        /// a null cell is stored as an empty string.
        /// </summary>
        private void dgvParametro_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            dgvParametro.Rows[e.RowIndex].ErrorText = String.Empty;

            string x = dgvParametro.Rows[e.RowIndex].Cells[6].Value.ToString();

            if (x == "2") 
            {
                int y = System.Convert.ToInt16(cmbServico.SelectedValue);
                string z = dgvParametro.Rows[e.RowIndex].Cells[1].Value.ToString();                

                using (gerenciamentoservico_parametroRepositorio it = new gerenciamentoservico_parametroRepositorio(SectionConnectionString.ConnectionStrings[NameConnectionString]))
                {
                    var editarparametro = it.Find(y, z);

                    editarparametro.valorparametro = dgvParametro.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null ? "" : dgvParametro.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    it.Atualizar(editarparametro);
                    it.SaveAll();
                }
            }
        }

        private void dgvParametro_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) 
        {

            // Checks run only while the current column index is 4, and only for rows whose index-6
            // cell is "2" and whose format in cell 3 is not "1"; setting e.Cancel keeps the user
            // in the cell until the value parses.
            if (dgvParametro.CurrentCell.ColumnIndex == 4)
            {
                string fp = dgvParametro.Rows[e.RowIndex].Cells[3].Value.ToString();

                if (!(dgvParametro.Rows[e.RowIndex].Cells[6].Value.ToString() == "2") || (fp == "1"))
                    return;

                switch (fp)
                {
                    case "2":
                        if (!int.TryParse(e.FormattedValue.ToString(), out int i))
                        {
                            dgvParametro.Rows[e.RowIndex].ErrorText = "Valor informado é invalido.";
                            e.Cancel = true;
                        }

                        break;
                    case "3":
                        if (!bool.TryParse(e.FormattedValue.ToString(), out bool l))
                        {
                            dgvParametro.Rows[e.RowIndex].ErrorText = "Valor informado é invalido.";
                            e.Cancel = true;
                        }
                        break;
                }
            }
            
        }

        private void cmbServico_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// SelectionChangeCommitted is raised only by user selection, not when SelectedValue is set
        /// in code, so the preselection in CarregarCombo does not trigger a second load.
        /// </summary>
        private void cmbServico_SelectionChangeCommitted(object sender, EventArgs e)
        {
            CarregarGrid();
        }

        /// <summary>
        /// Header clicks carry RowIndex -1 and are ignored; the description from cell 2 is shown,
        /// then an index-6 value of "1" opens the list editor modally and "3" opens a nested screen
        /// for that group; the grid is not reloaded when either dialog closes.
        /// </summary>
        private void dgvParametro_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            lblDescricaoParametro.Text = dgvParametro.Rows[e.RowIndex].Cells[2].Value?.ToString();

            if (dgvParametro.Rows[e.RowIndex].Cells[6].Value.ToString() == "1")
            {
                var codigoServico = System.Convert.ToInt16(cmbServico.SelectedValue);
                string nomeParametro = dgvParametro.Rows[e.RowIndex].Cells[1].Value.ToString();
                string formatoParametro = dgvParametro.Rows[e.RowIndex].Cells[3].Value.ToString();

                FrmParametroLista ofrmParametroLista = new FrmParametroLista(SectionConnectionString.ConnectionStrings[NameConnectionString], codigoServico, nomeParametro, formatoParametro);
                ofrmParametroLista.ShowDialog();
            }else if (dgvParametro.Rows[e.RowIndex].Cells[6].Value.ToString() == "3")
            {
                short codigoServico = System.Convert.ToInt16(cmbServico.SelectedValue);
                string agrupador = dgvParametro.Rows[e.RowIndex].Cells[1].Value.ToString();

                FrmPrincipal ofrmPrincipal = new FrmPrincipal(codigoServico, agrupador);
                ofrmPrincipal.ShowDialog();
            }
        }

        private void dgvParametro_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            // Keeps the description label in step with keyboard navigation, clearing it when the
            // row has no description.
            if(dgvParametro.Rows[e.RowIndex].Cells[2].Value != null)
            {
                lblDescricaoParametro.Text = dgvParametro.Rows[e.RowIndex].Cells[2].Value.ToString();
            }
            else
            {
                lblDescricaoParametro.Text = null;
            }
        }
    }
}
