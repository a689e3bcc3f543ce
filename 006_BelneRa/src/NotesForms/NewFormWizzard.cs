/*
 * Declares a frmBase window with text boxes for an ini path, a password and a folder, combo boxes
 * for user ID files, languages and servers, and open-file dialogs with picture boxes beside them.
 * It keeps an instance Config, a NotesOperationWrapper and a logger, and exposes two static fields
 * to other classes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BelneRa.NotesFiles;
using NotesFiles;

namespace BelneRa.NotesForms
{
    public class NewFormWizzard : frmBase
    {
        private Logger mLog;
        /// <summary>
        /// sServerName is explicitly null and sCurrentConfig defaults to null, so readers must
        /// check both; sCurrentConfig is shared program-wide and separate from the instance field
        /// config.
        /// </summary>
        public static List<String> sServerName = null;
        public static Config sCurrentConfig;
        private Config config;

        #region 公共变量

        private NotesOperationWrapper notesOperation;
        private CheckBox checkBoxFolder;
        private TextBox txtFolder;

        #endregion 公共变量

        #region Set Notes Password

        private IContainer components;
        private System.Windows.Forms.TextBox txtIniFilePath;
        private Label lblPassword;
        private TextBox txtNotesPassword;
        private Label lblChooseID;
        /// <summary>
        /// protected internal, so subclasses and any code in the same assembly can reach this combo
        /// box.
        /// </summary>
        protected internal ComboBoxEx cmbUserIdFiles;
        private Label lblIni;
        private Label lblLanguage;
        private ComboBox cmbLanguages;

        #endregion Set Notes Password

        private OpenFileDialog ofdNotesIniPath;
        private PictureBox picTest;
        private PictureBox picConnect;
        private PictureBox picCancel;
        private PictureBox picClose;

        private Label lblDominoServer;
        private ComboBox comboBoxServer;
        private PictureBox btnChooseFolder;
        private PictureBox btnChooseIni;
        private PictureBox btnLoadServer;
        private Label label7;
        private Label label2;
        private PictureBox btnChooseID;
        private OpenFileDialog ofUserIDpath;
    }
}
