namespace Eltarel.Pharmacy.Common
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class MDIChildForm
    {
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.MyMenuStrip = new System.Windows.Forms.MenuStrip();
            this.EditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MyMenuStrip.SuspendLayout();
            this.SuspendLayout();
            //
            //MyMenuStrip
            //
            this.MyMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.EditToolStripMenuItem });
            this.MyMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.MyMenuStrip.Name = "MyMenuStrip";
            this.MyMenuStrip.Size = new System.Drawing.Size(284, 24);
            this.MyMenuStrip.TabIndex = 0;
            this.MyMenuStrip.Visible = false;
            //
            //EditToolStripMenuItem
            //
            this.EditToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.EditToolStripMenuItem.MergeIndex = 1;
            this.EditToolStripMenuItem.Name = "EditToolStripMenuItem";
            this.EditToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.EditToolStripMenuItem.Text = "&Edit";
            this.EditToolStripMenuItem.Visible = false;
            //
            //MDIChildForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.MyMenuStrip);
            this.MainMenuStrip = this.MyMenuStrip;
            this.Name = "MDIChildForm";
            this.Text = "MDIChildForm";
            this.MyMenuStrip.ResumeLayout(false);
            this.MyMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.MenuStrip MyMenuStrip;
        /// <summary>
        /// Merged into the frame's menu; a grid of the child hangs its context menu here.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem EditToolStripMenuItem;
        /// <summary>
        /// The frame's menu item that opened this child.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem AttachedMenuItem;
        /// <summary>
        /// The row picked when the child is used to select a row.
        /// </summary>
        internal System.Data.DataRowView SelectedDataRowView;
    }
}
