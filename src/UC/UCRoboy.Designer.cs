namespace EZ_Builder.UC {
    partial class UCRoboy
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The designer's "D0"/"D1" items are placeholders; SetServoPorts or SetServoPositions
        /// clears them and fills each list before use.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCRoboy));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.R2 = new System.Windows.Forms.ComboBox();
            this.L2 = new System.Windows.Forms.ComboBox();
            this.R3 = new System.Windows.Forms.ComboBox();
            this.L3 = new System.Windows.Forms.ComboBox();
            this.R4 = new System.Windows.Forms.ComboBox();
            this.L4 = new System.Windows.Forms.ComboBox();
            this.R5 = new System.Windows.Forms.ComboBox();
            this.L5 = new System.Windows.Forms.ComboBox();
            this.L1 = new System.Windows.Forms.ComboBox();
            this.R1 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(399, 401);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // R2
            // 
            this.R2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.R2.FormattingEnabled = true;
            this.R2.Items.AddRange(new object[] {
            "D0",
            "D1"});
            this.R2.Location = new System.Drawing.Point(124, 186);
            this.R2.Name = "R2";
            this.R2.Size = new System.Drawing.Size(41, 21);
            this.R2.TabIndex = 10;
            this.R2.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // L2
            // 
            this.L2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.L2.FormattingEnabled = true;
            this.L2.Items.AddRange(new object[] {
            "D0",
            "D1"});
            this.L2.Location = new System.Drawing.Point(243, 186);
            this.L2.Name = "L2";
            this.L2.Size = new System.Drawing.Size(41, 21);
            this.L2.TabIndex = 11;
            this.L2.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // R3
            // 
            this.R3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.R3.FormattingEnabled = true;
            this.R3.Items.AddRange(new object[] {
            "D0",
            "D1"});
            this.R3.Location = new System.Drawing.Point(111, 249);
            this.R3.Name = "R3";
            this.R3.Size = new System.Drawing.Size(41, 21);
            this.R3.TabIndex = 12;
            this.R3.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // L3
            // 
            this.L3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.L3.FormattingEnabled = true;
            this.L3.Items.AddRange(new object[] {
            "D0",
            "D1"});
            this.L3.Location = new System.Drawing.Point(252, 249);
            this.L3.Name = "L3";
            this.L3.Size = new System.Drawing.Size(41, 21);
            this.L3.TabIndex = 13;
            this.L3.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // R4
            // 
            this.R4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.R4.FormattingEnabled = true;
            this.R4.Items.AddRange(new object[] {
            "D0",
            "D1"});
            this.R4.Location = new System.Drawing.Point(111, 304);
            this.R4.Name = "R4";
            this.R4.Size = new System.Drawing.Size(41, 21);
            this.R4.TabIndex = 14;
            this.R4.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // L4
            // 
            this.L4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.L4.FormattingEnabled = true;
            this.L4.Items.AddRange(new object[] {
            "D0",
            "D1"});
            this.L4.Location = new System.Drawing.Point(252, 304);
            this.L4.Name = "L4";
            this.L4.Size = new System.Drawing.Size(41, 21);
            this.L4.TabIndex = 15;
            this.L4.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // R5
            // 
            this.R5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.R5.FormattingEnabled = true;
            this.R5.Items.AddRange(new object[] {
            "D0",
            "D1"});
            this.R5.Location = new System.Drawing.Point(111, 364);
            this.R5.Name = "R5";
            this.R5.Size = new System.Drawing.Size(41, 21);
            this.R5.TabIndex = 16;
            this.R5.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // L5
            // 
            this.L5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.L5.FormattingEnabled = true;
            this.L5.Items.AddRange(new object[] {
            "D0",
            "D1"});
            this.L5.Location = new System.Drawing.Point(252, 364);
            this.L5.Name = "L5";
            this.L5.Size = new System.Drawing.Size(41, 21);
            this.L5.TabIndex = 17;
            this.L5.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // L1
            // 
            this.L1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.L1.FormattingEnabled = true;
            this.L1.Items.AddRange(new object[] {
            "D0",
            "D1"});
            this.L1.Location = new System.Drawing.Point(222, 129);
            this.L1.Name = "L1";
            this.L1.Size = new System.Drawing.Size(41, 21);
            this.L1.TabIndex = 9;
            this.L1.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // R1
            // 
            this.R1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.R1.FormattingEnabled = true;
            this.R1.Items.AddRange(new object[] {
            "D0",
            "D1"});
            this.R1.Location = new System.Drawing.Point(136, 129);
            this.R1.Name = "R1";
            this.R1.Size = new System.Drawing.Size(41, 21);
            this.R1.TabIndex = 8;
            this.R1.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // UCRoboy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.L5);
            this.Controls.Add(this.R5);
            this.Controls.Add(this.L4);
            this.Controls.Add(this.R4);
            this.Controls.Add(this.L3);
            this.Controls.Add(this.R3);
            this.Controls.Add(this.L2);
            this.Controls.Add(this.R2);
            this.Controls.Add(this.L1);
            this.Controls.Add(this.R1);
            this.Controls.Add(this.pictureBox1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCRoboy";
            this.Size = new System.Drawing.Size(402, 404);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Public so the options form can set and read each combo's SelectedItem directly. The
        /// L1..L5, R1..R5 order matches the OnChanged argument order.
        /// </summary>
        public System.Windows.Forms.ComboBox R2;
        public System.Windows.Forms.ComboBox L2;
        public System.Windows.Forms.ComboBox R3;
        public System.Windows.Forms.ComboBox L3;
        public System.Windows.Forms.ComboBox R4;
        public System.Windows.Forms.ComboBox L4;
        public System.Windows.Forms.ComboBox R5;
        public System.Windows.Forms.ComboBox L5;
        public System.Windows.Forms.ComboBox L1;
        public System.Windows.Forms.ComboBox R1;
    }
}
