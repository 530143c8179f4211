/*
 * A Windows Forms user control that hosts one date-and-time picker, created and sized when the
 * constructor runs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary2
{
    public partial class UserControl1 : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private DateTimePicker _DateTimePicker1;

        public UserControl1()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        internal virtual DateTimePicker DateTimePicker1
        {
            // Synchronized locks the control instance around each get and set.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _DateTimePicker1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _DateTimePicker1 = value;
            }
        }

        /// <summary>
        /// Layout is suspended while the picker is added, and ResumeLayout(false) then skips an
        /// immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            DateTimePicker1 = new DateTimePicker();
            SuspendLayout();
            // 
            // DateTimePicker1
            // 
            DateTimePicker1.Name = "DateTimePicker1";
            DateTimePicker1.Size = new Size(120, 20);
            DateTimePicker1.TabIndex = 0;
            // 
            // UserControl1
            // 
            Controls.AddRange(new Control[] { DateTimePicker1 });
            Name = "UserControl1";
            Size = new Size(120, 24);
            ResumeLayout(false);
        }
    }
}
