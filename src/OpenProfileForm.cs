using System.Windows.Forms;

using Microsoft.Win32;

sealed class OpenProfileForm : Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btCancel;
    private System.Windows.Forms.Button btOK;
    private System.Windows.Forms.Button btSelectFolder;
    private System.Windows.Forms.TextBox tbProfilePath;
    private System.Windows.Forms.ImageList imageMessengers;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ListView listMessengers;
    private System.Windows.Forms.Label label2;

    private MailClientType? mailClientType;
    private Form mainForm;

    private Profile profile;

    public Profile SelectedProfile
    {
        get
        {
            return profile;
        }
    }
}
