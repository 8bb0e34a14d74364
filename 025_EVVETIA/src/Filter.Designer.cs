using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WinAppFoundation;

namespace EVVETIA
{
    /// <summary>
    /// Datagrid filter control.
    /// </summary>
    public class Filter : UserControl
    {
        /// <summary>
        /// Handler of the filter change.
        /// </summary>
        public delegate void FilterChanged(string mask);

        /// <summary>
        /// Designer components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Panel holding the filter controls.
        /// </summary>
        private Panel pnlFilter;

        /// <summary>
        /// Filter text box.
        /// </summary>
        private TextBox txtFilter;

        /// <summary>
        /// Filter label.
        /// </summary>
        private Label lblFilter;

        /// <summary>
        /// Timer delaying the filter change.
        /// </summary>
        private Timer timerFilter;

        /// <summary>
        /// If this property is set to true then the text changed event isn't invockaed immediately.
        /// </summary>
        public bool Delayed
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the filter text.
        /// </summary>
        public String FilterText
        {
            get
            {
                return txtFilter.Text;
            }
            set
            {
                txtFilter.Text = value;
            }
        }


        /// <summary>
        /// Event: Invokes each time when filter is changed.
        /// </summary>
        public event FilterChanged OnFilterChanged;


        /// <summary>
        /// Constructor.
        /// </summary>
        public Filter()
        {
            this.InitializeComponent();

            this.lblFilter.Text = ResHelper.GetString("filter.lblfilter");
            this.txtFilter.Left = this.lblFilter.Right + 10;

        }


        /// <summary>
        /// Performs the filter changed event (if no other action is associated).
        /// </summary>
        protected void RaiseFilterChanged()
        {
            if (OnFilterChanged != null)
            {
                OnFilterChanged(txtFilter.Text);
            }
        }


        /// <summary>
        /// Text filter changed.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            if (!Delayed)
            {
                RaiseFilterChanged();
            }
            else
            {
                timerFilter.Stop();
                timerFilter.Start();
            }
        }


        /// <summary>
        /// Timer fill filter timer tick.
        /// </summary>
        private void timerFilter_Tick(object sender, EventArgs e)
        {
            timerFilter.Stop();
            RaiseFilterChanged();
        }
        
        
        private void Filter_BackgroundImageChanged(object sender, EventArgs e)
        {
            pnlFilter.BackgroundImage = this.BackgroundImage;
        }


        private void pnlFilter_BackgroundImageLayoutChanged(object sender, EventArgs e)
        {
            pnlFilter.BackgroundImageLayout = this.BackgroundImageLayout;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlFilter = new Panel();
            this.txtFilter = new TextBox();
            this.lblFilter = new Label();
            this.timerFilter = new Timer(this.components);
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.txtFilter);
            this.pnlFilter.Controls.Add(this.lblFilter);
            this.pnlFilter.Dock = DockStyle.Fill;
            this.pnlFilter.Location = new Point(0, 0);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new Size(718, 28);
            this.pnlFilter.TabIndex = 3;
            this.BackgroundImageLayoutChanged += new EventHandler(this.pnlFilter_BackgroundImageLayoutChanged);
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new Point(60, 4);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new Size(170, 20);
            this.txtFilter.TabIndex = 1;
            this.txtFilter.TextChanged += new EventHandler(this.txtFilter_TextChanged);
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.BackColor = Color.Transparent;
            this.lblFilter.Location = new Point(9, 7);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new Size(39, 13);
            this.lblFilter.TabIndex = 0;
            this.lblFilter.Text = "lblFilter";
            // 
            // timerFilter
            // 
            this.timerFilter.Interval = 500;
            this.timerFilter.Tick += new EventHandler(this.timerFilter_Tick);
            // 
            // Filter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlFilter);
            this.Name = "Filter";
            this.Size = new Size(718, 28);
            this.BackgroundImageChanged += new EventHandler(this.Filter_BackgroundImageChanged);
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
