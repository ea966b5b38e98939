/*
 * These methods let code running on any thread update the main window's status labels, spinner,
 * debug text box and progress bars. Each one checks InvokeRequired on its target control. If that
 * is true, it passes the update to this.Invoke, which runs it on the UI thread and returns only
 * after it completes. Otherwise it assigns the value directly. The file and system label setters
 * also read the shared _fileCopyMode flag to choose between copy wording and compare wording.
 */
using System.Windows.Forms;

using MetroFramework.Forms;


namespace HyperSync.Forms.Primary
{
    public partial class MainWindow : MetroForm
    {
        /// <summary>
        /// Shows or hides the status label. A worker thread that calls this waits until the UI
        /// thread has applied the change.
        /// </summary>
        private void SetLabelStatusState(bool value)
        {
            if (this.metroLabelStatus.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.metroLabelStatus.Visible = value));
            }
            else
            {
                this.metroLabelStatus.Visible = value;
            }
        }

        /// <summary>
        /// Writes the status label text as given, with no prefix or formatting.
        /// </summary>
        private void SetLabelStatusText(string value)
        {
            if (this.metroLabelStatus.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.metroLabelStatus.Text = value));
            }
            else
            {
                this.metroLabelStatus.Text = value;
            }
        }

        /// <summary>
        /// Toggles the progress spinner's visibility in the same thread-checked way.
        /// </summary>
        private void SetSpinnerState(bool value)
        {
            if (this.metroProgressSpinner1.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.metroProgressSpinner1.Visible = value));
            }
            else
            {
                this.metroProgressSpinner1.Visible = value;
            }
        }

        /// <summary>
        /// Replaces the whole contents of the debug output box instead of appending to it.
        /// </summary>
        private void SetDebugOutputText(string value)
        {
            if (this.metroTextBox1.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.metroTextBox1.Text = value));
            }
            else
            {
                this.metroTextBox1.Text = value;
            }
        }

        /// <summary>
        /// Sets the per-file progress bar, which is separate from totalProgress.
        /// </summary>
        private void SetProgressFileValue(int value)
        {
            if (this.progressFile.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.progressFile.Value = value));
            }
            else
            {
                this.progressFile.Value = value;
            }
        }


        /// <summary>
        /// Unlike most setters here, the off-thread branch calls this method again on the UI
        /// thread. That means _fileCopyMode is read on the UI thread when the label is written.
        /// </summary>
        private void SetCurrentFileState(string value)
        {
            if (this.labelCurrentFile.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => SetCurrentFileState(value)));
            }
            else
            {
                // For value "a.txt", copy mode gives "Transferring a.txt..." and any other mode
                // gives "Comparing a.txt...".
                if (_fileCopyMode)
                {
                    this.labelCurrentFile.Text = "Transferring " + value + "...";
                }
                else
                {
                    this.labelCurrentFile.Text = "Comparing " + value + "...";
                }
            }
        }


        /// <summary>
        /// Uses the same re-entry pattern as SetCurrentFileState, so the mode flag is read on the
        /// UI thread.
        /// </summary>
        private void SetCurrentSystemState(string value)
        {
            if (this.labelCurrentSystem.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => SetCurrentSystemState(value)));
            }
            else
            {
                // For value "X", copy mode gives "Hypersyncing X." and any other mode gives
                // "Comparing X.".
                if (_fileCopyMode)
                {
                    this.labelCurrentSystem.Text = "Hypersyncing " + value + ".";
                }
                else
                {
                    this.labelCurrentSystem.Text = "Comparing " + value + ".";
                }
            }
        }


        /// <summary>
        /// The set, action and network labels show the value exactly as passed, with no mode
        /// prefix.
        /// </summary>
        private void SetCurrentSetState(string value)
        {
            if (this.labelCurrentSet.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.labelCurrentSet.Text = value));
            }
            else
            {
                this.labelCurrentSet.Text = value;
            }
        }


        private void SetCurrentActionState(string value)
        {
            if (this.labelCurrentAction.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.labelCurrentAction.Text = value));
            }
            else
            {
                this.labelCurrentAction.Text = value;
            }
        }

        private void SetCurrentNetworkState(string value)
        {
            if (this.labelCurrentNetwork.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.labelCurrentNetwork.Text = value));
            }
            else
            {
                this.labelCurrentNetwork.Text = value;
            }
        }


        /// <summary>
        /// Shows or hides the overall progress bar.
        /// </summary>
        private void SetTotalProgressVisibility(bool value)
        {
            if (this.totalProgress.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.totalProgress.Visible = value));
            }
            else
            {
                this.totalProgress.Visible = value;
            }
        }


        /// <summary>
        /// The maximum and the value of totalProgress are set by separate calls. Each call is
        /// marshalled to the UI thread on its own.
        /// </summary>
        private void SetProgressMaximum(int maximum)
        {
            if (this.totalProgress.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.totalProgress.Maximum = maximum));
            }
            else
            {
                this.totalProgress.Maximum = maximum;
            }
        }


        private void SetProgressValue(int value)
        {
            if (this.totalProgress.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.totalProgress.Value = value));
            }
            else
            {
                this.totalProgress.Value = value;
            }
        }
    }
}
