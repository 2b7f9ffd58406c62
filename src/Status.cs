using System;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// Progress window of a long run, shown modally on its own thread. It follows
  /// Program.iBatchPercentage, pauses the run through Program.bBatchModePaused, and closes itself
  /// when the run ends (Program.bBatchMode false). Closing it early ends its thread, which the
  /// run reads as a cancel. Once closed it clears Program.status, which the next run waits on.
  /// </summary>
  public partial class Status : Form {
    public Status() {
      InitializeComponent();
    }

    private void timer1_Tick(object sender, EventArgs e) {
      progressBar1.Value = Math.Max(0, Math.Min(100, Program.iBatchPercentage));
      if (Program.bBatchModePaused) {
        lblStatus.Text = Program.bMessageReceived ? "Paused." : "Pausing...";
      } else {
        lblStatus.Text = progressBar1.Value + "% done";
      }
      if (!Program.bBatchMode) {
        timer1.Stop();
        DialogResult = DialogResult.Cancel;
      }
    }

    private void btnPause_Click(object sender, EventArgs e) {
      Program.bBatchModePaused = !Program.bBatchModePaused;
      btnPause.Text = Program.bBatchModePaused ? "Resume" : "Pause";
    }

    private void btnCancel_Click(object sender, EventArgs e) {
      Close();
    }

    private void Status_FormClosed(object sender, FormClosedEventArgs e) {
      timer1.Stop();
      Program.bBatchModePaused = false;
      Program.status = null;
    }
  }
}
