/*
 * Fills an about dialog from attributes of the add-in assembly. The constructor sets the texts
 * after InitializeComponent has created the labels.
 */
using System;
using System.Reflection;

namespace Chaosfunc
{
    /// <summary>
    /// Modal dialog with the product name, version and copyright of the add-in assembly.
    /// </summary>
    public partial class AboutBox : Bentley.MstnPlatformNET.WinForms.Adapter
    {
        public AboutBox()
        {
            InitializeComponent();
            AttachAsTopLevelForm(Chaosfunc.Addin, true);

            Assembly assembly = typeof(AboutBox).Assembly;
            // Without an AssemblyProductAttribute, product is null, so the title reads just "Om "
            // and the product label stays empty.
            string product = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
            Text = "Om " + product;
            Label_Product.Text = product;
            Label_Version.Text = "Version " + assembly.GetName().Version.ToString();
            Label_Copyright.Text = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;
        }

        private void Button_Ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
