/*
 * Shows an image file inside a panel, with wheel zooming and mouse dragging. The Picture setter
 * loads the file into the inner PictureBox, or draws a gray placeholder with two white diagonals
 * when the file is missing or cannot be loaded. Each wheel step on the panel scales the PictureBox
 * by 1.1 within limits of five times and one fifth of the panel size. While the picture fits, it
 * is docked to fill the panel; once it is larger, it is undocked and centred on its growth. Only
 * then do the MouseDown, MouseMove and MouseUp handlers let it be dragged. Entering and leaving
 * the panel toggles the control's border.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;

namespace jamb.CustomControls
{
    /// <summary>
    /// Podobá se více PicBoxu, lepší zoomování, lze upravit focus
    /// </summary>
    public class UCPictureBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Child of OuterPanel; zooming changes its size and position inside the panel rather than
        /// the image itself.
        /// </summary>
        private PictureBox PicBox;
        private Panel OuterPanel;

        private System.ComponentModel.Container components = null;

        // Zadání jména ukládaného obrázku
        private string m_sPicName = "";
        /// <summary>
        /// PicBox position captured at MouseDown; MouseMove adds the cursor travel to it.
        /// </summary>
        private int startTop, startLeft;
        /// <summary>
        /// Each wheel step multiplies or divides the size, e.g. width 210 becomes 231 on zoom in.
        /// </summary>
        private double ZOOMFACTOR = 1.1;
        /// <summary>
        /// Zoom in is allowed while both sides are under five times the panel; zoom out while both
        /// exceed one fifth.
        /// </summary>
        private int MINMAX = 5;
        /// <summary>
        /// A value of -1 means no drag is in progress; MouseMove acts only when this is zero or
        /// more.
        /// </summary>
        private int startShift_X = -1;
        private int startShift_Y = -1;

        public UCPictureBox()
        {
            // InitializeComponent creates PicBox and OuterPanel, so it must run before InitCtrl,
            // which configures them.
            InitializeComponent();
            InitCtrl();
        }

        /// <summary>
        /// Picture vractí/zadá zobrazovaný/ukládaný obrázek
        /// </summary>
        /// <remarks>
        /// Property vrací/zadává zobrazovaný/ukládaný obrázek
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        public string Picture
        {
            get
            {
                return (m_sPicName);    
            }
            set
            {
                // Null is ignored, so the current image and name stay unchanged.
                if (value != null)
                {
                    if(System.IO.File.Exists(value)) {
                        try
                        {
                            // The old image is disposed only after the new one is assigned, so the
                            // PictureBox never holds a disposed image; Image.FromFile keeps the
                            // file locked until that image is disposed.
                            Image previous = PicBox.Image;
                            PicBox.Image = Image.FromFile(value);                          
                            if (previous != null) previous.Dispose();
                            // Set only on a successful load; after a failure the previous name
                            // remains while the placeholder is shown.
                            m_sPicName = value;
                            // Restores fill and zoom mode, discarding any earlier zoom or drag
                            // offset.
                            PicBox.SizeMode = PictureBoxSizeMode.Zoom;
                            PicBox.Dock = DockStyle.Fill;
                        }
                        catch
                        {
                            // Any load failure, such as a file that is not an image, shows the
                            // placeholder instead of throwing.
                            RedCross();
                        }
                    }
                    else
                    {
                        RedCross();    
                    }
                 }
            }
        }

        /// <summary>
        /// Border Style
        /// </summary>
        /// <remarks>
        /// Border Style
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        public BorderStyle Border
        {
            get { return OuterPanel.BorderStyle; }
            set { OuterPanel.BorderStyle = value; }
        }

        private void InitCtrl()
        {            
            PicBox.SizeMode = PictureBoxSizeMode.Zoom;
            PicBox.Location = new Point(0, 0);
            OuterPanel.Dock = DockStyle.Fill;
            PicBox.Dock = DockStyle.Fill; 
            OuterPanel.Cursor = Cursors.NoMove2D;            
            OuterPanel.MouseEnter += new EventHandler(PicBox_MouseEnter);
            PicBox.MouseEnter += new EventHandler(PicBox_MouseEnter);
            // The wheel handler is attached to OuterPanel only; both MouseEnter handlers do
            // nothing.
            OuterPanel.MouseWheel += new MouseEventHandler(PicBox_MouseWheel);

        }

        private void RedCross()
        {
            // Sized to the panel at the time of the call, then scaled with the PictureBox in Zoom
            // mode.
            Bitmap picture = new System.Drawing.Bitmap(OuterPanel.Width, OuterPanel.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            SolidBrush b = new SolidBrush(Color.LightGray);
            Graphics pGraphics = System.Drawing.Graphics.FromImage(picture);

            pGraphics.FillRectangle(b, 0, 0, picture.Width, picture.Height);
            Pen pen = new Pen(System.Drawing.Color.White, 1);
            pGraphics.DrawLine(pen, 0, 0, OuterPanel.Width, OuterPanel.Height);
            pGraphics.DrawLine(pen, 0, OuterPanel.Height, OuterPanel.Width, 0);
            Image previous = PicBox.Image;
            PicBox.Image = picture;
            if (previous != null) previous.Dispose();
            pGraphics.Dispose();
            pen.Dispose();
            b.Dispose();
        }

        // zvětšení
        public void ZoomIn()
        {
            // Example: with a 210x190 panel, growth stops once the width reaches 1050 or the
            // height reaches 950.
            if (PicBox.Width < (MINMAX * OuterPanel.Width) && PicBox.Height < (MINMAX * OuterPanel.Height))
            {
                // Convert.ToInt32 rounds to the nearest integer, e.g. 210 * 1.1 = 231.
                int wNewWidth = System.Convert.ToInt32(PicBox.Width * ZOOMFACTOR);
                int wNewHeight = System.Convert.ToInt32(PicBox.Height * ZOOMFACTOR);
                PicBox.SizeMode = PictureBoxSizeMode.Zoom;
                // Only the width decides: while the enlarged width still fits the panel, the
                // picture stays docked to fill it.
                if (wNewWidth <= OuterPanel.Width)
                {
                    ControlHelper.SuspendDrawing(PicBox);
                    PicBox.Dock = DockStyle.Fill;
                    PicBox.Top = 0; 
                    PicBox.Left = 0;                    
                    ControlHelper.ResumeDrawing(PicBox);                    
                    OuterPanel.Refresh();
                }
                else
                {
                    ControlHelper.SuspendDrawing(PicBox);
                    // Moves the box back by half its growth so it grows around its centre; e.g.
                    // 231 - 210 = 21, integer-halved to 10, so Left goes from 0 to -10.
                    PicBox.Left = PicBox.Left - ((wNewWidth - PicBox.Width) / 2);
                    PicBox.Top = PicBox.Top - ((wNewHeight - PicBox.Height) / 2);
                    PicBox.Width = wNewWidth;
                    PicBox.Height = wNewHeight;
                    // Leaving the docked state is what enables dragging, because MouseDown ignores
                    // a box docked to Fill.
                    PicBox.Dock = DockStyle.None;
                    ControlHelper.ResumeDrawing(PicBox);                    
                }
            }
        }

        // zmenšení
        public void ZoomOut()
        {            
            // Integer division: a 210-wide panel gives a lower bound of 42.
            if (PicBox.Width > OuterPanel.Width / MINMAX && PicBox.Height > OuterPanel.Height / MINMAX)
            {                
                PicBox.SizeMode = PictureBoxSizeMode.Zoom;
                int wNewWidth = System.Convert.ToInt32(PicBox.Width / ZOOMFACTOR);
                int wNewHeight = System.Convert.ToInt32(PicBox.Height / ZOOMFACTOR);
                // Snaps back to fill once the shrunk width fits; e.g. 231 / 1.1 = 210, which fits
                // a 210-wide panel.
                if (wNewWidth <= OuterPanel.Width)
                {
                    ControlHelper.SuspendDrawing(PicBox);
                    PicBox.Dock = DockStyle.Fill;
                    PicBox.Top = 0;
                    PicBox.Left = 0;
                    ControlHelper.ResumeDrawing(PicBox);                    
                    OuterPanel.Refresh();
                }
                else
                {
                    ControlHelper.SuspendDrawing(PicBox);
                    PicBox.Left = PicBox.Left - ((wNewWidth - PicBox.Width) / 2);
                    PicBox.Top = PicBox.Top - ((wNewHeight - PicBox.Height) / 2);
                    PicBox.Width = wNewWidth;
                    PicBox.Height = wNewHeight;
                    PicBox.Dock = DockStyle.None;
                    ControlHelper.ResumeDrawing(PicBox);
                    OuterPanel.Refresh();
                }
            }            
        }
        #region Events

        private void PicBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // A negative delta, the wheel turned toward the user, zooms out; zero or positive
            // zooms in.
            if (e.Delta < 0)
            {                
                ZoomOut();
            }
            else
            {
                ZoomIn();
            }
        }

        private void PicBox_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
   
        private void PicBox_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
        }

        private void PicBox_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void PicBox_DragOver(object sender, DragEventArgs e)
        {
        }

        private void PicBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (startShift_X >= 0)
            {                
                // Screen cursor coordinates are used because coordinates relative to PicBox would
                // shift as the box moves; e.g. a 30-pixel move right adds 30 to startLeft.
                PicBox.Left = startLeft - (startShift_X - Cursor.Position.X);
                PicBox.Top = startTop - (startShift_Y - Cursor.Position.Y);
            }
        }

        private void PicBox_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void PicBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Drag starts only when the picture has been zoomed beyond the panel and undocked.
            if (PicBox.Dock != DockStyle.Fill)
            {
                startShift_X = Cursor.Position.X;
                startShift_Y = Cursor.Position.Y;    
                startTop = PicBox.Top;
                startLeft = PicBox.Left;
            }
        }

        private void PicBox_MouseUp(object sender, MouseEventArgs e)
        {            
            // -1 ends the drag, so later moves without a button press do nothing.
            startShift_X = -1;
            startShift_Y = -1;
            startTop = 0;
            startLeft=0;
        }
       
        private void PicBox_DoubleClick(object sender, EventArgs e)
        {
            Explore1();
        }

        public void Explore1() {
            // A double-click maximises the form that contains this control.
            FindForm().WindowState = FormWindowState.Maximized;
        }
        private void PicBox_Click(object sender, EventArgs e)  {
            PicBox.Focus() ;                              
        }

        public void SetFocus() {
            PicBox.Focus();
        }

        private void InitializeComponent()
        {
            this.OuterPanel = new System.Windows.Forms.Panel();
            this.PicBox = new System.Windows.Forms.PictureBox();
            this.OuterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // OuterPanel
            // 
            this.OuterPanel.Controls.Add(this.PicBox);
            this.OuterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OuterPanel.Location = new System.Drawing.Point(0, 0);
            this.OuterPanel.Name = "OuterPanel";
            this.OuterPanel.Size = new System.Drawing.Size(210, 190);
            this.OuterPanel.TabIndex = 4;
            this.OuterPanel.Enter += new System.EventHandler(this.OuterPanel_Enter);
            this.OuterPanel.Leave += new System.EventHandler(this.OuterPanel_Leave);
            // 
            // PicBox
            // 
            this.PicBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PicBox.Location = new System.Drawing.Point(0, 0);
            this.PicBox.Name = "PicBox";
            this.PicBox.Size = new System.Drawing.Size(210, 190);
            this.PicBox.TabIndex = 3;
            this.PicBox.TabStop = false;
            this.PicBox.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.PicBox_LoadCompleted);
            this.PicBox.Click += new System.EventHandler(this.PicBox_Click);
            this.PicBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.PicBox_DragDrop);
            this.PicBox.DragOver += new System.Windows.Forms.DragEventHandler(this.PicBox_DragOver);
            this.PicBox.DoubleClick += new System.EventHandler(this.PicBox_DoubleClick);
            this.PicBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseClick);
            this.PicBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseDown);
            this.PicBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseMove);
            this.PicBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseUp);
            // 
            // UCPictureBox
            // 
            this.Controls.Add(this.OuterPanel);
            this.Name = "UCPictureBox";
            this.Size = new System.Drawing.Size(210, 190);
            this.OuterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicBox)).EndInit();
            this.ResumeLayout(false);

    }          
        #endregion

        private void OuterPanel_Enter(object sender, EventArgs e)
        {
            // Sets the border of the user control itself, not of OuterPanel, which the Border
            // property reads and writes.
            this.BorderStyle = BorderStyle.FixedSingle;
        }
        private void OuterPanel_Leave(object sender, EventArgs e)
        {
            this.BorderStyle = BorderStyle.None;
        }
    }
}
