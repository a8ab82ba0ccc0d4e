using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Answers the modal windows (message boxes and dialogs) an action opens, as a user would: a
/// timer running inside the modal loop hands each new window, once, to the answer function,
/// which clicks or closes it. Message boxes are recorded by their text.
/// </summary>
public static class Dialogs
{
    public static readonly List<string> Messages = new List<string>();

    public static void Run(Action p_action, Func<Form, bool> p_answer)
    {
        HashSet<Form> known = new HashSet<Form>();
        foreach (Form form in Application.OpenForms)
            known.Add(form);
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
            {
                if (known.Contains(form) || !form.Visible)
                    continue;
                known.Add(form);
                if (form.GetType().Name == "MessageBoxForm")
                    Messages.Add(MessageText(form));
                // Answered after this tick returns, so that a dialog the answer opens gets its
                // own answers.
                Form answered = form;
                form.BeginInvoke(new Action(() => p_answer(answered)));
            }
        };
        timer.Start();
        try
        {
            p_action();
        }
        finally
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// Answers an InputBox with the text, and closes any message box.
    /// </summary>
    public static Func<Form, bool> Input(string p_text)
    {
        return form =>
        {
            if (form is GardeRa.frmInputBox)
            {
                ((GardeRa.frmInputBox)form).txtInput.Text = p_text;
                form.DialogResult = DialogResult.OK;
                return true;
            }
            return CloseMessageBox(form);
        };
    }

    /// <summary>
    /// Answers a file dialog by typing the path into its file name box and pressing its Open
    /// (or Save) button, and closes any message box.
    /// </summary>
    public static Func<Form, bool> File(string p_path)
    {
        return form =>
        {
            FileDialog dialog = Owner(form) as FileDialog;
            if (dialog == null)
                return CloseMessageBox(form);
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = p_path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            return true;
        };
    }

    /// <summary>
    /// Answers a message box's question (Yes or No) with p_result.
    /// </summary>
    public static Func<Form, bool> Answer(DialogResult p_result)
    {
        return form =>
        {
            form.DialogResult = p_result;
            return true;
        };
    }

    /// <summary>
    /// Answers a folder dialog as if the folder were chosen and OK pressed, and closes any
    /// message box.
    /// </summary>
    public static Func<Form, bool> Folder(string p_path)
    {
        return form =>
        {
            FolderBrowserDialog dialog = Owner(form) as FolderBrowserDialog;
            if (dialog == null)
                return CloseMessageBox(form);
            dialog.SelectedPath = p_path;
            form.DialogResult = DialogResult.OK;
            return true;
        };
    }

    // The common dialog (file or folder) whose window p_form is, or null.
    static CommonDialog Owner(Form p_form)
    {
        FieldInfo owner = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic).GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        return owner.DeclaringType.IsInstanceOfType(p_form) ? owner.GetValue(p_form) as CommonDialog : null;
    }

    public static bool CloseMessageBox(Form p_form)
    {
        if (p_form.GetType().Name != "MessageBoxForm")
            return false;
        p_form.Close();
        return true;
    }

    static IEnumerable<Form> Cast(this FormCollection p_forms)
    {
        foreach (Form form in p_forms)
            yield return form;
    }

    static string MessageText(Form p_box)
    {
        System.Reflection.FieldInfo field = p_box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        return field == null ? p_box.Text : (string)field.GetValue(p_box);
    }
}
