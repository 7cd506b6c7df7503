/*
 * Drives the modal message, keypad and text dialogs by queuing button names on a WinForms timer
 * that clicks them while the dialog's modal loop runs, then checks what each caller returns and
 * the text it showed. A KeyPresser must exist before the call that opens a dialog, because that
 * call blocks the test thread until a key closes it. The language checks switch the static table
 * with UpdateList and read ids back. Two reflection helpers reach the private fields and click
 * handlers of the width-sections form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CMensajesFP;
using Xunit;

// Message boxes, keypad, text entry (056) and the language tables (030, 049, 057), through the
// dialogs' callers (017 EditNumber, 034 LoadWidthSections).
public class MensajesTests
{
    // Presses the named keys of the open message/keypad/text dialogs, one a timer tick, while a
    // modal dialog runs; records the text of each message box it answers. Dialogs still open after
    // ~10 s are closed so a broken dialog fails the test instead of hanging it.
    class KeyPresser : IDisposable
    {
        /// <summary>
        /// Each entry is "title|text" of a CMensajeOK that was answered, in order, so a test can
        /// check both the box and its wording.
        /// </summary>
        public readonly List<string> Shown = new List<string>();
        readonly Queue<string> keys;
        /// <summary>
        /// A Windows.Forms timer ticks through the UI message loop, which a modal ShowDialog keeps
        /// pumping, so clicks arrive while the test thread waits inside the dialog call.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 30 };
        int ticks;

        public KeyPresser(params string[] names)
        {
            keys = new Queue<string>(names);
            timer.Tick += OnTick;
            timer.Start();
        }

        void OnTick(object sender, EventArgs e)
        {
            ticks++;
            foreach (Form f in Application.OpenForms)
            {
                // Only visible dialogs of these three types are touched, so any other open form,
                // such as the width-sections form, is skipped.
                if (!(f is CMensajeOK || f is CEnterValue || f is CCargarText) || !f.Visible) continue;
                // Closing a stuck dialog returns from its ShowDialog, so the test's asserts on the
                // result or on Left then fail.
                if (ticks > 300) { f.Close(); return; }
                if (keys.Count == 0) return;
                // Find with true searches nested controls too; a key not on this form leaves the
                // queue as it is and the loop tries the next form.
                Control[] found = f.Controls.Find(keys.Peek(), true);
                if (found.Length == 0 || !found[0].Visible) continue;
                // The title and text are read before the click, while the box's labels still hold
                // them.
                if (f is CMensajeOK) Shown.Add(f.Controls.Find("labelTitle", true)[0].Text + "|" + f.Controls.Find("labelText", true)[0].Text);
                keys.Dequeue();
                ((Button)found[0]).PerformClick();
                // One key per tick: returning after a click gives the next dialog time to open
                // before the next key is looked for.
                return;
            }
        }

        /// <summary>
        /// Keys not yet pressed; 0 after a call shows that every queued key was used.
        /// </summary>
        public int Left { get { return keys.Count; } }

        /// <summary>
        /// Stopping the timer keeps clicks from reaching dialogs of a later test.
        /// </summary>
        public void Dispose() { timer.Stop(); timer.Dispose(); }
    }

    /// <summary>
    /// The keypad key of the current culture's decimal separator, "key." or "key,", so numbers are
    /// typed the same way in any locale.
    /// </summary>
    static string Sep { get { return "key" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; } }

    [Fact]
    public void OkBoxShowsTheTableTextsOfItsIdsAndLanguage()
    {
        using (KeyPresser keys = new KeyPresser("buttonOK"))
        {
            // The first argument picks the language: 1 gives the English texts here and 0 the
            // Spanish ones below; the other two are table ids.
            new Mensaje().MostrarOK(1, 58, 8);
            Assert.Equal(new[] { "Notice|Exit the program?" }, keys.Shown);
        }
    }

    [Fact]
    public void YesNoBoxReturnsTheAnswerGiven()
    {
        Mensaje box = new Mensaje();
        using (KeyPresser keys = new KeyPresser("buttonOK", "buttonNo"))
        {
            Assert.True(box.MostrarSiNo(0, 58, 8));
            // This overload shows the given title and text as they are, without the tables.
            Assert.False(box.MostrarSiNo("T", "Q"));
            Assert.Equal(new[] { "Aviso|¿Desea salir del programa?", "T|Q" }, keys.Shown);
        }
    }

    [Fact]
    public void EditNumberTakesTheNumberTypedOnTheKeypad()
    {
        _TeclaConfIbTdLight.TeclaConfIbTdLight key = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
        key.Dato = "5";
        // Trace: 1, 2, separator, 7 gives 12.7; "<" deletes the 7 and 5 gives 12.5; "-" makes it
        // -12.5 before OK.
        using (KeyPresser keys = new KeyPresser("key1", "key2", Sep, "key7", "key<", "key5", "key-", "keyOK"))
        {
            Assert.True(key.EditNumber("Nuevo valor", key.Dato));
            Assert.Equal(0, keys.Left);
        }
        // Dato is parsed in the current culture, the same one Sep was built from.
        Assert.Equal(-12.5, double.Parse(key.Dato));
    }

    [Fact]
    public void EditNumberKeepsTheOldValueForANonNumberOrCancel()
    {
        _TeclaConfIbTdLight.TeclaConfIbTdLight key = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
        key.Dato = "5";
        // The first entry types 1 and the separator twice before OK, and the call returns false;
        // the second types 9 and leaves with keyX.
        using (new KeyPresser("key1", Sep, Sep, "keyOK", "key9", "keyX"))
        {
            Assert.False(key.EditNumber("Nuevo valor", key.Dato));
            Assert.Equal("5", key.Dato);
            Assert.False(key.EditNumber("Nuevo valor", key.Dato));
            Assert.Equal("5", key.Dato);
        }
    }

    [Fact]
    public void TextEntryReturnsTheTextTyped()
    {
        // The entry starts as "L1"; A is typed and then deleted with "<", then 2 and _ give
        // "L12_".
        using (new KeyPresser("keyA", "key<", "key2", "key_", "buttonOK"))
        using (CCargarText text = new CCargarText("Nueva labor", "L1"))
        {
            text.ShowDialog();
            Assert.Equal("L12_", text.TextIn.Text);
        }
    }

    [Fact]
    public void LanguageTablesGiveTheTextOfAnIdInEachLanguage()
    {
        // UpdateList switches the table that GetString reads, so id 27 gives English after 1 and
        // Spanish after 0; GetStringIdioma takes the language on each call instead.
        _GetStringIdiomaLight.GetStringIdiomaLight.UpdateList(1);
        Assert.Equal("Job management", _GetStringIdiomaLight.GetStringIdiomaLight.GetString(27));
        _GetStringIdiomaLight.GetStringIdiomaLight.UpdateList(0);
        Assert.Equal("Gestión de trabajos", _GetStringIdiomaLight.GetStringIdiomaLight.GetString(27));
        Assert.Equal("AB line", _GetStringIdioma.GetStringIdioma.GetString(1, 282));

        // 049 reads Textos.txt beside App.exe; 029 reads the same table as TablesUnicode.Bin.
        _TeclaFP_B_V1.TeclaFPB tecla = new _TeclaFP_B_V1.TeclaFPB();
        // UTitleText is looked up from UTitleNum and UIdioma together.
        tecla.UTitleNum = 121;
        tecla.UIdioma = 1;
        Assert.Equal("Time", tecla.UTitleText);
        // CodeBase is the assembly's file URI; its folder is where the table file is looked for.
        string dir = Path.GetDirectoryName(new Uri(typeof(Mensaje).Assembly.CodeBase).LocalPath);
        Assert.True(File.Exists(Path.Combine(dir, "TablesUnicode.Bin")));
    }

    static object Field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>
    /// Invokes a private event handler with EventArgs.Empty, as a click of its control would.
    /// </summary>
    static void Call(object o, string name, object sender)
    {
        o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { sender, EventArgs.Empty });
    }

    [Fact]
    public void WidthSectionsReturnsCountWidthsAndOverlapKeptWithinItsLimits()
    {
        using (_LoadWidthSections.LoadWidthSections form = new _LoadWidthSections.LoadWidthSections(20f, 3, new float[] { 1f, 2f, 3f }, 1, 10f))
        {
            ((ComboBox)Field(form, "sectionsCountCombo")).SelectedIndex = 3;
            // Choosing index 3 of the count combo makes the count 5.
            Assert.Equal(5, form.ResuSectionsCount);

            Button section = null;
            // Section buttons are told apart by their int Tag; Tag 1 is the one checked below,
            // whose width becomes 3.5 through the keypad (3, separator, 5).
            foreach (Control c in ((Panel)Field(form, "sectionsPanel")).Controls)
                if (c is Button && (int)c.Tag == 1) section = (Button)c;
            using (new KeyPresser("key3", Sep, "key5", "keyOK"))
                Call(form, "SectionButton_Click", section);
            Assert.Equal(3.5f, form.ResuSectionsLength[1]);

            // Three edits: 5 is refused with a box and the value stays 10; 150 brings a box and
            // ends as 99; 42 is taken as typed.
            using (KeyPresser keys = new KeyPresser("key5", "keyOK", "buttonOK", "key1", "key5", "key0", "keyOK", "buttonOK", "key4", "key2", "keyOK"))
            {
                Call(form, "OverPercentButton_Click", null);
                Assert.Equal(10f, form.ResuSectionsOverPorcent);
                Call(form, "OverPercentButton_Click", null);
                Assert.Equal(99f, form.ResuSectionsOverPorcent);
                Call(form, "OverPercentButton_Click", null);
                Assert.Equal(42f, form.ResuSectionsOverPorcent);
                Assert.Equal(new[] { "Section widths|Overlap below the minimum", "Section widths|Overlap above 99" }, keys.Shown);
            }
        }
    }
}
