/*
 * A Form collects an address, a user name and a password in three text boxes, with OK and Cancel
 * buttons. The values go into public string fields, which stay null until assigned, so callers
 * must check them before use.
 */
using System;

namespace BelneRa.PublicFolder
{
    public class DomainInfo : System.Windows.Forms.Form
    {
        public String mAddress;
        public String mUserName;
        public String mPassword;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_user;
        private System.Windows.Forms.Label label_pwd;
        private System.Windows.Forms.Label label_domain;
        private System.Windows.Forms.TextBox textBox_address;
        private System.Windows.Forms.TextBox textBox_userName;
        private System.Windows.Forms.TextBox textBox_Password;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Label label_text;
    }
}
