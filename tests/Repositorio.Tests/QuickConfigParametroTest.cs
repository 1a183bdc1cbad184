/*
 * Drives QuickConfigParametro's forms through reflection on their private fields and handlers,
 * against service 9301 that the constructor inserts and Dispose removes. Windows that open modally
 * block the call that opened them. AoAbrir and Responder therefore register an Application.Idle
 * handler before that call, and the handler acts on the window once it shows. The tests cover the
 * grid listing, value editing with validation, a group row opening a nested main form, and adding
 * and deleting list items.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using QuickConfigParametro;
using QuickConfigParametro.Entidades;
using Xunit;

namespace Repositorio.Tests
{
    /// <summary>
    /// QuickConfigParametro through its own forms (under Xvfb), on a service that the test inserts.
    /// </summary>
    public class QuickConfigParametroTest : IDisposable
    {
        /// <summary>
        /// Every insert and delete in the class is keyed on this code, so a test touches only its
        /// own service.
        /// </summary>
        const int Servico = 9301;
        readonly FrmPrincipal principal;
        readonly DataGridView grade;

        /// <summary>
        /// Cleaning first clears rows left by an earlier run that failed before Dispose. The form
        /// is created only after the rows exist.
        /// </summary>
        public QuickConfigParametroTest()
        {
            Limpar();
            Banco.Executar("insert into gerenciamentoservico values (@s, 'Teste QuickConfig')", new NpgsqlParameter("s", Servico));
            // Each array holds the parameter row's values after codigoservico, with null sent as
            // DBNull. OCULTO is the only row with 0 as its fifth value and is absent from the
            // grid. G_TEXTO, whose seventh value is "GRUPO", appears only through a GRUPO row.
            foreach (var p in new[] { new object[] { "NUMERO", "Um número", 2, "1", 1, 2, null, 2 }, new object[] { "LIGADO", "Sim ou não", 3, "true", 1, 2, null, 2 },
                new object[] { "LISTA", "Valores", 2, null, 1, 1, null, 1 }, new object[] { "OCULTO", "Escondido", 1, "x", 0, 2, null, 0 },
                new object[] { "G_TEXTO", "Do grupo", 1, "a", 1, 2, "GRUPO", 0 }, new object[] { "SEM_DESCRICAO", null, 1, "b", 1, 2, null, 3 } })
                Banco.Executar("insert into gerenciamentoservico_parametro values (@s, @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                    p.Select((v, i) => new NpgsqlParameter("p" + i, v ?? DBNull.Value)).Append(new NpgsqlParameter("s", Servico)).ToArray());
            // LISTA starts with the single item "5", which the Q4 tests expect.
            Banco.Executar("insert into gerenciamentoservico_parametro_lista values (@s, 'LISTA', '5')", new NpgsqlParameter("s", Servico));
            principal = new FrmPrincipal();
            principal.Show();
            grade = Campo<DataGridView>(principal, "dgvParametro");
            // Setting SelectedValue in code does not raise SelectionChangeCommitted, so the
            // handler is invoked directly to load the grid.
            Campo<ComboBox>(principal, "cmbServico").SelectedValue = Servico;
            Evento(principal, "cmbServico_SelectionChangeCommitted", EventArgs.Empty);
        }

        public void Dispose()
        {
            principal.Dispose();
            Limpar();
        }

        static void Limpar()
        {
            // List items and parameters are deleted before the service row they belong to.
            foreach (var tabela in new[] { "gerenciamentoservico_parametro_lista", "gerenciamentoservico_parametro", "gerenciamentoservico" })
                Banco.Executar($"delete from {tabela} where codigoservico = @s", new NpgsqlParameter("s", Servico));
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a wrong field name fails here with a
        /// NullReferenceException.
        /// </summary>
        static T Campo<T>(object form, string nome) => (T)form.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// The form itself is passed as the sender, matching the handler's (sender, e) signature.
        /// </summary>
        static void Evento(object form, string nome, EventArgs e) =>
            form.GetType().GetMethod(nome, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, e });

        /// <summary>
        /// Empty cells give null, so the arrays compare with Assert.Equal.
        /// </summary>
        static string[] Nomes(DataGridView dgv, int coluna) => dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[coluna].Value?.ToString()).ToArray();

        /// <summary>
        /// Gives -1 when no row has that name in column 1.
        /// </summary>
        static int Linha(DataGridView dgv, string nome) => Array.IndexOf(Nomes(dgv, 1), nome);

        /// <summary>Runs acao on the next modal window of type T (a MessageBox is a Form under Mono) once the loop is idle.</summary>
        static void AoAbrir<T>(Action<T> acao, Func<T, bool> qual = null) where T : Form
        {
            // The variable is declared first so the lambda can unsubscribe itself.
            EventHandler ocioso = null;
            ocioso = (s, e) =>
            {
                // Among the open modal, visible forms of type T that pass qual, the last one is
                // taken.
                var form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Modal && f.Visible && (qual == null || qual(f)));
                // Until the window exists, each idle tick returns and the handler stays
                // registered.
                if (form == null) return;
                // Unsubscribing before acao makes the handler act only once.
                Application.Idle -= ocioso;
                acao(form);
            };
            Application.Idle += ocioso;
        }

        /// <summary>Answers the next MessageBox, handing over its text (Mono keeps it in string fields of its form).</summary>
        static void Responder(DialogResult resposta, Action<string> mensagem = null) => AoAbrir<Form>(f =>
        {
            // All private string fields of the box are joined with "|" so the caller can search
            // them. The filter passed below skips the program's own forms, so only a message box
            // matches.
            mensagem?.Invoke(string.Join("|", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(c => c.GetValue(f)).OfType<string>()));
            // Setting DialogResult on a modal form closes it and returns resposta to the code that
            // opened it.
            f.DialogResult = resposta;
        }, f => !(f is FrmPrincipal || f is FrmParametroLista));

        /// <summary>
        /// Reads the stored value from the database, which shows what the form actually saved.
        /// </summary>
        string Valor(string nome) => (string)Banco.Valor("select valorparametro from gerenciamentoservico_parametro where codigoservico = @s and nomeparametro = @n",
            new NpgsqlParameter("s", Servico), new NpgsqlParameter("n", nome));

        bool Editar(string nome, string valor)
        {
            // Column 4 is the value column that the edit targets.
            grade.CurrentCell = grade.Rows[Linha(grade, nome)].Cells[4];
            grade.BeginEdit(true);
            grade.EditingControl.Text = valor;
            // EndEdit returns false when the grid's validation rejects the value, and the edit
            // then stays open.
            return grade.EndEdit();
        }

        [Fact]
        public void Q1_ListaServicosEParametrosVisiveisSemGrupoMaisUmaLinhaPorGrupo()
        {
            Assert.Contains(Campo<ComboBox>(principal, "cmbServico").Items.Cast<gerenciamentoservico>(), s => s.codigoservico == Servico && s.nome == "Teste QuickConfig");
            // OCULTO is missing, and G_TEXTO is replaced by one GRUPO row at the end.
            Assert.Equal(new[] { "LISTA", "LIGADO", "NUMERO", "SEM_DESCRICAO", "GRUPO" }, Nomes(grade, 1));

            Evento(principal, "dgvParametro_CellClick", new DataGridViewCellEventArgs(1, Linha(grade, "NUMERO")));
            Assert.Equal("Um número", Campo<Label>(principal, "lblDescricaoParametro").Text);
            Evento(principal, "dgvParametro_CellClick", new DataGridViewCellEventArgs(1, Linha(grade, "SEM_DESCRICAO")));
            // A parameter with a null description clears the label to "".
            Assert.Equal("", Campo<Label>(principal, "lblDescricaoParametro").Text);
        }

        [Fact]
        public void Q2_ValorValidoEGravadoAoFimDaEdicao()
        {
            Assert.True(Editar("NUMERO", "42"));
            Assert.Equal("42", Valor("NUMERO"));
        }

        [Fact]
        public void Q3_LinhaDeGrupoAbreAJanelaDoGrupo()
        {
            // The defaults are the opposite of what the asserts expect, so they fail if the window
            // never opens.
            bool comboVisivel = true;
            string rotulo = null;
            string[] parametros = null;
            // This is registered before the click, because the click opens a modal FrmPrincipal
            // and does not return until it closes.
            AoAbrir<FrmPrincipal>(f =>
            {
                comboVisivel = Campo<ComboBox>(f, "cmbServico").Visible;
                rotulo = Campo<Label>(f, "lblServico").Text;
                parametros = Nomes(Campo<DataGridView>(f, "dgvParametro"), 1);
                f.Close();
            });
            Evento(principal, "dgvParametro_CellClick", new DataGridViewCellEventArgs(1, Linha(grade, "GRUPO")));

            // The nested form hides the service combo and shows the group name in its label.
            Assert.False(comboVisivel);
            Assert.Equal("GRUPO", rotulo);
            Assert.Equal(new[] { "G_TEXTO" }, parametros);
        }

        /// <summary>Opens the list window of LISTA and runs acao on it before closing it.</summary>
        void NaLista(Action<FrmParametroLista> acao)
        {
            // The window is closed after acao so that the click below can return.
            AoAbrir<FrmParametroLista>(f => { acao(f); f.Close(); });
            Evento(principal, "dgvParametro_CellClick", new DataGridViewCellEventArgs(1, Linha(grade, "LISTA")));
        }

        static void Incluir(FrmParametroLista f, string valor)
        {
            Campo<TextBox>(f, "txtIncluir").Text = valor;
            Campo<Button>(f, "btnIncluir").PerformClick();
        }

        [Fact]
        public void Q4_ListaIncluiEExclui()
        {
            // Both arrays are read inside the window, before it closes.
            string[] aposIncluir = null, aposExcluir = null;
            NaLista(f =>
            {
                var itens = Campo<DataGridView>(f, "dgvParametro");
                Incluir(f, "7");
                aposIncluir = Nomes(itens, 2);
                itens.CurrentCell = itens.Rows[Array.IndexOf(aposIncluir, "5")].Cells[2];
                // The confirmation answer is queued before the Delete key, since the confirmation
                // box blocks the handler.
                Responder(DialogResult.Yes);
                Evento(f, "dgvParametro_PreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Delete));
                // Delete confirmed with no current cell removes nothing
                itens.CurrentCell = null;
                // A confirmed Delete with no current cell must leave the list unchanged.
                Responder(DialogResult.Yes);
                Evento(f, "dgvParametro_PreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Delete));
                aposExcluir = Nomes(itens, 2);
            });

            Assert.Equal(new[] { "5", "7" }, aposIncluir);
            Assert.Equal(new[] { "7" }, aposExcluir);
            // A single row means the add of "7" and the delete of "5" both reached the database.
            Assert.Equal(1L, Banco.Valor("select count(*) from gerenciamentoservico_parametro_lista where codigoservico = @s", new NpgsqlParameter("s", Servico)));
        }

        [Theory]
        [InlineData("NUMERO", "1,5", "1")]
        [InlineData("LIGADO", "talvez", "true")]
        public void Q2_ValorForaDoFormatoERecusado(string nome, string valor, string gravado)
        {
            // "1,5" for NUMERO and "talvez" for LIGADO are both rejected by validation.
            Assert.False(Editar(nome, valor));
            Assert.Equal("Valor informado é invalido.", grade.Rows[Linha(grade, nome)].ErrorText);
            // CancelEdit discards the rejected text, so the stored value stays as inserted.
            grade.CancelEdit();
            Assert.Equal(gravado, Valor(nome));
        }

        [Theory]
        [InlineData("", "Valor não definido.")]
        [InlineData("5", "Valor já foi incluido na lista.")]
        public void Q4_ItemVazioOuRepetidoERecusado(string valor, string aviso)
        {
            string mensagem = null;
            string[] itens = null;
            NaLista(f =>
            {
                // OK is queued for the warning box, and its text is captured for the assertion.
                Responder(DialogResult.OK, m => mensagem = m);
                Incluir(f, valor);
                itens = Nomes(Campo<DataGridView>(f, "dgvParametro"), 2);
            });

            Assert.Contains(aviso, mensagem);
            // The rejected value leaves only the original "5" in the list.
            Assert.Equal(new[] { "5" }, itens);
        }
    }
}
