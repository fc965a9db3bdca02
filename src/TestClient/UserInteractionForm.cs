/*
 * A fixed-size dialog laid out in InitializeComponent: a message label, a text box for the typed
 * answer, and a row of eight buttons. Each button closes the dialog with the DialogResult set on
 * it. The controls are public, so the code that shows the dialog fills and reads them directly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TestClient
{
	/// <summary>
	/// The dialog for the module's prompts that take a typed answer (codes 200 and 1000).
	/// mainForm enables the buttons that the prompt offers, and each button closes the dialog
	/// with its own DialogResult.
	/// </summary>
	public class UserInteractionForm : System.Windows.Forms.Form
	{
		#region Members

		public System.Windows.Forms.Label messageLabel;
		public System.Windows.Forms.TextBox textTextBox;
		public System.Windows.Forms.Button okButton;
		public System.Windows.Forms.Button cancelButton;
		public System.Windows.Forms.Button abortButton;
		public System.Windows.Forms.Button retryButton;
		public System.Windows.Forms.Button ignoreButton;
		public System.Windows.Forms.Button yesButton;
		public System.Windows.Forms.Button noButton;
		/// <summary>
		/// Closes the dialog with DialogResult.OK, the same result as okButton.
		/// </summary>
		public System.Windows.Forms.Button continueButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		public UserInteractionForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so it stays null and this branch
				// is skipped.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.textTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.abortButton = new System.Windows.Forms.Button();
			this.retryButton = new System.Windows.Forms.Button();
			this.ignoreButton = new System.Windows.Forms.Button();
			this.yesButton = new System.Windows.Forms.Button();
			this.noButton = new System.Windows.Forms.Button();
			this.continueButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(8, 8);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(640, 96);
			this.messageLabel.TabIndex = 0;
			// 
			// textTextBox
			// 
			this.textTextBox.Location = new System.Drawing.Point(8, 112);
			this.textTextBox.Name = "textTextBox";
			this.textTextBox.Size = new System.Drawing.Size(640, 22);
			this.textTextBox.TabIndex = 1;
			this.textTextBox.Text = "";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(8, 144);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 24);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(89, 144);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 24);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			// 
			// abortButton
			// 
			this.abortButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.abortButton.Location = new System.Drawing.Point(170, 144);
			this.abortButton.Name = "abortButton";
			this.abortButton.Size = new System.Drawing.Size(75, 24);
			this.abortButton.TabIndex = 4;
			this.abortButton.Text = "Abort";
			// 
			// retryButton
			// 
			this.retryButton.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.retryButton.Location = new System.Drawing.Point(251, 144);
			this.retryButton.Name = "retryButton";
			this.retryButton.Size = new System.Drawing.Size(75, 24);
			this.retryButton.TabIndex = 5;
			this.retryButton.Text = "Retry";
			// 
			// ignoreButton
			// 
			this.ignoreButton.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.ignoreButton.Location = new System.Drawing.Point(332, 144);
			this.ignoreButton.Name = "ignoreButton";
			this.ignoreButton.Size = new System.Drawing.Size(75, 24);
			this.ignoreButton.TabIndex = 6;
			this.ignoreButton.Text = "Ignore";
			// 
			// yesButton
			// 
			this.yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.yesButton.Location = new System.Drawing.Point(413, 144);
			this.yesButton.Name = "yesButton";
			this.yesButton.Size = new System.Drawing.Size(75, 24);
			this.yesButton.TabIndex = 7;
			this.yesButton.Text = "Yes";
			// 
			// noButton
			// 
			this.noButton.DialogResult = System.Windows.Forms.DialogResult.No;
			this.noButton.Location = new System.Drawing.Point(494, 144);
			this.noButton.Name = "noButton";
			this.noButton.Size = new System.Drawing.Size(75, 24);
			this.noButton.TabIndex = 8;
			this.noButton.Text = "No";
			// 
			// continueButton
			// 
			this.continueButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.continueButton.Location = new System.Drawing.Point(575, 144);
			this.continueButton.Name = "continueButton";
			this.continueButton.Size = new System.Drawing.Size(75, 24);
			this.continueButton.TabIndex = 9;
			this.continueButton.Text = "Continue";
			// 
			// UserInteractionForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(656, 176);
			this.Controls.Add(this.continueButton);
			this.Controls.Add(this.noButton);
			this.Controls.Add(this.yesButton);
			this.Controls.Add(this.ignoreButton);
			this.Controls.Add(this.retryButton);
			this.Controls.Add(this.abortButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.textTextBox);
			this.Controls.Add(this.messageLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserInteractionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "UserInteractionForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
