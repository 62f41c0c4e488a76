using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// Shows the product's name, version, copyright and description, read from the program's assembly.
    /// </summary>
    public class AboutBox : BaseDialogForm
    {
        #region Fields

        private Label lblVersion;
        private Label lblCopyright;
        private TextBox txtDescription;

        #endregion

        #region Constructor

        public AboutBox()
        {
            this.InitializeComponent();

            Assembly assembly = typeof(AboutBox).Assembly;
            this.lblHeaderTitle.Text = this.GetAttribute(assembly, typeof(AssemblyProductAttribute), "mibeDex Profiler");
            this.Text = "About " + this.lblHeaderTitle.Text;
            this.lblVersion.Text = "Version " + assembly.GetName().Version.ToString();
            this.lblCopyright.Text = this.GetAttribute(assembly, typeof(AssemblyCopyrightAttribute), string.Empty);
            this.txtDescription.Text = this.GetAttribute(assembly, typeof(AssemblyDescriptionAttribute), string.Empty);
        }

        #endregion

        #region Methods

        private string GetAttribute(Assembly assembly, Type attributeType, string defaultValue)
        {
            object[] attributes = assembly.GetCustomAttributes(attributeType, false);
            if (attributes.Length == 0)
            {
                return defaultValue;
            }

            if (attributes[0] is AssemblyProductAttribute)
            {
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
            if (attributes[0] is AssemblyCopyrightAttribute)
            {
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
            return ((AssemblyDescriptionAttribute)attributes[0]).Description;
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblVersion = new Label();
            this.lblCopyright = new Label();
            this.txtDescription = new TextBox();
            this.SuspendLayout();
            this.pnlHeader.Size = new Size(400, 51);
            this.lblObject.Text = "SQL Server trace manager";
            this.pbObject.Image = global::mibeDex.Profiler.UI.Properties.Resources.logo16x16;
            this.gbContent.Location = new Point(-1, 200);
            this.btnOk.Location = new Point(319, 212);
            this.btnCancel.Visible = false;
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new Point(16, 64);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(370, 20);
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new Point(16, 86);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new Size(370, 20);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new Point(16, 110);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Size = new Size(370, 80);
            this.txtDescription.TabStop = false;
            // 
            // AboutBox
            // 
            this.CancelButton = this.btnOk;
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.txtDescription);
            this.Name = "AboutBox";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
