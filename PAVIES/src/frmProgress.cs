using System;
using System.Windows.Forms;

namespace PAVIES
{
    /// <summary>
    /// Progress window of the batch check: one step a number, and a cancel button that the
    /// checking loop reads through BlnCanceledClicked between two numbers.
    /// </summary>
    public class frmProgress : Form
    {
        public ProgressBar ProgressBar1;
        public Label lblProgress;
        private Button btnCancel;
        public bool BlnCanceledClicked;

        public frmProgress()
        {
            lblProgress = new Label { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(360, 20) };
            ProgressBar1 = new ProgressBar { Location = new System.Drawing.Point(12, 38), Size = new System.Drawing.Size(360, 22), Step = 1 };
            btnCancel = new Button { Location = new System.Drawing.Point(297, 70), Size = new System.Drawing.Size(75, 25), Text = "Cancel", Name = "btnCancel" };
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
            Controls.AddRange(new Control[] { lblProgress, ProgressBar1, btnCancel });
            ClientSize = new System.Drawing.Size(384, 106);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "PAVies";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            BlnCanceledClicked = true;
        }
    }
}
