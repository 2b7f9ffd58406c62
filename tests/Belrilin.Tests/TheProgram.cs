using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Belrilin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Belrilin.Tests
{
    /// <summary>
    /// Starts the program through its own Program.Main, on the program folder that it lays out where
    /// Application.StartupPath points, answers the dialogs it shows as a user would (a Forms timer
    /// that finds the open dialog and presses its button), and runs a test's steps in the main
    /// window once it is shown.
    /// </summary>
    public static class TheProgram
    {
        public static string Folder => Application.StartupPath;
        public static readonly List<string> Dialogs = new List<string>();
        static readonly List<Func<Form, bool>> answers = new List<Func<Form, bool>>();

        /// <summary>The folder of the desktop's opener (xdg-open) that LayOut puts first on PATH: a script that records what the program hands it (Opened).</summary>
        static readonly string opener = DataFile.TempFolder();

        /// <summary>Lays out a fresh program folder from the build's output (util\, empty.mdb, belrilin.ico).</summary>
        public static void LayOut()
        {
            string from = AppDomain.CurrentDomain.BaseDirectory;
            if (Directory.Exists(Path.Combine(Folder, "util"))) Directory.Delete(Path.Combine(Folder, "util"), true);
            Dialogs.Clear();
            lock (answers) answers.Clear();
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string rel = f.Substring(from.Length).TrimStart('/');
                if (!rel.StartsWith("util/") && rel != "empty.mdb" && rel != "belrilin.ico") continue;
                string to = Path.Combine(Folder, rel);
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to, true);
            }
            File.WriteAllText(Path.Combine(Folder, "util", "ssscr.bin"), "");
            // Mono's file dialog opens in its last folder (~/.mono/mwf_config) and, where that folder is
            // gone (a test's program folder or temp folder), in its Desktop folder; without ~/Desktop it
            // then refuses a full path typed in its file name box.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Desktop"));
            File.Delete(Path.Combine(opener, "opened.txt"));
            File.WriteAllText(Path.Combine(opener, "xdg-open"), "#!/bin/sh\necho \"$1\" >> \"$(dirname \"$0\")/opened.txt\"\n");
            Mono.Unix.Native.Syscall.chmod(Path.Combine(opener, "xdg-open"), Mono.Unix.Native.FilePermissions.ACCESSPERMS);
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(opener)) Environment.SetEnvironmentVariable("PATH", opener + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>What the program handed the desktop's opener in this run, once <paramref name="count"/> things have come (it starts them without waiting).</summary>
        public static string[] Opened(int count)
        {
            string file = Path.Combine(opener, "opened.txt");
            for (int i = 0; i < 50 && (!File.Exists(file) || File.ReadAllLines(file).Length < count); i++) Thread.Sleep(100);
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        /// <summary>The PDF that the CUPS PDF queue (~/PDF) made of the first job printed after <paramref name="since"/>.</summary>
        public static string Printed(DateTime since)
        {
            string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"), printed = null;
            // cups-pdf writes the job a moment after the program hands it over
            for (int i = 0; i < 60 && printed == null; i++, Thread.Sleep(500))
                printed = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) > since && File.ReadAllText(f).Contains("%%EOF")) : null;
            Assert.NotNull(printed);
            return printed;
        }

        /// <summary>The next dialog that <paramref name="handles"/> accepts is answered by it.</summary>
        public static void Answer(Func<Form, bool> handles) { lock (answers) answers.Add(handles); }

        /// <summary>Answers the next dialog of type T with <paramref name="act"/>.</summary>
        public static void Answer<T>(Action<T> act) where T : Form => Answer(f => { if (!(f is T t)) return false; act(t); return true; });

        /// <summary>Answers the next dialog whose text contains <paramref name="text"/> by pressing <paramref name="button"/>.</summary>
        public static void Answer(string text, string button) => Answer(f => { if (!TextOf(f).Contains(text)) return false; Press(f, button); return true; });

        /// <summary>Answers the next file dialog (Mono's Open/Save form) as a user does: types <paramref name="path"/> in its file name box and presses Open or Save.</summary>
        public static void AnswerFile(string path) => Answer(f =>
        {
            if (!(f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) is FileDialog d)) return false;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d)).Text = path;
            Press(f, d is SaveFileDialog ? "Save" : "Open");
            return true;
        });

        /// <summary>Picks the constituent whose name starts with <paramref name="name"/> from the main window's drop-down, as a user does.</summary>
        public static void Pick(View view, string name)
        {
            view.cmbxConstituent.DroppedDown = true;
            Cursor.Current = Cursors.Default; // the pointer moving to the list puts the default cursor back
            view.cmbxConstituent.SelectedItem = view.cmbxConstituent.Items.Cast<object>().First(x => x.ToString().StartsWith(name));
            view.cmbxConstituent.DroppedDown = false;
        }

        /// <summary>Answers the next text-input dialog with <paramref name="text"/>, pressing <paramref name="button"/>.</summary>
        public static void Type(string text, string button = "OK") => Answer<GetUserString>(f => { All(f).OfType<TextBox>().First().Text = text; Press(f, button); });

        public static void Press(Control c, string caption)
        {
            Button b = All(c).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == caption);
            if (b == null) throw new InvalidOperationException("no button " + caption + " in " + TextOf(c));
            b.PerformClick();
        }

        /// <summary>The menu item of the main window (its menu bar or one of its context menus) named <paramref name="name"/>.</summary>
        public static ToolStripItem Item(View view, string name)
        {
            var strips = typeof(View).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => typeof(ToolStrip).IsAssignableFrom(f.FieldType)).Select(f => (ToolStrip)f.GetValue(view)).Where(s => s != null);
            return strips.SelectMany(s => Items(s.Items)).First(i => i.Name == name);
        }

        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Items(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));

        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        public static string TextOf(Control c) => c.Text + " " + string.Join(" ", All(c).Where(x => !(x is Button)).Select(x => x.Text));

        /// <summary>
        /// Runs Program.Main with <paramref name="args"/>; once the main window is shown, runs
        /// <paramref name="steps"/> in it, then closes it. Dialogs that no answer handles get their
        /// OK, Yes, Continue, Close or first button pressed; their texts are kept in Dialogs.
        /// </summary>
        public static void Run(Action<View> steps, params string[] args)
        {
            LayOut();
            Again(steps, args);
        }

        /// <summary>Runs the program again on its folder as the last run left it (util\startup.txt, the data files).</summary>
        public static void Again(Action<View> steps, params string[] args)
        {
            Exception failure = null;
            bool ran = false;
            var t = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 150 };
                bool busy = false;
                // Mono's Forms timer doesn't tick while its own Tick handler runs, so steps and answers
                // are posted to run after the tick: the dialogs they show are then answered by later ticks.
                timer.Tick += (s, e) =>
                {
                    if (busy) return;
                    View view = Program.vwCurrentView;
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !f.InvokeRequired);
                    if (top != null) { busy = true; top.BeginInvoke((Action)(() => { busy = false; AnswerDialog(top); })); return; }
                    if (!ran && view != null && view.Visible)
                    {
                        ran = true;
                        view.BeginInvoke((Action)(() =>
                        {
                            try { steps(view); } catch (Exception ex) { failure = ex; }
                            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != view).ToList()) f.Close();
                            view.Close();
                        }));
                    }
                };
                timer.Start();
                // Mono: where the main window's constituent hint (a tooltip) opens under the pointer, each
                // mouse move re-shows it without end; a user's pointer is elsewhere, so it is parked in a corner.
                Cursor.Position = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Right - 1, Screen.PrimaryScreen.Bounds.Bottom - 1);
                FreshStatics();
                try { typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args }); }
                finally { timer.Dispose(); }
            });
            t.SetApartmentState(ApartmentState.STA);
            Stop(last);
            (last = t).Start();
            if (!t.Join(TimeSpan.FromMinutes(3))) { Stop(t); throw new TimeoutException("the program did not finish; dialogs: " + string.Join(" | ", Dialogs)); }
            if (failure != null) throw new Exception("steps failed; dialogs: " + string.Join(" | ", Dialogs), failure);
            Assert.True(ran, "the main window was never shown; dialogs: " + string.Join(" | ", Dialogs));
        }

        static Thread last;

        /// <summary>Ends a run that hangs (closes its windows, else aborts it), so that the next run starts clean.</summary>
        static void Stop(Thread t)
        {
            if (t == null || !t.IsAlive) return;
            foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                try { f.BeginInvoke((Action)f.Close); } catch { }
            if (!t.Join(TimeSpan.FromSeconds(10))) { t.Abort(); t.Join(TimeSpan.FromSeconds(10)); }
        }

        /// <summary>The program's static fields as a new process has them (a run leaves its data file, options... in them).</summary>
        static void FreshStatics()
        {
            foreach (Type t in typeof(Program).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral))
                    try { f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null); } catch { }
                try { t.TypeInitializer?.Invoke(null, null); } catch { }
            }
        }

        static void AnswerDialog(Form f)
        {
            Dialogs.Add(TextOf(f).Trim());
            Func<Form, bool> a;
            lock (answers) a = answers.FirstOrDefault(x => x(f));
            if (a != null) { lock (answers) answers.Remove(a); return; }
            Button b = All(f).OfType<Button>().FirstOrDefault(x => new[] { "OK", "Yes", "Continue", "Close" }.Contains(x.Text.Replace("&", ""))) ?? All(f).OfType<Button>().FirstOrDefault();
            if (b != null) b.PerformClick(); else f.Close();
        }
    }
}
