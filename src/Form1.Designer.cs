namespace net_prirerel_oblarel_wallet_lite
{
    partial class Form1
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
            this.lbl_wallet_id = new System.Windows.Forms.Label();
            this.txt_wallet_id = new System.Windows.Forms.TextBox();
            this.lbl_wallet_secret = new System.Windows.Forms.Label();
            this.txt_wallet_secret = new System.Windows.Forms.TextBox();
            this.lbl_curve = new System.Windows.Forms.Label();
            this.cmb_curve = new System.Windows.Forms.ComboBox();
            this.chk_secret_expose = new System.Windows.Forms.CheckBox();
            this.lbl_message = new System.Windows.Forms.Label();
            this.txt_message = new System.Windows.Forms.TextBox();
            this.lbl_public_key = new System.Windows.Forms.Label();
            this.txt_public_key = new System.Windows.Forms.TextBox();
            this.lbl_signature = new System.Windows.Forms.Label();
            this.txt_signature = new System.Windows.Forms.TextBox();
            this.btn_new_keys = new System.Windows.Forms.Button();
            this.btn_sign = new System.Windows.Forms.Button();
            this.btn_verify = new System.Windows.Forms.Button();
            this.btn_self_test = new System.Windows.Forms.Button();
            this.txt_output = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbl_wallet_id
            // 
            this.lbl_wallet_id.AutoSize = true;
            this.lbl_wallet_id.Location = new System.Drawing.Point(12, 15);
            this.lbl_wallet_id.Name = "lbl_wallet_id";
            this.lbl_wallet_id.Size = new System.Drawing.Size(60, 13);
            this.lbl_wallet_id.TabIndex = 0;
            this.lbl_wallet_id.Text = "Wallet id:";
            // 
            // txt_wallet_id
            // 
            this.txt_wallet_id.Location = new System.Drawing.Point(110, 12);
            this.txt_wallet_id.Name = "txt_wallet_id";
            this.txt_wallet_id.Size = new System.Drawing.Size(370, 20);
            this.txt_wallet_id.TabIndex = 1;
            // 
            // lbl_wallet_secret
            // 
            this.lbl_wallet_secret.AutoSize = true;
            this.lbl_wallet_secret.Location = new System.Drawing.Point(12, 43);
            this.lbl_wallet_secret.Name = "lbl_wallet_secret";
            this.lbl_wallet_secret.Size = new System.Drawing.Size(84, 13);
            this.lbl_wallet_secret.TabIndex = 2;
            this.lbl_wallet_secret.Text = "Wallet secret:";
            // 
            // txt_wallet_secret
            // 
            this.txt_wallet_secret.Location = new System.Drawing.Point(110, 40);
            this.txt_wallet_secret.Name = "txt_wallet_secret";
            this.txt_wallet_secret.PasswordChar = '*';
            this.txt_wallet_secret.Size = new System.Drawing.Size(370, 20);
            this.txt_wallet_secret.TabIndex = 3;
            // 
            // lbl_curve
            // 
            this.lbl_curve.AutoSize = true;
            this.lbl_curve.Location = new System.Drawing.Point(12, 71);
            this.lbl_curve.Name = "lbl_curve";
            this.lbl_curve.Size = new System.Drawing.Size(36, 13);
            this.lbl_curve.TabIndex = 4;
            this.lbl_curve.Text = "Curve:";
            // 
            // cmb_curve
            // 
            this.cmb_curve.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_curve.FormattingEnabled = true;
            this.cmb_curve.Items.AddRange(new object[] {
            "secp256k1",
            "nistp256"});
            this.cmb_curve.Location = new System.Drawing.Point(110, 68);
            this.cmb_curve.Name = "cmb_curve";
            this.cmb_curve.Size = new System.Drawing.Size(150, 21);
            this.cmb_curve.TabIndex = 5;
            // 
            // chk_secret_expose
            // 
            this.chk_secret_expose.AutoSize = true;
            this.chk_secret_expose.Location = new System.Drawing.Point(110, 97);
            this.chk_secret_expose.Name = "chk_secret_expose";
            this.chk_secret_expose.Size = new System.Drawing.Size(260, 17);
            this.chk_secret_expose.TabIndex = 6;
            this.chk_secret_expose.Text = "Expose the salted AES secret in the keys file";
            this.chk_secret_expose.UseVisualStyleBackColor = true;
            // 
            // lbl_message
            // 
            this.lbl_message.AutoSize = true;
            this.lbl_message.Location = new System.Drawing.Point(12, 127);
            this.lbl_message.Name = "lbl_message";
            this.lbl_message.Size = new System.Drawing.Size(48, 13);
            this.lbl_message.TabIndex = 7;
            this.lbl_message.Text = "Message:";
            // 
            // txt_message
            // 
            this.txt_message.Location = new System.Drawing.Point(110, 124);
            this.txt_message.Name = "txt_message";
            this.txt_message.Size = new System.Drawing.Size(370, 20);
            this.txt_message.TabIndex = 8;
            // 
            // lbl_public_key
            // 
            this.lbl_public_key.AutoSize = true;
            this.lbl_public_key.Location = new System.Drawing.Point(12, 155);
            this.lbl_public_key.Name = "lbl_public_key";
            this.lbl_public_key.Size = new System.Drawing.Size(66, 13);
            this.lbl_public_key.TabIndex = 9;
            this.lbl_public_key.Text = "Public key:";
            // 
            // txt_public_key
            // 
            this.txt_public_key.Location = new System.Drawing.Point(110, 152);
            this.txt_public_key.Name = "txt_public_key";
            this.txt_public_key.Size = new System.Drawing.Size(370, 20);
            this.txt_public_key.TabIndex = 10;
            // 
            // lbl_signature
            // 
            this.lbl_signature.AutoSize = true;
            this.lbl_signature.Location = new System.Drawing.Point(12, 183);
            this.lbl_signature.Name = "lbl_signature";
            this.lbl_signature.Size = new System.Drawing.Size(60, 13);
            this.lbl_signature.TabIndex = 11;
            this.lbl_signature.Text = "Signature:";
            // 
            // txt_signature
            // 
            this.txt_signature.Location = new System.Drawing.Point(110, 180);
            this.txt_signature.Name = "txt_signature";
            this.txt_signature.Size = new System.Drawing.Size(370, 20);
            this.txt_signature.TabIndex = 12;
            // 
            // btn_new_keys
            // 
            this.btn_new_keys.Location = new System.Drawing.Point(12, 212);
            this.btn_new_keys.Name = "btn_new_keys";
            this.btn_new_keys.Size = new System.Drawing.Size(100, 25);
            this.btn_new_keys.TabIndex = 13;
            this.btn_new_keys.Text = "New keys";
            this.btn_new_keys.UseVisualStyleBackColor = true;
            this.btn_new_keys.Click += new System.EventHandler(this.btn_new_keys_Click);
            // 
            // btn_sign
            // 
            this.btn_sign.Enabled = false;
            this.btn_sign.Location = new System.Drawing.Point(120, 212);
            this.btn_sign.Name = "btn_sign";
            this.btn_sign.Size = new System.Drawing.Size(100, 25);
            this.btn_sign.TabIndex = 14;
            this.btn_sign.Text = "Sign";
            this.btn_sign.UseVisualStyleBackColor = true;
            this.btn_sign.Click += new System.EventHandler(this.btn_sign_Click);
            // 
            // btn_verify
            // 
            this.btn_verify.Location = new System.Drawing.Point(228, 212);
            this.btn_verify.Name = "btn_verify";
            this.btn_verify.Size = new System.Drawing.Size(100, 25);
            this.btn_verify.TabIndex = 15;
            this.btn_verify.Text = "Verify";
            this.btn_verify.UseVisualStyleBackColor = true;
            this.btn_verify.Click += new System.EventHandler(this.btn_verify_Click);
            // 
            // btn_self_test
            // 
            this.btn_self_test.Location = new System.Drawing.Point(336, 212);
            this.btn_self_test.Name = "btn_self_test";
            this.btn_self_test.Size = new System.Drawing.Size(100, 25);
            this.btn_self_test.TabIndex = 16;
            this.btn_self_test.Text = "Self-test";
            this.btn_self_test.UseVisualStyleBackColor = true;
            this.btn_self_test.Click += new System.EventHandler(this.btn_self_test_Click);
            // 
            // txt_output
            // 
            this.txt_output.Location = new System.Drawing.Point(12, 248);
            this.txt_output.Multiline = true;
            this.txt_output.Name = "txt_output";
            this.txt_output.ReadOnly = true;
            this.txt_output.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_output.Size = new System.Drawing.Size(468, 210);
            this.txt_output.TabIndex = 17;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 470);
            this.Controls.Add(this.txt_output);
            this.Controls.Add(this.btn_self_test);
            this.Controls.Add(this.btn_verify);
            this.Controls.Add(this.btn_sign);
            this.Controls.Add(this.btn_new_keys);
            this.Controls.Add(this.txt_signature);
            this.Controls.Add(this.lbl_signature);
            this.Controls.Add(this.txt_public_key);
            this.Controls.Add(this.lbl_public_key);
            this.Controls.Add(this.txt_message);
            this.Controls.Add(this.lbl_message);
            this.Controls.Add(this.chk_secret_expose);
            this.Controls.Add(this.cmb_curve);
            this.Controls.Add(this.lbl_curve);
            this.Controls.Add(this.txt_wallet_secret);
            this.Controls.Add(this.lbl_wallet_secret);
            this.Controls.Add(this.txt_wallet_id);
            this.Controls.Add(this.lbl_wallet_id);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_wallet_id;
        private System.Windows.Forms.TextBox txt_wallet_id;
        private System.Windows.Forms.Label lbl_wallet_secret;
        private System.Windows.Forms.TextBox txt_wallet_secret;
        private System.Windows.Forms.Label lbl_curve;
        private System.Windows.Forms.ComboBox cmb_curve;
        private System.Windows.Forms.CheckBox chk_secret_expose;
        private System.Windows.Forms.Label lbl_message;
        private System.Windows.Forms.TextBox txt_message;
        private System.Windows.Forms.Label lbl_public_key;
        private System.Windows.Forms.TextBox txt_public_key;
        private System.Windows.Forms.Label lbl_signature;
        private System.Windows.Forms.TextBox txt_signature;
        private System.Windows.Forms.Button btn_new_keys;
        private System.Windows.Forms.Button btn_sign;
        private System.Windows.Forms.Button btn_verify;
        private System.Windows.Forms.Button btn_self_test;
        private System.Windows.Forms.TextBox txt_output;
    }
}
