/*
 * Dialog for editing a page title: PageTitle reads and writes the text box directly, so a title
 * set before showing the dialog appears for editing and is read back afterwards. The buttons'
 * DialogResult values close the dialog, and AcceptButton and CancelButton bind Enter and Escape to
 * them.
 */
using System.Drawing;
using System.Windows.Forms;


namespace DHI.MHydro.TSPlotManagerUserCtrl
{
    /// <summary>
    /// The 'RenameForm' class is a dialog that asks for a new page title. OK (Enter) accepts the title,
    /// Cancel (Escape) leaves it.
    /// </summary>
    public class RenameForm : Form
    {
        #region Fields and properties
        /// <summary>
        /// The page title shown and edited in the dialog.
        /// </summary>
        public string PageTitle
        {
            get { return txtTitle.Text; }
            set { txtTitle.Text = value; }
        }
        #endregion // Fields and properties

        #region Constructors
        /// <summary>
        /// Creates a new instance of the 'RenameForm' class.
        /// </summary>
        public RenameForm()
        {
            // This must run first, because txtTitle is null until it is created here.
            InitializeComponent();
        }
        #endregion // Constructors

        #region Component designer
        private TextBox txtTitle;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.txtTitle = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new Point(12, 12);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(260, 20);
            this.txtTitle.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(116, 42);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 42);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // RenameForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 77);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenameForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rename";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion // Component designer
    }
}
