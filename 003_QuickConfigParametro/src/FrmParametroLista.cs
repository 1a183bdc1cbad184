/*
 * Manages the list of accepted values for one parameter of one service. The constructor stores the
 * connection settings, service code, parameter name and format code, and the Load handler titles
 * the form with the parameter name and fills the grid. Each query, insert or delete opens its own
 * repository in a using block, so no data context survives between calls. After an insert or a
 * delete the grid is reloaded from the database instead of being patched in place. New values pass
 * empty, format and duplicate checks before saving, and the Delete key removes the current row's
 * value after confirmation.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using QuickConfigParametro.Entidades;
using QuickConfigParametro.Repositorios;

namespace QuickConfigParametro
{
    public partial class FrmParametroLista : Form
    {
        /// <summary>
        /// Connection settings supplied by the caller; every repository this form creates is built
        /// from them.
        /// </summary>
        ConnectionStringSettings ConnectionString;

        /// <summary>
        /// Service code, parameter name and format code together pick which list rows this form
        /// reads and writes; format "2" requires an integer, "3" a boolean, and any other code
        /// accepts free text.
        /// </summary>
        int codigoServico;
        string nomeParametro;
        string formatoParametro;

        public FrmParametroLista(ConnectionStringSettings pConnectionString, int pCodigoServico, string pNomeParametro, string pFormatoParametro)
        {
            InitializeComponent();
            ConnectionString = pConnectionString;
            codigoServico = pCodigoServico;
            nomeParametro = pNomeParametro;
            formatoParametro = pFormatoParametro;
        }

        private void FrmParametroLista_Load(object sender, EventArgs e)
        {
            this.Text = nomeParametro;
            CarregarGrid();
        }

        /// <summary>
        /// ToList runs the query while the repository is still open, so the grid binds to an
        /// in-memory list; FormatarGrid must come after the DataSource assignment because the
        /// columns only exist once the list is bound.
        /// </summary>
        private void CarregarGrid()
        {            
            using (gerenciamentoservico_parametro_listaRepositorio rep = new gerenciamentoservico_parametro_listaRepositorio(ConnectionString))
            {
                var lista = rep.Get(x => x.codigoservico == codigoServico && x.nomeparametro == nomeParametro).OrderBy(x => x.valorparametro);
                dgvParametro.DataSource = lista.ToList();
                FormatarGrid();
            }
        }

        /// <summary>
        /// Column names are compared upper-cased, so only the valorparametro column stays visible,
        /// and it is read-only: values change only by adding or deleting rows.
        /// </summary>
        private void FormatarGrid()
        {
            for (int i = 0; i < dgvParametro.Columns.Count; i++)
            {
                if (dgvParametro.Columns[i].Name.ToUpper() == "VALORPARAMETRO")
                {
                    dgvParametro.Columns[i].HeaderText = "Valor parâmetro";
                    dgvParametro.Columns[i].Width = 370;
                    dgvParametro.Columns[i].Visible = true;
                    dgvParametro.Columns[i].ReadOnly = true;
                }
                else
                {
                    dgvParametro.Columns[i].Visible = false;
                }
            }
        }

        private void btnIncluir_Click(object sender, EventArgs e)
        {
            if(string.IsNullOrEmpty(txtIncluir.Text.ToString()))
            {
                MessageBox.Show("Valor não definido.", "Atenção", MessageBoxButtons.OK);
                txtIncluir.Focus();
                return;
            }

            // For example "12a" is rejected under format "2", while "true" or "False" pass under
            // format "3" because bool.TryParse ignores case.
            switch(formatoParametro)
            {
                case "2":
                    if(!int.TryParse(txtIncluir.Text.ToString(), out int i))
                    {
                        MessageBox.Show("Valor informado é invalido.", "Atenção", MessageBoxButtons.OK);
                        txtIncluir.Focus();
                        return;
                    }
                    break;
                case "3":
                    if (!bool.TryParse(txtIncluir.Text.ToString(), out bool l))
                    {
                        MessageBox.Show("Valor informado é invalido.", "Atenção", MessageBoxButtons.OK);
                        txtIncluir.Focus();
                        return;
                    }
                    break;
            }

            using (gerenciamentoservico_parametro_listaRepositorio rep = new gerenciamentoservico_parametro_listaRepositorio(ConnectionString))
            {
                // Duplicates are found by exact string equality, so under format "2" both "10" and
                // "010" can be added.
                var existente = rep.Get(x => x.codigoservico == codigoServico && x.nomeparametro == nomeParametro && x.valorparametro == txtIncluir.Text.ToString()).FirstOrDefault();
                
                if (existente != null)
                {
                    MessageBox.Show("Valor já foi incluido na lista.", "Atenção", MessageBoxButtons.OK);
                    txtIncluir.Focus();
                    return;
                }

                gerenciamentoservico_parametro_lista obj = new gerenciamentoservico_parametro_lista();
                obj.codigoservico = codigoServico;
                obj.nomeparametro = nomeParametro;
                obj.valorparametro = txtIncluir.Text.ToString();
                // Adicionar only stages the row; nothing reaches the database until SaveAll.
                rep.Adicionar(obj);
                rep.SaveAll();
            }

            // The reload shows the new value in sorted position before the input box is cleared
            // for the next entry.
            CarregarGrid();
            txtIncluir.Text = "";
            txtIncluir.Focus();
        }

        private void dgvParametro_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if(e.KeyCode == Keys.Delete)
            {
                // The confirmation is asked before the CurrentCell null check, so the question
                // appears even when no cell is current.
                if(MessageBox.Show("Deseja excluir o item selecionado?", "Atenção", MessageBoxButtons.YesNo) == DialogResult.Yes && dgvParametro.CurrentCell != null)
                {
                    var y = dgvParametro.CurrentCell.RowIndex;
                    // The value is read from the cell at index 2, and the delete filter matches
                    // service, name and value, so every row with that combination is removed.
                    string cValorParametro = dgvParametro.Rows[y].Cells[2].Value.ToString();

                    using (gerenciamentoservico_parametro_listaRepositorio rep = new gerenciamentoservico_parametro_listaRepositorio(ConnectionString))
                    {
                        rep.Excluir(x => x.codigoservico == codigoServico && x.nomeparametro == nomeParametro && x.valorparametro == cValorParametro);
                        rep.SaveAll();
                    }

                    CarregarGrid();
                }
            }
        }
    }
}
