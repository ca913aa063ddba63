// Drives the app as a user does: the player's scene and commands, and the real file dialogs
// answered by a Windows Forms timer that types a path into the open dialog.
using System;
using System.Linq;
using System.Windows.Forms;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every call into the app goes through here, so a test fails on the first command that prints
/// "error:" or logs an error.
/// </summary>
public static class App
{
    public static void Start()
    {
        // Run compares error counts before and after each command, so errors left by an earlier
        // test are cleared first.
        UnityStandIn.Engine.Errors.Clear();
        Program.Start();
    }

    public static string Run(string command)
    {
        // Counted before the command, so only errors logged while it runs fail the test.
        int errors = UnityStandIn.Engine.Errors.Count;
        var output = Commands.Run(command);
        Assert.DoesNotContain("error:", output);
        Assert.True(errors == UnityStandIn.Engine.Errors.Count, "the app logged: " + string.Join("\n", UnityStandIn.Engine.Errors));
        return output;
    }

    /// <summary>Equal as Unity compares vectors (within 1e-5).</summary>
    public static void Near(Vector3 expected, Vector3 actual) => Assert.True(expected == actual, $"expected {expected}, got {actual}");

    /// <summary>
    /// GameObject.Find returns null for a missing or inactive object, so a wrong name fails here
    /// with a NullReferenceException.
    /// </summary>
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static GameObject Lookup(string name) => Commands.Lookup(name, false);

    /// <summary>Runs the command while a timer answers the dialog it opens with this path (null: Cancel);
    /// with appLogs, the app may log an error meanwhile.</summary>
    public static string Answering(string path, string command, bool appLogs = false)
    {
        // A Windows Forms timer ticks only while messages are pumped, which the open modal
        // dialog's loop does while the command waits on it.
        var timer = new Timer { Interval = 200 };
        bool answered = false;
        timer.Tick += (s, e) =>
        {
            // The newest modal form is taken; until one is open the tick returns and the timer
            // keeps polling every 200 ms.
            var dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog == null) return;
            timer.Stop();
            answered = true;
            var controls = All(dialog).ToList();
            if (path == null) { controls.OfType<Button>().First(b => b.Text.Contains("Cancel")).PerformClick(); return; }
            var label = controls.OfType<Label>().First(l => l.Text == "File name:");
            // Of the combo boxes, only the editable one level with the "File name:" label is taken
            // as the path box.
            var box = controls.OfType<ComboBox>().First(c => c.Top == label.Top && c.DropDownStyle == ComboBoxStyle.DropDown);
            box.Text = path;
            controls.OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
        };
        timer.Start();
        // With appLogs the command runs unchecked, so an error it prints or logs does not fail the
        // test.
        try { return appLogs ? Commands.Run(command) : Run(command); }
        finally { timer.Dispose(); Assert.True(answered, "no dialog was shown"); }
    }

    /// <summary>
    /// The control itself comes first, then its children depth first.
    /// </summary>
    static System.Collections.Generic.IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
}
