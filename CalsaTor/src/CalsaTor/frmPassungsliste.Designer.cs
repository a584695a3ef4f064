namespace CalsaTor
{
    partial class frmPassungsliste
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rbPosition1 = new System.Windows.Forms.RadioButton();
            this.rbPosition2 = new System.Windows.Forms.RadioButton();
            this.rbPosition3 = new System.Windows.Forms.RadioButton();
            this.rbPosition4 = new System.Windows.Forms.RadioButton();
            this.groupBoxPos = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbUntenOben = new System.Windows.Forms.RadioButton();
            this.rbObenUnten = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbSpaltenkopfBold = new System.Windows.Forms.CheckBox();
            this.tbTexthöheToleranz = new System.Windows.Forms.TextBox();
            this.tbTexthöheMaß = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbTexthöheSpaltenkopf = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbTextSpaltenkopfTol = new System.Windows.Forms.TextBox();
            this.tbTextSpaltenkopfMaß = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbSpaltenbreiteTol = new System.Windows.Forms.TextBox();
            this.tbSpaltenbreiteMaß = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSchließen = new System.Windows.Forms.Button();
            this.btnPlatzieren = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tbNameSymbol = new System.Windows.Forms.TextBox();
            this.groupBoxPos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbPosition1
            // 
            this.rbPosition1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rbPosition1.AutoSize = true;
            this.rbPosition1.BackColor = System.Drawing.Color.Transparent;
            this.rbPosition1.Checked = true;
            this.rbPosition1.Location = new System.Drawing.Point(127, 96);
            this.rbPosition1.Name = "rbPosition1";
            this.rbPosition1.Size = new System.Drawing.Size(14, 13);
            this.rbPosition1.TabIndex = 0;
            this.rbPosition1.TabStop = true;
            this.rbPosition1.UseVisualStyleBackColor = false;
            // 
            // rbPosition2
            // 
            this.rbPosition2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rbPosition2.AutoSize = true;
            this.rbPosition2.BackColor = System.Drawing.Color.Transparent;
            this.rbPosition2.Location = new System.Drawing.Point(184, 96);
            this.rbPosition2.Name = "rbPosition2";
            this.rbPosition2.Size = new System.Drawing.Size(14, 13);
            this.rbPosition2.TabIndex = 1;
            this.rbPosition2.UseVisualStyleBackColor = false;
            // 
            // rbPosition3
            // 
            this.rbPosition3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rbPosition3.AutoSize = true;
            this.rbPosition3.BackColor = System.Drawing.Color.Transparent;
            this.rbPosition3.Location = new System.Drawing.Point(106, 133);
            this.rbPosition3.Name = "rbPosition3";
            this.rbPosition3.Size = new System.Drawing.Size(14, 13);
            this.rbPosition3.TabIndex = 2;
            this.rbPosition3.UseVisualStyleBackColor = false;
            // 
            // rbPosition4
            // 
            this.rbPosition4.AutoSize = true;
            this.rbPosition4.BackColor = System.Drawing.Color.Transparent;
            this.rbPosition4.Location = new System.Drawing.Point(184, 26);
            this.rbPosition4.Name = "rbPosition4";
            this.rbPosition4.Size = new System.Drawing.Size(14, 13);
            this.rbPosition4.TabIndex = 3;
            this.rbPosition4.UseVisualStyleBackColor = false;
            this.rbPosition4.Visible = false;
            // 
            // groupBoxPos
            // 
            this.groupBoxPos.Controls.Add(this.rbPosition1);
            this.groupBoxPos.Controls.Add(this.rbPosition2);
            this.groupBoxPos.Controls.Add(this.rbPosition4);
            this.groupBoxPos.Controls.Add(this.rbPosition3);
            this.groupBoxPos.Controls.Add(this.pictureBox1);
            this.groupBoxPos.Location = new System.Drawing.Point(12, 12);
            this.groupBoxPos.Name = "groupBoxPos";
            this.groupBoxPos.Size = new System.Drawing.Size(213, 161);
            this.groupBoxPos.TabIndex = 0;
            this.groupBoxPos.TabStop = false;
            this.groupBoxPos.Text = "Position";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = CalsaTor.Properties.Resources.Blatt;
            this.pictureBox1.Location = new System.Drawing.Point(6, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 133);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbUntenOben);
            this.groupBox2.Controls.Add(this.rbObenUnten);
            this.groupBox2.Location = new System.Drawing.Point(12, 180);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(75, 70);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Richtung";
            // 
            // rbUntenOben
            // 
            this.rbUntenOben.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbUntenOben.Image = CalsaTor.Properties.Resources.unten_nach_oben;
            this.rbUntenOben.Location = new System.Drawing.Point(40, 20);
            this.rbUntenOben.Name = "rbUntenOben";
            this.rbUntenOben.Size = new System.Drawing.Size(28, 34);
            this.rbUntenOben.TabIndex = 1;
            this.rbUntenOben.UseVisualStyleBackColor = true;
            // 
            // rbObenUnten
            // 
            this.rbObenUnten.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbObenUnten.Checked = true;
            this.rbObenUnten.Image = CalsaTor.Properties.Resources.oben_nach_unten;
            this.rbObenUnten.Location = new System.Drawing.Point(6, 19);
            this.rbObenUnten.Name = "rbObenUnten";
            this.rbObenUnten.Size = new System.Drawing.Size(28, 34);
            this.rbObenUnten.TabIndex = 0;
            this.rbObenUnten.TabStop = true;
            this.rbObenUnten.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbSpaltenkopfBold);
            this.groupBox3.Controls.Add(this.tbTexthöheToleranz);
            this.groupBox3.Controls.Add(this.tbTexthöheMaß);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.tbTexthöheSpaltenkopf);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Location = new System.Drawing.Point(231, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(213, 100);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Text-Formatierung";
            // 
            // cbSpaltenkopfBold
            // 
            this.cbSpaltenkopfBold.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbSpaltenkopfBold.Checked = true;
            this.cbSpaltenkopfBold.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSpaltenkopfBold.Cursor = System.Windows.Forms.Cursors.Default;
            this.cbSpaltenkopfBold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSpaltenkopfBold.Location = new System.Drawing.Point(190, 16);
            this.cbSpaltenkopfBold.Name = "cbSpaltenkopfBold";
            this.cbSpaltenkopfBold.Size = new System.Drawing.Size(17, 24);
            this.cbSpaltenkopfBold.TabIndex = 2;
            this.cbSpaltenkopfBold.Text = "B";
            this.cbSpaltenkopfBold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbSpaltenkopfBold.UseVisualStyleBackColor = true;
            // 
            // tbTexthöheToleranz
            // 
            this.tbTexthöheToleranz.Location = new System.Drawing.Point(125, 71);
            this.tbTexthöheToleranz.Name = "tbTexthöheToleranz";
            this.tbTexthöheToleranz.Size = new System.Drawing.Size(59, 20);
            this.tbTexthöheToleranz.TabIndex = 6;
            this.tbTexthöheToleranz.Text = "1,8 mm";
            // 
            // tbTexthöheMaß
            // 
            this.tbTexthöheMaß.Location = new System.Drawing.Point(125, 45);
            this.tbTexthöheMaß.Name = "tbTexthöheMaß";
            this.tbTexthöheMaß.Size = new System.Drawing.Size(59, 20);
            this.tbTexthöheMaß.TabIndex = 4;
            this.tbTexthöheMaß.Text = "3,5 mm";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Texthöhe Toleranz";
            // 
            // tbTexthöheSpaltenkopf
            // 
            this.tbTexthöheSpaltenkopf.Location = new System.Drawing.Point(124, 19);
            this.tbTexthöheSpaltenkopf.Name = "tbTexthöheSpaltenkopf";
            this.tbTexthöheSpaltenkopf.Size = new System.Drawing.Size(59, 20);
            this.tbTexthöheSpaltenkopf.TabIndex = 1;
            this.tbTexthöheSpaltenkopf.Text = "3,5 mm";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Texthöhe Maß";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Texthöhe Spaltenkopf";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Text Spaltenkopf Maß";
            // 
            // tbTextSpaltenkopfTol
            // 
            this.tbTextSpaltenkopfTol.Location = new System.Drawing.Point(124, 97);
            this.tbTextSpaltenkopfTol.Name = "tbTextSpaltenkopfTol";
            this.tbTextSpaltenkopfTol.Size = new System.Drawing.Size(59, 20);
            this.tbTextSpaltenkopfTol.TabIndex = 7;
            this.tbTextSpaltenkopfTol.Text = "Tol.";
            // 
            // tbTextSpaltenkopfMaß
            // 
            this.tbTextSpaltenkopfMaß.Location = new System.Drawing.Point(124, 45);
            this.tbTextSpaltenkopfMaß.Name = "tbTextSpaltenkopfMaß";
            this.tbTextSpaltenkopfMaß.Size = new System.Drawing.Size(59, 20);
            this.tbTextSpaltenkopfMaß.TabIndex = 3;
            this.tbTextSpaltenkopfMaß.Text = "Maß";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tbSpaltenbreiteTol);
            this.groupBox5.Controls.Add(this.tbTextSpaltenkopfTol);
            this.groupBox5.Controls.Add(this.tbSpaltenbreiteMaß);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.tbTextSpaltenkopfMaß);
            this.groupBox5.Location = new System.Drawing.Point(232, 118);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(212, 132);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Spalten-Formatierung";
            // 
            // tbSpaltenbreiteTol
            // 
            this.tbSpaltenbreiteTol.Location = new System.Drawing.Point(124, 71);
            this.tbSpaltenbreiteTol.Name = "tbSpaltenbreiteTol";
            this.tbSpaltenbreiteTol.Size = new System.Drawing.Size(59, 20);
            this.tbSpaltenbreiteTol.TabIndex = 5;
            this.tbSpaltenbreiteTol.Text = "15 mm";
            // 
            // tbSpaltenbreiteMaß
            // 
            this.tbSpaltenbreiteMaß.Location = new System.Drawing.Point(124, 19);
            this.tbSpaltenbreiteMaß.Name = "tbSpaltenbreiteMaß";
            this.tbSpaltenbreiteMaß.Size = new System.Drawing.Size(59, 20);
            this.tbSpaltenbreiteMaß.TabIndex = 1;
            this.tbSpaltenbreiteMaß.Text = "25 mm";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Spaltenbreite Toleranz";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 97);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 29);
            this.label8.TabIndex = 6;
            this.label8.Text = "Text Spaltenkopf Toleranz";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(93, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Spaltenbreite Maß";
            // 
            // btnSchließen
            // 
            this.btnSchließen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSchließen.Location = new System.Drawing.Point(359, 256);
            this.btnSchließen.Name = "btnSchließen";
            this.btnSchließen.Size = new System.Drawing.Size(75, 23);
            this.btnSchließen.TabIndex = 5;
            this.btnSchließen.Text = "Schließen";
            this.btnSchließen.UseVisualStyleBackColor = true;
            this.btnSchließen.Click += new System.EventHandler(this.btnSchließen_Click);
            // 
            // btnPlatzieren
            // 
            this.btnPlatzieren.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnPlatzieren.Location = new System.Drawing.Point(267, 256);
            this.btnPlatzieren.Name = "btnPlatzieren";
            this.btnPlatzieren.Size = new System.Drawing.Size(85, 23);
            this.btnPlatzieren.TabIndex = 6;
            this.btnPlatzieren.Text = "Platzieren";
            this.btnPlatzieren.UseVisualStyleBackColor = true;
            this.btnPlatzieren.Click += new System.EventHandler(this.btnPlatzieren_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(12, 261);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(112, 13);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.passungsliste.example";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tbNameSymbol);
            this.groupBox4.Location = new System.Drawing.Point(93, 182);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(132, 68);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Name des Symbols";
            // 
            // tbNameSymbol
            // 
            this.tbNameSymbol.Location = new System.Drawing.Point(6, 19);
            this.tbNameSymbol.Name = "tbNameSymbol";
            this.tbNameSymbol.Size = new System.Drawing.Size(119, 20);
            this.tbNameSymbol.TabIndex = 0;
            this.tbNameSymbol.Text = "Passungsliste";
            // 
            // frmPassungsliste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnSchließen;
            this.ClientSize = new System.Drawing.Size(454, 288);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btnPlatzieren);
            this.Controls.Add(this.btnSchließen);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBoxPos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmPassungsliste";
            this.Text = "Passungsliste";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPassungsliste_FormClosing);
            this.Load += new System.EventHandler(this.frmPassungsliste_Load);
            this.groupBoxPos.ResumeLayout(false);
            this.groupBoxPos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton rbPosition1;
        private System.Windows.Forms.RadioButton rbPosition2;
        private System.Windows.Forms.RadioButton rbPosition3;
        private System.Windows.Forms.RadioButton rbPosition4;
        private System.Windows.Forms.RadioButton rbObenUnten;
        private System.Windows.Forms.RadioButton rbUntenOben;
        private System.Windows.Forms.GroupBox groupBoxPos;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox cbSpaltenkopfBold;
        private System.Windows.Forms.TextBox tbTexthöheToleranz;
        private System.Windows.Forms.TextBox tbTexthöheMaß;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbTexthöheSpaltenkopf;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbTextSpaltenkopfTol;
        private System.Windows.Forms.TextBox tbTextSpaltenkopfMaß;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox tbSpaltenbreiteTol;
        private System.Windows.Forms.TextBox tbSpaltenbreiteMaß;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnSchließen;
        private System.Windows.Forms.Button btnPlatzieren;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox tbNameSymbol;
    }
}
