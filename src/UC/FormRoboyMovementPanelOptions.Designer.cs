namespace EZ_Builder.UC {
    partial class FormRoboyMovementPanelOptions
    {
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
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ucRealtimeUpdate = new System.Windows.Forms.CheckBox();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cbFrames = new System.Windows.Forms.ComboBox();
            this.ucRoboyServos = new EZ_Builder.UC.UCRoboy();
            this.ucRoboyFrame = new EZ_Builder.UC.UCRoboy();
            this.ucBoardImage1 = new EZ_Builder.UC.UCBoardImage();
            this.button3 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(472, 436);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "Save";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(564, 436);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 7;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(418, 471);
            this.tabControl1.TabIndex = 45;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ucRoboyServos);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(410, 445);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Servos";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button3);
            this.tabPage2.Controls.Add(this.ucRealtimeUpdate);
            this.tabPage2.Controls.Add(this.btnDel);
            this.tabPage2.Controls.Add(this.btnAdd);
            this.tabPage2.Controls.Add(this.cbFrames);
            this.tabPage2.Controls.Add(this.ucRoboyFrame);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(410, 445);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Positions";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ucRealtimeUpdate
            // 
            this.ucRealtimeUpdate.AutoSize = true;
            this.ucRealtimeUpdate.Location = new System.Drawing.Point(299, 6);
            this.ucRealtimeUpdate.Name = "ucRealtimeUpdate";
            this.ucRealtimeUpdate.Size = new System.Drawing.Size(105, 17);
            this.ucRealtimeUpdate.TabIndex = 46;
            this.ucRealtimeUpdate.Text = "Realtime Update";
            this.ucRealtimeUpdate.UseVisualStyleBackColor = true;
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(181, 2);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(40, 23);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "&Del";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(135, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(40, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "&New";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cbFrames
            // 
            this.cbFrames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrames.FormattingEnabled = true;
            this.cbFrames.Location = new System.Drawing.Point(8, 3);
            this.cbFrames.Name = "cbFrames";
            this.cbFrames.Size = new System.Drawing.Size(121, 21);
            this.cbFrames.TabIndex = 2;
            this.cbFrames.SelectedIndexChanged += new System.EventHandler(this.cbPositions_SelectedIndexChanged);
            // 
            // ucRoboyServos
            // 
            this.ucRoboyServos.AutoSize = true;
            this.ucRoboyServos.Location = new System.Drawing.Point(3, 33);
            this.ucRoboyServos.Margin = new System.Windows.Forms.Padding(0);
            this.ucRoboyServos.Name = "ucRoboyServos";
            this.ucRoboyServos.Size = new System.Drawing.Size(402, 404);
            this.ucRoboyServos.TabIndex = 0;
            // 
            // ucRoboyFrame
            // 
            this.ucRoboyFrame.AutoSize = true;
            this.ucRoboyFrame.Location = new System.Drawing.Point(3, 33);
            this.ucRoboyFrame.Margin = new System.Windows.Forms.Padding(0);
            this.ucRoboyFrame.Name = "ucRoboyFrame";
            this.ucRoboyFrame.Size = new System.Drawing.Size(402, 404);
            this.ucRoboyFrame.TabIndex = 1;
            // 
            // ucBoardImage1
            // 
            this.ucBoardImage1.Location = new System.Drawing.Point(420, 0);
            this.ucBoardImage1.Name = "ucBoardImage1";
            this.ucBoardImage1.Size = new System.Drawing.Size(278, 318);
            this.ucBoardImage1.TabIndex = 44;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(227, 2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(50, 23);
            this.button3.TabIndex = 47;
            this.button3.Text = "&Move";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // FormRoboyMovementPanelOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 471);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ucBoardImage1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRoboyMovementPanelOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " ";
            this.TopMost = true;
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private UCBoardImage ucBoardImage1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private UCRoboy ucRoboyServos;
        private UCRoboy ucRoboyFrame;
        private System.Windows.Forms.CheckBox ucRealtimeUpdate;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cbFrames;
        private System.Windows.Forms.Button button3;

    }
}
