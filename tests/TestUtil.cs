using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary> Reaches the private members of the dialogs, as their own event handlers do. </summary>
internal static class TestUtil
{
    private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    internal static object Get(Type type, object target, string name) => type.GetField(name, All).GetValue(target);

    internal static T Get<T>(object target, string name) => (T)Get(target.GetType(), target, name);

    internal static T Static<T>(Type type, string name) => (T)Get(type, null, name);

    internal static object Call(object target, string name, params object[] args) => target.GetType().GetMethod(name, All).Invoke(target, args);

    /// <summary> Answers the next modal dialog of type T with OK as soon as it is shown, after the action. </summary>
    internal static void AnswerNextDialog<T>(Action<T> action) where T : Form
    {
        Timer timer = new Timer();
        timer.Interval = 20;
        timer.Tick += delegate
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal && f.DialogResult == DialogResult.None);
            if (dialog == null) return;
            timer.Stop();
            action(dialog);
            dialog.DialogResult = DialogResult.OK;
        };
        timer.Start();
    }

    /// <summary> The main window, created once as the program starts it. </summary>
    internal static MainWin mainWin;

    internal static MainWin startProgram()
    {
        if (mainWin == null)
        {
            mainWin = new MainWin();
            mainWin.Show();
        }
        return mainWin;
    }
}
