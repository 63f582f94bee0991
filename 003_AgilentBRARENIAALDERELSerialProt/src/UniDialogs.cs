/*
 * Shows a modal warning that changes were not applied and asks whether to apply them, owned by the
 * active form; the two variants differ only in offering Cancel.
 */
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class UniDialogs
	{
		public UniDialogs ()
		{
			
		}
		public static System.Windows.Forms.DialogResult showApplyDialog()
		{
			string caption = "Changes not applied!";
			string messageTxt = "The changes you made have not been applied!\n\n" +
				"Do you want to apply your changes now?";
			// Returns Yes, No or Cancel as the user chooses.
			return MessageBox.Show(Form.ActiveForm, messageTxt, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
		}

		public static System.Windows.Forms.DialogResult showApplyDialogWithoutCancel()
		{
			string caption = "Changes not applied!";
			string messageTxt = "The changes you made have not been applied!\n\n" +
				"Do you want to apply your changes now?";
			// Without a Cancel button, only Yes or No can come back.
			return MessageBox.Show(Form.ActiveForm, messageTxt, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
		}
	}
}
