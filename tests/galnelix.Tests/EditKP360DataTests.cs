/*
 * Exercises the edit dialog against records appended to the shared static database list. Helpers
 * add a record and return its index, find controls by name, and raise key presses through the
 * protected handler so the dialog's key filter runs without real input. Tests check loading,
 * trimming and bracket stripping on confirm, the one-shot format timer gated by a check box, and
 * an overwritten Tag.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using galnelix;
using Xunit;

public class EditKP360DataTests
{
    static int AddRecord(string website, string keyword, string everyday, string rankInitial, string location)
    {
        // The list is static and shared by every test, so records accumulate and callers must use
        // the returned index, never a fixed position.
        var expect = CKP360Database.singletonKP360Database.Expect;
        expect.Add(new CSingleKP360 { Website = website, Keyword = keyword, Everyday = everyday, RankInitial = rankInitial, Location = location });
        return expect.Count - 1;
    }

    static TextBox Box(Form form, int location)
    {
        // The text boxes are direct children of the form named "0" to "4", hence the non-recursive
        // search.
        return (TextBox)form.Controls.Find(location.ToString(), false)[0];
    }

    static string[] Texts(Form form)
    {
        return new[] { Box(form, 0).Text, Box(form, 1).Text, Box(form, 2).Text, Box(form, 3).Text, Box(form, 4).Text };
    }

    static T FindControl<T>(Form form, string name) where T : Control
    {
        // Unlike Box, this also searches nested containers.
        return (T)form.Controls.Find(name, true)[0];
    }

    static bool KeyPress(TextBox box, char key)
    {
        var e = new KeyPressEventArgs(key);
        // OnKeyPress is protected, so reflection raises it; Handled set to true by a handler means
        // the key was refused.
        typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { e });
        return e.Handled;
    }

    // Shows the dialog and pumps messages until its one-shot timer has formatted the boxes.
    static void ShowUntilFirstTick(EditKP360Data form, Func<bool> ticked)
    {
        form.Show();
        var clock = Stopwatch.StartNew();
        // Caps the wait at five seconds so a timer that never fires ends the loop instead of
        // hanging, leaving the assertion to report the failure.
        while (!ticked() && clock.ElapsedMilliseconds < 5000)
        {
            Application.DoEvents();
        }
    }

    [Fact]
    public void EditsTheRecordItWasOpenedFor()
    {
        int index = AddRecord("www.a.com", "旧", "1", "2", "3");
        using (var form = new EditKP360Data(index))
        {
            Assert.Equal(new[] { "www.a.com", "旧", "1", "2", "3" }, Texts(form));
            Box(form, 0).Text = "  www.b.com ";
            Box(form, 1).Text = " 新 词 ";
            Box(form, 2).Text = "12]]";
            Box(form, 3).Text = "[5]";
            Box(form, 4).Text = "7]";
            FindControl<RadioButton>(form, "radioButton1").Checked = true;
            form.Show();
            form.AcceptButton.PerformClick();

            Assert.Equal(DialogResult.OK, form.DialogResult);
            CSingleKP360 result = form.GetResult();
            Assert.Same(CKP360Database.singletonKP360Database.Expect[index], result);
            // The expected values have their edges trimmed, trailing "]" removed and inner spaces
            // kept; with radioButton1 checked, the "]" of "[5]" is replaced by the suffix.
            Assert.Equal(new[] { "www.b.com", "新 词", "12", "[5{初始化}", "7" },
                new[] { result.Website, result.Keyword, result.Everyday, result.RankInitial, result.Location });
        }
    }

    [Fact]
    public void FirstTickFormatsOnlyTheFormattedBoxesAndOnlyWhenChecked()
    {
        int index = AddRecord(" www. a.com ", " 关键 词 ", "1 2", " 3 ", "4 5");
        using (var form = new EditKP360Data(index))
        {
            // Box 4 turning "4 5" into "45" signals that the timer has run.
            ShowUntilFirstTick(form, () => Box(form, 4).Text == "45");
            Assert.Equal(new[] { "www.a.com", "关键 词", "12", "3", "45" }, Texts(form));
        }
        using (var form = new EditKP360Data(index))
        {
            FindControl<CheckBox>(form, "checkBoxFormat").Checked = false;
            ShowUntilFirstTick(form, () => Box(form, 1).Text == "关键 词");
            // With formatting off, only the keyword and rank are trimmed, and inner spaces
            // elsewhere stay.
            Assert.Equal(new[] { " www. a.com ", "关键 词", "1 2", "3", "4 5" }, Texts(form));
        }
    }

    [Fact]
    public void KeyFilterPassesDigitsAndBracketsRefusesLettersAndEnterConfirms()
    {
        int index = AddRecord("w", "k", "1", "2", "3");
        using (var form = new EditKP360Data(index))
        {
            TextBox everyday = Box(form, 2);
            // Digits, braces, brackets and backspace pass through unhandled, while a letter is
            // refused.
            foreach (char key in "09{}[]\b")
            {
                Assert.False(KeyPress(everyday, key), "refused " + key);
            }
            Assert.True(KeyPress(everyday, 'a'));

            everyday.Text = "88]";
            form.Show();
            // Enter confirms the dialog, writing the stripped value straight into the shared
            // record.
            KeyPress(everyday, '\r');
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("88", CKP360Database.singletonKP360Database.Expect[index].Everyday);
        }
    }

    [Fact]
    public void TagWithoutIndexGivesNoResultAndConfirmChangesNothing()
    {
        int index = AddRecord("w", "k", "1", "2", "3");
        using (var form = new EditKP360Data(index))
        {
            // Replacing Tag with the bare index makes GetResult return null and leaves the record,
            // including RankInitial, unchanged on confirm.
            form.Tag = index;
            Assert.Null(form.GetResult());
            Box(form, 0).Text = "changed";
            FindControl<RadioButton>(form, "radioButton2").Checked = true;
            form.Show();
            form.AcceptButton.PerformClick();
            Assert.Equal("w", CKP360Database.singletonKP360Database.Expect[index].Website);
            Assert.Equal("2", CKP360Database.singletonKP360Database.Expect[index].RankInitial);
        }
    }
}
