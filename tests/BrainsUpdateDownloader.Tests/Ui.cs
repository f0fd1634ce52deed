/*
 * Runs form code on its own STA thread with a Windows Forms timer. Every 100 ms the timer looks at
 * the topmost open form: message boxes are recorded and closed, and each new visible form is
 * passed once to onForm. Failures on that thread are kept in _error and rethrown from Run after
 * the thread ends.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BrainsUpdateDownloader.Tests
{
    /// <summary>
    /// UI スレッドで body を動かし、表示されたフォームを onForm に渡す。
    /// メッセージボックスは本文を Messages に記録して閉じる。
    /// </summary>
    sealed class Ui
    {
        /// <summary>
        /// The message text is read by reflection from a non-public field of the message box form
        /// type in the loaded Windows Forms assembly.
        /// </summary>
        static readonly FieldInfo MessageText = typeof(Form).Assembly
            .GetType("System.Windows.Forms.MessageBox+MessageBoxForm")
            .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Forms already handled: a message box is recorded only on its first sighting but closed
        /// on every tick, and any other form goes to onForm once.
        /// </summary>
        readonly HashSet<Form> _seen = new HashSet<Form>();
        Exception _error;

        public static Ui Run(Action<Ui> body, Action<Ui, Form> onForm)
        {
            Ui ui = new Ui();
            Thread thread = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => ui.Tick(onForm);
                timer.Start();
                try { body(ui); }
                catch (Exception ex) { ui._error = ui._error ?? ex; }
                timer.Dispose();
            });
            // As a background thread, a hung UI cannot keep the test process alive.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Waits at most 300000 ms (five minutes); the timeout message lists the messages seen
            // so far, to help find a stuck dialog.
            if (!thread.Join(300000))
                throw new TimeoutException("UI が終わりません: " + string.Join(" / ", ui.Messages));
            // 残ったフォーム部品の後始末（ファイナライザ）を X の接続があるうちに済ませる
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (ui._error != null)
                throw new Exception("UI スレッドで失敗しました", ui._error);
            return ui;
        }

        void Tick(Action<Ui, Form> onForm)
        {
            // 一番手前（最後に開いた）フォームだけを扱う
            Form form = Application.OpenForms.Count == 0 ? null : Application.OpenForms[Application.OpenForms.Count - 1];
            if (form == null || !form.Visible)
                return;
            if (form.GetType() == MessageText.DeclaringType)
            {
                // ウィンドウマネージャが表示し終える前の Close は効かないことがあるので、閉じるまで繰り返す
                if (_seen.Add(form))
                    Messages.Add((string)MessageText.GetValue(form));
                form.Close();
                return;
            }
            if (!_seen.Add(form))
                return;
            if (onForm != null)
                Post(form, () => onForm(this, form));
        }

        /// <summary>action をタイマーの外で動かす（中で開いたメッセージボックスもタイマーで閉じられるように）</summary>
        public void Post(Control control, Action action)
        {
            control.BeginInvoke(new Action(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // A failure ends the message loop so the thread's body returns and Run
                    // rethrows the error.
                    _error = _error ?? ex;
                    Application.ExitThread();
                }
            }));
        }

        /// <summary>フォームの非公開フィールド（デザイナーのコントロール）を返す</summary>
        public static T Get<T>(Form form, string name)
        {
            // Public is included so public control fields are found too; the cast must match the
            // field's type.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
        }
    }
}
