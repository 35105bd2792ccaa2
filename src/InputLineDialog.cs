/*
 * A fixed-size modal dialog with a prompt, one text box and OK and Cancel buttons. A caller sets
 * the prompt and the starting text with setLabel and setInput, shows the dialog with ShowDialog,
 * and reads the text back with getInput once the result is OK.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary> A modal dialog that asks for one line of text. </summary>
public class InputLineDialog : Form
{
    private Label labText;
    private TextBox txtInput;
    private Button btnOK;
    private Button btnCancel;

    public InputLineDialog()
    {
        labText = new Label();
        labText.Location = new Point(12, 12);
        labText.Size = new Size(270, 20);

        txtInput = new TextBox();
        txtInput.Location = new Point(12, 36);
        txtInput.Size = new Size(270, 20);

        btnOK = new Button();
        btnOK.Text = "OK";
        // Each button has a DialogResult, so a click closes the modal dialog with that result and
        // needs no click handler.
        btnOK.DialogResult = DialogResult.OK;
        btnOK.Location = new Point(126, 68);
        btnOK.Size = new Size(75, 23);

        btnCancel = new Button();
        btnCancel.Text = "Cancel";
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(207, 68);
        btnCancel.Size = new Size(75, 23);

        // Enter presses OK and Escape presses Cancel.
        AcceptButton = btnOK;
        CancelButton = btnCancel;
        ClientSize = new Size(294, 103);
        Controls.Add(labText);
        Controls.Add(txtInput);
        Controls.Add(btnOK);
        Controls.Add(btnCancel);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
    }

    public void setLabel(string text)
    {
        labText.Text = text;
    }

    public void setInput(string text)
    {
        txtInput.Text = text;
    }

    public string getInput()
    {
        return txtInput.Text;
    }
}
