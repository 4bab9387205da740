namespace Tools
{
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Progress window for a long operation. It is shown modally on a thread of its own while the
    /// work runs on the caller's thread, so UpdateProgress and CloseProgress may be called from any
    /// thread, also before the window has appeared.
    /// </summary>
    public class fmProgress : Form
    {
        private Label lblStatus;
        private ProgressBar progressBar;

        private readonly object m_lock = new object();
        private bool m_loaded = false;
        private bool m_closeRequested = false;
        private string m_status = "";
        private int m_percent = 0;

        public fmProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the status text and the percentage done (kept within 0..100).
        /// </summary>
        public void UpdateProgress(string status, int percent)
        {
            lock (m_lock)
            {
                m_status = status;
                m_percent = Math.Max(0, Math.Min(100, percent));
                if (m_loaded && !m_closeRequested)
                    BeginInvoke(new MethodInvoker(ShowProgress));
            }
        }

        /// <summary>
        /// Closes the window, or keeps it from opening when it has not appeared yet.
        /// </summary>
        public void CloseProgress()
        {
            lock (m_lock)
            {
                m_closeRequested = true;
                if (m_loaded)
                    BeginInvoke(new MethodInvoker(Close));
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lock (m_lock)
            {
                m_loaded = true;
                ShowProgress();
                if (m_closeRequested)
                    BeginInvoke(new MethodInvoker(Close));
            }
        }

        private void ShowProgress()
        {
            lock (m_lock)
            {
                lblStatus.Text = m_status;
                progressBar.Value = m_percent;
            }
        }

        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(336, 32);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 52);
            this.progressBar.Maximum = 100;
            this.progressBar.Minimum = 0;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(336, 20);
            this.progressBar.TabIndex = 1;
            // 
            // fmProgress
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(360, 86);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progressBar);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Progress";
            this.ResumeLayout(false);
        }
    }
}
