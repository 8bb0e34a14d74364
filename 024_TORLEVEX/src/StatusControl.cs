using System.Windows.Forms;

namespace TORLEVEX
{
    /// <summary>
    /// Control for displaying errors. 
    /// </summary>
    public partial class StatusControl : AbstractUserControl
    {
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public StatusControl()
        {
            InitializeComponent();
        }

        #endregion


        #region "Properties"

        /// <summary>
        /// Status.
        /// </summary>
        public StatusStrip Status
        {
            get
            {
                return this.statusStrip;
            }
        }


        /// <summary>
        /// Text for displaying errors.
        /// </summary>
        public string StatusText
        {
            get
            {
                return this.lblStatus.Text;
            }
            set
            {
                this.lblStatus.Text = value;
            }
        }

        #endregion
    }
}
