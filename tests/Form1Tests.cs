/*
 * Drives the ship description window through its menus, buttons and dialogs and checks the text,
 * the Python string literal built from it, the plugin file it writes and the way the program
 * exits. Run starts each form on its own STA thread and takes the test's steps once the window
 * shows. Answer arms a timer before the step that opens a modal dialog, so the dialog is handled
 * from inside its own loop. Find, Click and Read locate controls by type and caption and read
 * message boxes through a private field. The last test starts the program as a separate process
 * and clicks it with xdotool.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Advanced_Ship_Description_Writer;
using Xunit;

public class Form1Tests
{
    // Runs a new Form1 as Program.Main does, on a thread of its own, and takes the user's steps once it shows.
    static void Run(Action<Form1> steps)
    {
        // Set on the form's thread and read only after Join has returned.
        Exception failure = null;
        var thread = new Thread(() =>
        {
            var form = new Form1();
            // Steps wait for Shown, so the window and its controls exist and are visible before
            // they are used.
            form.Shown += (sender, e) =>
            {
                try
                {
                    steps(form);
                }
                catch (Exception exception)
                {
                    failure = exception;
                }
                // Closing the form ends Application.Run whether or not the steps threw, so the
                // thread finishes.
                form.Close();
            };
            Application.Run(form);
            // Mono takes the closed window off the screen at the next pass of the thread's queue.
            Application.DoEvents();
        });
        // Windows Forms controls and common dialogs need a single-threaded apartment thread.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // A dialog nobody answers keeps its modal loop running, so the join gives up after 60
        // seconds instead of hanging the run.
        Assert.True(thread.Join(60000), "a dialog was left open");
        if (failure != null)
            throw new Exception("the steps failed", failure);
    }

    // Answers the next modal dialog as a user would, from inside the dialog's own message loop.
    static void Answer(Action<Form> user)
    {
        // The timer must be started before the call that opens the dialog, because ShowDialog
        // blocks; its ticks are then delivered by the dialog's modal loop on the same thread.
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            // Polls every 50 ms; until a visible modal form appears each tick returns and the
            // timer keeps running.
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
            if (dialog == null)
                return;
            // Disposing first stops further ticks, so user runs once per armed timer even if it
            // opens or arms another dialog.
            timer.Dispose();
            user(dialog);
        };
        timer.Start();
    }

    /// <summary>
    /// Looks for a matching control of type T among the direct children first, and only then
    /// descends into the children.
    /// </summary>
    static T Find<T>(Control parent, Func<T, bool> match) where T : Control
    {
        return parent.Controls.OfType<T>().FirstOrDefault(match)
            ?? parent.Controls.Cast<Control>().Select(c => Find(c, match)).First(c => c != null);
    }

    static void Click(Form dialog, string button)
    {
        // Buttons are found by caption, so the text must equal the dialog's label exactly, such as
        // OK or Open.
        Find<Button>(dialog, b => b.Text == button).PerformClick();
    }

    // Reads the message box's text and presses OK.
    static void Read(Form box, Action<string> read)
    {
        // The text is read by reflection from the private field msgbox_text of the box's own type;
        // if the type has no such field, GetField returns null and the call throws.
        read((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
        // Pressing OK closes the box and lets the blocked call that showed it return.
        Click(box, "OK");
    }

    // Clicks Save to plugin..., types the path into the focused file name box and presses Open.
    static string Save(Form1 form, string path)
    {
        // Stays null if no message box is shown after the dialog.
        string message = null;
        // Armed before the click because the file dialog blocks inside PerformClick.
        Answer(dialog =>
        {
            // Whatever control has focus when the dialog opens is taken to be the file name box.
            dialog.ActiveControl.Text = path;
            // Armed before Open, so it catches the message box that follows the file dialog.
            Answer(box => Read(box, text => message = text));
            Click(dialog, "Open");
        });
        // Returns only after both the dialog and the message box are answered, so message is set
        // by then.
        form.Button1.PerformClick();
        return message;
    }

    [Fact]
    public void StartShowsTheEmptyWindow()
    {
        Run(form =>
        {
            Assert.Equal("Advanced Ship Description Writer", form.Text);
            Assert.True(form.CheckBox1.Checked);
            Assert.False(form.FindNextToolStripMenuItem.Enabled);
            // With no description typed, the literal is just a pair of double quotes.
            Assert.Equal("\"\"", form.TextBox1.Text);
        });
    }

    [Fact]
    public void TypedDescriptionBecomesAPythonLiteral()
    {
        Run(form =>
        {
            form.RichTextBox1.Text = "A \"fast\" ship\nwith guns";
            // Quotes gain a backslash and the newline becomes backslash n, all inside surrounding
            // double quotes.
            Assert.Equal("\"A \\\"fast\\\" ship\\nwith guns\"", form.TextBox1.Text);
        });
    }

    [Fact]
    public void SaveRewritesEveryDescLineWithAnEqualsSign()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".py");
        // Two desc lines, one with spaces around the equals sign and one without, plus lines that
        // must stay as they are.
        File.WriteAllLines(path, new[] { "import App", "Ship.desc = \"old\"", "Other.desc=\"old\"", "x = 1" });
        Run(form =>
        {
            form.RichTextBox1.Text = "Fast";
            Assert.Equal("Plugin description has been successfully saved.", Save(form, path));
        });
        // The text up to each equals sign is kept and only the value after it is replaced.
        Assert.Equal(new[] { "import App", "Ship.desc = \"Fast\"", "Other.desc=\"Fast\"", "x = 1" }, File.ReadAllLines(path));
        File.Delete(path);
    }

    [Fact]
    public void SaveLeavesTheFileAloneOnCancelAndADescLineWithoutEquals()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".py");
        File.WriteAllLines(path, new[] { "Ship.desc", "x = 1" });
        // The write time shows that cancelling the dialog writes nothing.
        var before = File.GetLastWriteTimeUtc(path);
        Run(form =>
        {
            form.RichTextBox1.Text = "Fast";
            Answer(dialog => Click(dialog, "Cancel"));
            form.Button1.PerformClick();
            Assert.Equal(before, File.GetLastWriteTimeUtc(path));
            // With no equals sign on the desc line, the message reports the file resaved but the
            // description untouched.
            Assert.Equal("Plugin was resaved, however the description was untouched due to unknown error...", Save(form, path));
        });
        Assert.Equal(new[] { "Ship.desc", "x = 1" }, File.ReadAllLines(path));
        File.Delete(path);
    }

    [Fact]
    public void FindSelectsEachMatchThenReportsTheEnd()
    {
        Run(form =>
        {
            // The first "alpha" is at 0; "alpha beta " is 11 characters, so the second starts at
            // 11.
            form.RichTextBox1.Text = "alpha beta alpha gamma";
            form.TextBox2.Text = "alpha";
            form.FindToolStripMenuItem.PerformClick();
            Assert.Equal(0, form.RichTextBox1.SelectionStart);
            Assert.Equal("alpha", form.RichTextBox1.SelectedText);
            Assert.True(form.FindNextToolStripMenuItem.Enabled);
            form.FindNextToolStripMenuItem.PerformClick();
            Assert.Equal(11, form.RichTextBox1.SelectionStart);
            Assert.Equal("alpha", form.RichTextBox1.SelectedText);
            string message = null;
            Answer(box => Read(box, text => message = text));
            // With no match after index 11 a message box appears, Find Next is disabled and the
            // selection is cleared.
            form.FindNextToolStripMenuItem.PerformClick();
            Assert.Equal("Search function has reached the end of text. Please restart the search.", message);
            Assert.False(form.FindNextToolStripMenuItem.Enabled);
            Assert.Equal(0, form.RichTextBox1.SelectionLength);
        });
    }

    [Fact]
    public void FindDoesNothingWithAnEmptySearchBoxAndEditingItDisablesFindNext()
    {
        Run(form =>
        {
            form.RichTextBox1.Text = "alpha beta";
            // An empty search box selects nothing and leaves Find Next disabled.
            form.FindToolStripMenuItem.PerformClick();
            Assert.Equal(0, form.RichTextBox1.SelectionLength);
            Assert.False(form.FindNextToolStripMenuItem.Enabled);
            form.TextBox2.Text = "beta";
            form.FindToolStripMenuItem.PerformClick();
            Assert.True(form.FindNextToolStripMenuItem.Enabled);
            // Editing the search box disables Find Next again.
            form.TextBox2.Text = "";
            Assert.False(form.FindNextToolStripMenuItem.Enabled);
            // A disabled item ignores PerformClick, so the earlier "beta" selection stays.
            form.FindNextToolStripMenuItem.PerformClick();
            Assert.Equal("beta", form.RichTextBox1.SelectedText);
        });
    }

    [Fact]
    public void MenuEditsTheTextAndTheLiteralFollows()
    {
        Run(form =>
        {
            form.RichTextBox1.Text = "one two";
            form.SelectAllToolStripMenuItem.PerformClick();
            Assert.Equal("one two", form.RichTextBox1.SelectedText);
            form.CopyToolStripMenuItem.PerformClick();
            form.DeselectToolStripMenuItem.PerformClick();
            Assert.Equal(0, form.RichTextBox1.SelectionLength);
            form.RichTextBox1.Select(0, 4);
            // Cutting the first four characters, "one ", leaves "two" and puts "one " on the
            // clipboard.
            form.CutToolStripMenuItem.PerformClick();
            Assert.Equal("\"two\"", form.TextBox1.Text);
            form.RichTextBox1.Select(3, 0);
            // Pasting at index 3, the end of "two", gives "twoone ".
            form.PasteToolStripMenuItem.PerformClick();
            Assert.Equal("\"twoone \"", form.TextBox1.Text);
            // Undo and redo step over the paste alone, and the literal follows each step.
            form.UndoToolStripMenuItem.PerformClick();
            Assert.Equal("\"two\"", form.TextBox1.Text);
            form.RedoToolStripMenuItem.PerformClick();
            Assert.Equal("\"twoone \"", form.TextBox1.Text);
            form.RichTextBox1.Select(0, 3);
            // Deleting the first three characters of "twoone " leaves "one ".
            form.DeleteToolStripMenuItem.PerformClick();
            Assert.Equal("\"one \"", form.TextBox1.Text);
            form.DeleteAllToolStripMenuItem.PerformClick();
            Assert.Equal("\"\"", form.TextBox1.Text);
        });
    }

    [Fact]
    public void ChangeFontTakesTheChosenFontAndCancelKeepsIt()
    {
        Run(form =>
        {
            Action<string, string> choose = (size, button) => Answer(dialog =>
            {
                // The size list is the one whose items include the size; 14 is applied on OK,
                // while 20 with Cancel leaves the font at 14.
                Find<ListBox>(dialog, l => l.Items.Contains(size)).SelectedItem = size;
                Click(dialog, button);
            });
            choose("14", "OK");
            form.Button3.PerformClick();
            Assert.Equal(14f, form.RichTextBox1.Font.Size);
            choose("20", "Cancel");
            form.Button3.PerformClick();
            Assert.Equal(14f, form.RichTextBox1.Font.Size);
        });
    }

    [Fact]
    public void WordWrapFollowsTheCheckBox()
    {
        Run(form =>
        {
            // A click, as the mouse gives it: Mono raises CheckStateChanged for clicks only.
            var click = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // The box starts checked, so the first click turns wrapping off and the second turns
            // it back on.
            click.Invoke(form.CheckBox1, new object[] { EventArgs.Empty });
            Assert.False(form.RichTextBox1.WordWrap);
            click.Invoke(form.CheckBox1, new object[] { EventArgs.Empty });
            Assert.True(form.RichTextBox1.WordWrap);
        });
    }

    static string Xdotool(string arguments)
    {
        // Wrapped in timeout so a search that never finds a window stops after 30 seconds; the
        // standard output is returned.
        var xdotool = Process.Start(new ProcessStartInfo("timeout", "30 xdotool " + arguments) { UseShellExecute = false, RedirectStandardOutput = true });
        var output = xdotool.StandardOutput.ReadToEnd();
        xdotool.WaitForExit();
        return output;
    }

    [Fact]
    public void ExitProgramEndsTheProcess()
    {
        // Runs the program's own assembly under mono as a separate process, so its exit code can
        // be checked apart from the test process.
        var program = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(Form1).Assembly.Location + "\"") { UseShellExecute = false });
        try
        {
            // The shell output has lines such as WIDTH=value, which become a dictionary holding
            // WINDOW, WIDTH and HEIGHT among others.
            var window = Xdotool("search --sync --onlyvisible --name \"Advanced Ship Description Writer\" getwindowgeometry --shell")
                .Split('\n').Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0], l => l.Split('=')[1]);
            // Exit Program is anchored to the bottom right corner, 14 pixels in.
            Xdotool("mousemove --window " + window["WINDOW"] + " " + (int.Parse(window["WIDTH"]) - 40) + " " + (int.Parse(window["HEIGHT"]) - 25) + " click 1");
            Assert.True(program.WaitForExit(20000));
            // Exit code 0 shows the click ended the program by itself rather than by the kill
            // below.
            Assert.Equal(0, program.ExitCode);
        }
        finally
        {
            // Kills it only if it is still running after a failed step, so no window outlives the
            // test.
            if (!program.HasExited)
                program.Kill();
        }
    }
}
