namespace BezierSurface
{
    partial class bezierSurfaceForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.glControl = new Tao.Platform.Windows.SimpleOpenGlControl();
            this.meshButton = new System.Windows.Forms.Button();
            this.surfaceButton = new System.Windows.Forms.Button();
            this.rotateButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // glControl
            // 
            this.glControl.AccumBits = ((byte)(0));
            this.glControl.AutoCheckErrors = false;
            this.glControl.AutoFinish = false;
            this.glControl.AutoMakeCurrent = true;
            this.glControl.AutoSwapBuffers = true;
            this.glControl.BackColor = System.Drawing.Color.Black;
            this.glControl.ColorBits = ((byte)(32));
            this.glControl.DepthBits = ((byte)(16));
            this.glControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl.Location = new System.Drawing.Point(0, 0);
            this.glControl.Name = "glControl";
            this.glControl.Size = new System.Drawing.Size(284, 264);
            this.glControl.StencilBits = ((byte)(0));
            this.glControl.TabIndex = 0;
            this.glControl.Resize += new System.EventHandler(this.glControl_Resize);
            this.glControl.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl_Paint);
            this.glControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.glControl_KeyDown);
            // 
            // meshButton
            // 
            this.meshButton.Location = new System.Drawing.Point(2, 2);
            this.meshButton.Name = "meshButton";
            this.meshButton.Size = new System.Drawing.Size(75, 23);
            this.meshButton.TabIndex = 1;
            this.meshButton.Text = "Mesh";
            this.meshButton.UseVisualStyleBackColor = true;
            this.meshButton.Click += new System.EventHandler(this.meshButton_Click);
            // 
            // surfaceButton
            // 
            this.surfaceButton.Location = new System.Drawing.Point(83, 2);
            this.surfaceButton.Name = "surfaceButton";
            this.surfaceButton.Size = new System.Drawing.Size(75, 23);
            this.surfaceButton.TabIndex = 2;
            this.surfaceButton.Text = "Surface";
            this.surfaceButton.UseVisualStyleBackColor = true;
            this.surfaceButton.Click += new System.EventHandler(this.surfaceButton_Click);
            // 
            // rotateButton
            // 
            this.rotateButton.Location = new System.Drawing.Point(163, 2);
            this.rotateButton.Name = "rotateButton";
            this.rotateButton.Size = new System.Drawing.Size(75, 23);
            this.rotateButton.TabIndex = 3;
            this.rotateButton.Text = "Rotate";
            this.rotateButton.UseVisualStyleBackColor = true;
            this.rotateButton.Click += new System.EventHandler(this.rotateButton_Click);
            // 
            // bezierSurfaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Controls.Add(this.rotateButton);
            this.Controls.Add(this.surfaceButton);
            this.Controls.Add(this.meshButton);
            this.Controls.Add(this.glControl);
            this.Name = "bezierSurfaceForm";
            this.Text = "Bezier Surface";
            this.ResumeLayout(false);

        }

        #endregion

        private Tao.Platform.Windows.SimpleOpenGlControl glControl;
        private System.Windows.Forms.Button meshButton;
        private System.Windows.Forms.Button surfaceButton;
        private System.Windows.Forms.Button rotateButton;
    }
}
