using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace afv.Tests
{
	/// <summary>
	/// The user at the screens, through a Windows.Forms Timer: a message box is noted (its text) and
	/// answered, a confirmation with Resposta; a screen shown as a dialog gets, each time it opens,
	/// the next step given for its type with Na, or else AoAbrir (by default it is cancelled), run
	/// from the message loop so that the boxes it opens are answered too. A step that throws, a
	/// screen still open 10 s after its step and an exception left to the message loop fail the
	/// test on Dispose. Screens an earlier test disposed are made again, as on the program's start.
	/// </summary>
	internal sealed class Operador : IDisposable
	{
		private static readonly FieldInfo _texto = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
		public readonly List<string> Avisos = new List<string>();
		public DialogResult Resposta = DialogResult.Yes;
		public Action<Form> AoAbrir = f => f.DialogResult = DialogResult.Cancel;
		private readonly Dictionary<Type, Queue<Action<Form>>> _passos = new Dictionary<Type, Queue<Action<Form>>>();
		// The screens given their step, with the time it ended (MaxValue while it runs).
		private readonly Dictionary<Form, DateTime> _abertas = new Dictionary<Form, DateTime>();
		private readonly Timer _timer = new Timer();
		private Exception _falha;

		public Operador()
		{
			foreach (Type t in typeof(Class_Fo_LivroRota).Assembly.GetTypes())
			{
				PropertyInfo p = t.GetProperty("Form", BindingFlags.Public | BindingFlags.Static);
				Form f = p == null || !p.CanWrite ? null : p.GetValue(null) as Form;
				if (f != null && f.IsDisposed) p.SetValue(null, null);
			}
			Application.ThreadException += Falhou;
			_timer.Interval = 50;
			_timer.Tick += delegate
			{
				List<Form> formularios = new List<Form>();
				foreach (Form f in Application.OpenForms) formularios.Add(f);
				foreach (Form f in formularios)
				{
					if (!f.Visible || !f.Modal) continue;
					if (f.GetType() == _texto.DeclaringType)
					{
						if (f.DialogResult != DialogResult.None) continue;
						Avisos.Add((string)_texto.GetValue(f));
						f.DialogResult = f.Text == "Confirmação" ? Resposta : DialogResult.OK;
					}
					else if (!_abertas.ContainsKey(f))
						Entrega(f);
					else if (_abertas[f] < DateTime.Now.AddSeconds(-10))
					{
						_falha = _falha ?? new Exception(f.GetType().Name + " stayed open");
						f.Close();
					}
				}
			};
			_timer.Start();
		}

		private void Entrega(Form tela)
		{
			Queue<Action<Form>> fila;
			Action<Form> passo = _passos.TryGetValue(tela.GetType(), out fila) && fila.Count > 0 ? fila.Dequeue() : AoAbrir;
			_abertas[tela] = DateTime.MaxValue;
			EventHandler fechou = null;
			fechou = delegate { _abertas.Remove(tela); tela.Closed -= fechou; };
			tela.Closed += fechou;
			tela.BeginInvoke((MethodInvoker)delegate
			{
				try { passo(tela); }
				catch (Exception e) { _falha = _falha ?? e; tela.Close(); }
				if (_abertas.ContainsKey(tela)) _abertas[tela] = DateTime.Now;
			});
		}

		public void Na<T>(Action<T> passo) where T : Form
		{
			if (!_passos.ContainsKey(typeof(T))) _passos[typeof(T)] = new Queue<Action<Form>>();
			_passos[typeof(T)].Enqueue(f => passo((T)f));
		}

		// A click on the screen's button of that name, as the user's.
		public static void Clica(Control tela, string botao)
		{
			Clica(tela.Controls.Find(botao, true)[0]);
		}

		public static void Clica(Control botao)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(botao, new object[] { EventArgs.Empty });
		}

		private void Falhou(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			_falha = _falha ?? e.Exception;
		}

		public void Dispose()
		{
			Application.ThreadException -= Falhou;
			_timer.Dispose();
			if (_falha != null) ExceptionDispatchInfo.Capture(_falha).Throw();
		}
	}
}
