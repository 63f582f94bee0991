/*
 * Dialog showing a reason, the current step text, a step bar and an optional Cancel button. A
 * caller drives it through setNextStep, which moves the bar, pumps pending messages so the dialog
 * repaints and Cancel clicks arrive, and reports whether to go on. With autoprogress, a 200 ms
 * timer also moves the bar between steps.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Shows a long job step by step. With autoprogress the bar also moves on its own while
	/// messages are pumped, starting over when full, since the number of steps is only an estimate.
	/// </summary>
	public class ProgressStepsForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label l_reason;
		private System.Windows.Forms.Label l_step;
		private System.Windows.Forms.ProgressBar pb_steps;
		private System.Windows.Forms.Button b_cancel;
		private System.Windows.Forms.Timer t_autoprogress;

		private bool cancelled = false;

		public ProgressStepsForm(string reason, int steps, bool showcancel, bool autoprogress)
		{
			InitializeComponent();

			this.Text = reason;
			this.l_reason.Text = reason;
			// Kept at least 1, so a step count of 0 or less still gives a usable bar.
			this.pb_steps.Maximum = Math.Max(steps, 1);
			this.b_cancel.Visible = showcancel;
			this.t_autoprogress.Enabled = autoprogress;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.l_reason = new System.Windows.Forms.Label();
			this.l_step = new System.Windows.Forms.Label();
			this.pb_steps = new System.Windows.Forms.ProgressBar();
			this.b_cancel = new System.Windows.Forms.Button();
			this.t_autoprogress = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// l_reason
			// 
			this.l_reason.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.l_reason.Location = new System.Drawing.Point(12, 9);
			this.l_reason.Name = "l_reason";
			this.l_reason.Size = new System.Drawing.Size(360, 18);
			this.l_reason.TabIndex = 0;
			// 
			// l_step
			// 
			this.l_step.Location = new System.Drawing.Point(12, 30);
			this.l_step.Name = "l_step";
			this.l_step.Size = new System.Drawing.Size(360, 18);
			this.l_step.TabIndex = 1;
			// 
			// pb_steps
			// 
			this.pb_steps.Location = new System.Drawing.Point(12, 52);
			this.pb_steps.Name = "pb_steps";
			this.pb_steps.Size = new System.Drawing.Size(360, 18);
			this.pb_steps.TabIndex = 2;
			// 
			// b_cancel
			// 
			this.b_cancel.Location = new System.Drawing.Point(297, 78);
			this.b_cancel.Name = "b_cancel";
			this.b_cancel.Size = new System.Drawing.Size(75, 23);
			this.b_cancel.TabIndex = 3;
			this.b_cancel.Text = "Cancel";
			this.b_cancel.Click += new System.EventHandler(this.b_cancel_Click);
			// 
			// t_autoprogress
			// 
			this.t_autoprogress.Interval = 200;
			this.t_autoprogress.Tick += new System.EventHandler(this.t_autoprogress_Tick);
			// 
			// ProgressStepsForm
			// 
			this.ClientSize = new System.Drawing.Size(384, 110);
			this.ControlBox = false;
			this.Controls.Add(this.l_reason);
			this.Controls.Add(this.l_step);
			this.Controls.Add(this.pb_steps);
			this.Controls.Add(this.b_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressStepsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Shows the step and moves the bar on; false once the user has pressed Cancel.
		/// </summary>
		public bool setNextStep(string step)
		{
			this.l_step.Text = step;
			this.advance();
			// Lets the Cancel click and timer ticks run while the caller's job holds the UI
			// thread.
			Application.DoEvents();
			return !this.cancelled;
		}

		private void advance()
		{
			// Without autoprogress the bar stops at Maximum. With it, and for example Maximum 5,
			// the sixth advance from 0 resets the bar to 0.
			if (this.pb_steps.Value < this.pb_steps.Maximum)
			{
				this.pb_steps.Value++;
			}
			else if (this.t_autoprogress.Enabled)
			{
				this.pb_steps.Value = 0;
			}
		}

		private void t_autoprogress_Tick(object sender, System.EventArgs e)
		{
			this.advance();
		}

		private void b_cancel_Click(object sender, System.EventArgs e)
		{
			// Only read by setNextStep, so the caller sees the cancel at its next step; disabling
			// the button keeps it from being pressed again.
			this.cancelled = true;
			this.b_cancel.Enabled = false;
		}
	}
}
